/*
 * Business rules for outgoing invoices in a Windows Forms back office. Lookups each open their own
 * connection, while finalizing, cancelling, item deletion and text import write through the shared
 * conn and tran fields and the DAO fields bound to them. cancelarNota, ExcluirItem, ImportaTXT and
 * AtualizaStatus open and commit their own transaction; FinalizarNota and the public
 * AtualizaCabecalho overload adopt the caller's DAOs and transaction instead. Stock changes all
 * funnel through AtualizaEstoque, and payments through Pagamento and BuscaFormaPagamento. Private
 * helpers use the DAO fields and tran without checking them, so an entry point must assign them
 * first.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using UTEIS;
using DAO;
using POJOS;
using DB;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;

namespace BLL {
    public class NfSaidaBll : IBLL<NfSaida> {
        /// <summary>
        /// Filled by GeraCheque and returned by GerarCheque, which clears it at the start of every
        /// call, so each result holds only the cheques of that call.
        /// </summary>
        ArrayList listaCheque = new ArrayList();
        /// <summary>
        /// Filled by GeraContasPagar and handed back by GerarFatura, which returns this field
        /// itself rather than a copy.
        /// </summary>
        ArrayList listaFatura = new ArrayList();
        /// <summary>
        /// Replaced by the entry points that manage a transaction (ImportaTXT, ExcluirItem,
        /// AtualizaStatus, cancelarNota) right before they open conn from it.
        /// </summary>
        ConexaoSql conexaoSQL = new ConexaoSql();
        /// <summary>
        /// Only cancelarNota binds this one; audit rows elsewhere in the class go through the
        /// static AuditoriaDAO.InsereRegistro or the caller's DAO.
        /// </summary>
        AuditoriaDAO rmAuditoriaDAO;
        NfSaidaDAO rmNfSaidaDAO;
        /// <summary>
        /// Header object reused by the private SalvarRegistro during text import; GravaTXT reads
        /// its nf_saida_id right after the insert to key every item line that follows.
        /// </summary>
        NfSaida nfSaida = new NfSaida();
        /// <summary>
        /// Item object reused for the text import: SalvarRegistroItem overwrites its fields for
        /// each line before inserting it under tran.
        /// </summary>
        NfSaidaItens nfSaidaItens = new NfSaidaItens();
        /// <summary>
        /// Set by DadosNotaFiscal and carregaNotaFiscal; ExportarTxt reads numero_nota from it to
        /// name the export file.
        /// </summary>
        NfSaida rmNotaFiscal;
        /// <summary>
        /// Overwritten by BuscaFormaPagamento for each payment row; GeraContaMovimentacao and both
        /// cheque generators read its plan, revenue-centre, cost-centre and bank-account ids, so
        /// they describe whichever payment form was looked up last.
        /// </summary>
        FormaPagamento rmFormaPagamento = new FormaPagamento();
        CaixaMovimentoDAO rmCaixaMovimentoDAO;
        SNGPC_MovimentoDAO rmSNGPC_MovimentoDAO;
        Pessoa_ValeCreditoDAO rmPessoa_ValeCreditoDAO;
        PessoaCartaoFidelidadeDAO rmPessoaCartaoFidelidadeDAO;
        NfSaidaItensProducaoDAO rmNfSaidaItensProducaoDAO;
        ProdutoValidadeDAO rmProdutoValidadeDAO;
        CaixaFormaPagamentosDAO rmCaixaFormaPagamentosDAO;
        ControlePerdaDAO rmControlePerdaDAO;
        ContaMovimentacaoDAO rmContaMovimentacaoDAO;
        ContaPagarReceberDAO rmContaPagarReceberDAO;
        VendaCartaoDAO rmVendaCartaoDAO;
        /// <summary>
        /// Only cancelarNota assigns this one; AtualizaEstoque hands it to BaixarEstoqueInsumos,
        /// while the stock write itself goes through rmUteisEstoqueDAO.
        /// </summary>
        UteisEstoque rmUteisEstoque;
        NfSaidaItensDAO rmDAOItems;
        /// <summary>
        /// The UteisEstoque that AtualizaEstoque writes through; ExcluirItem, FinalizarNota and
        /// cancelarNota set it before any stock movement.
        /// </summary>
        UteisEstoque rmUteisEstoqueDAO;
        NfSaidaNotaGeradaDAO rmNfSaidaNotaGeradaDAO;
        /// <summary>
        /// Used by LocalizarEstoqueValidade to find the oldest validity row of a product in a stock
        /// location.
        /// </summary>
        ProdutoBll produtoBll = new ProdutoBll();
        GradeMovimentoDAO rmGradeMovimentoDAO;
        EntregaDAO rmEntregaDAO;

        /// <summary>
        /// Connection shared by the transactional entry points; each opens it in a using block, so
        /// it is closed when that entry point returns or throws.
        /// </summary>
        SqlConnection conn;
        /// <summary>
        /// Transaction every private writer passes to its DAO. An entry point begins it on conn, or
        /// adopts the caller's, before any helper runs; if an exception leaves the using block
        /// before Commit, disposing conn rolls the uncommitted work back.
        /// </summary>
        SqlTransaction tran;
        /// <summary>
        /// Payment-form DAO read by BuscaFormaPagamento under tran; FinalizarNota takes it from its
        /// caller and cancelarNota binds it to its own conn.
        /// </summary>
        FormaPagamentoDAO rmFormaPagamentoDAO;
        /// <summary>
        /// Payment-row DAO used by GravaPagamentos under tran; set the same way as
        /// rmFormaPagamentoDAO.
        /// </summary>
        NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO;
        /// <summary>
        /// Result of VerificaBoletoFechado, stored by ExcluirRegistro, Pagamento and cancelarNota.
        /// ExcluiPagamentos receives it, and BuscaFormaPagamento writes faturas, cheques and
        /// vale-crédito rows only while it is true.
        /// </summary>
        bool BoletoFechado;
        /// <summary>
        /// Header id of the last text import: GravaTXT sets it after inserting the header,
        /// ImportaTXT returns it, and a failed import resets it to 0.
        /// </summary>
        int IdNota;

        #region Interface

        public void Dispose() {
        }

        /// <summary>
        /// Deletes a note without a transaction: after the "D" permission check it reads
        /// BoletoFechado, deletes the note's financial rows, its supplier-return record and the
        /// note itself, then writes an audit row with action code "2". The result is that of the
        /// final note deletion; a user without permission gets a message and false before anything
        /// is touched.
        /// </summary>
        public bool ExcluirRegistro(NfSaida model, string NomeForm) {
            bool retorno = false;
            try {

                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R")) {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                // Both DAOs share this connection, but every call below passes a null transaction,
                // so each statement stands on its own.
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    NfSaidaDAO rmNfSaidaDAO = new NfSaidaDAO(Conn);
                    ContaPagarReceberDAO rmContaPagarReceberDAO = new ContaPagarReceberDAO(Conn);

                    // Read before the financial rows are deleted, because ExcluiPagamentos takes
                    // it as an argument.
                    BoletoFechado = VerificaBoletoFechado(model.nf_saida_id);

                    // Excluir Financeiro
                    rmContaPagarReceberDAO.ExcluiPagamentos(null, "S", model.nf_saida_id, BoletoFechado);

                    //Excluir DEVOLUÇÃO p/ FORNECEDOR
                    retorno = rmNfSaidaDAO.ExcluirRegistroDevolucao(model.nf_saida_id, null);

                    // Excluir na NfSaida
                    retorno = rmNfSaidaDAO.ExcluirRegistro(model, null);

                    VerificaBoletoFechado(model.nf_saida_id);

                    // The audit text is built from numero_nota, serie and nome_pessoa of the model
                    // passed in, not from a fresh database read.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Nota Fiscal de Saída", "Excluir o registro : " + "IdNota: " + model.nf_saida_id.ToString() + " - Nº Nota: " + model.numero_nota.ToString() + '-' + model.serie.ToString() + " - " + model.nome_pessoa.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Returns null for an empty id and for text that UteisForms.ValidaConvertStringTOInt
        /// rejects, so int.Parse only sees text that was accepted; DAO errors are rethrown.
        /// </summary>
        public NfSaida LocalizarRegistro(string Id) {
            NfSaida rmRetorno = null;
            if (Id == "") {
                return rmRetorno;
            }
            try {
                if (UteisForms.ValidaConvertStringTOInt(Id)) {
                    ConexaoSql rmConexao = new ConexaoSql();
                    using (SqlConnection Conn = rmConexao.Open()) {
                        NfSaidaDAO rmPaisDAO = new NfSaidaDAO(Conn);
                        rmRetorno = rmPaisDAO.LocalizarRegistro(int.Parse(Id));
                        rmConexao.Close();
                    }
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return rmRetorno;
        }

        public bool SalvarRegistro(NfSaida model, string _acao, Form Form, string NomeForm) {
            return false;
        }

        public bool ValidaSalvar(NfSaida model, Form Form) {
            return false;
        }

        /// <summary>
        /// Builds the item grid source: items joined to product and unit of measure, with aliases
        /// item and subtotal, ordered by numero_item. The id is an int, so the concatenated SQL
        /// only ever holds digits; NOLOCK lets the read proceed past rows other transactions hold
        /// locked.
        /// </summary>
        public DataTable CarregaNfSaidaItens(int IdNfSaida) {
            string QueryFill = "SELECT EI.numero_item as item, EI.nf_saida_itens_id , EI.produto_id , p.ean_principal , P.ncm , p.cest,  P.nome_produto , EI.quantidade  ,  U.sigla_saida ,   EI.preco_venda ,  " +
                               "  EI.valor_total as subtotal,  EI.cfop , EI.cst ,  EI.valor_frete , EI.valor_despesas , EI.valor_seguro , EI.valor_ipi , EI.valor_desconto ,  " +
                               "  EI.base_calc_icms , ei.aliquota_icms_debito, ei.reducao_base_caulculo, EI.valor_icms ,   EI.base_calc_icms_st , EI.valor_icms_st ,   " +
                               "  EI.base_pis ,  EI.valor_pis, EI.base_cofins , EI.valor_cofins,  ei.local_estoque_id , EI.quantidade_anterior , EI.consolida_estoque , ei.gerou_nota  " +
                               "FROM nf_saida_itens EI (NOLOCK)   " +
                               "INNER JOIN produto P (NOLOCK) ON (P.produto_id = EI.produto_id)  " +
                               "INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = EI.unidademedida_id) " +
                               "WHERE EI.nf_saida_id = " + IdNfSaida.ToString() + " ORDER BY EI.numero_item";
            DataTable rmRetorno = null;
            try {
                rmRetorno = UteisForms.getDataTable(QueryFill);
            }
            catch (Exception ex) {
                throw ex;
            }
            return rmRetorno;
        }

        /// <summary>
        /// Transporter rows of the note as a DataTable, read on a connection closed when the using
        /// block ends.
        /// </summary>
        public DataTable CarregaDadosNfSaidaTransportador(int IdNfSaida) {
            DataTable rmRetorno = null;
            try {
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    NfSaidaTransportadorDao rmNfSaidaDAO = new NfSaidaTransportadorDao(Conn);
                    rmRetorno = rmNfSaidaDAO.getDataTable(IdNfSaida);
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return rmRetorno;
        }

        /// <summary>
        /// Referenced-document rows of the note as a DataTable, read the same way as the
        /// transporter rows.
        /// </summary>
        public DataTable CarregaDadosDocRef(int IdNfSaida) {
            DataTable rmRetorno = null;
            try {
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    NfSaidaDocumentosReferenciadosDAO rmNfSaidaDAO = new NfSaidaDocumentosReferenciadosDAO(Conn);
                    rmRetorno = rmNfSaidaDAO.getDataTable(IdNfSaida);
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return rmRetorno;
        }

        public ArrayList CarregaNfSaidaPagamento(int IdNfSaida) {
            ArrayList rmRetorno = new ArrayList();
            try {
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO = new NfSaidaPagamentoDAO(Conn);
                    // The id is an int, so the WHERE clause built here only carries digits.
                    foreach (NfSaidaPagamento item in rmNfSaidaPagamentoDAO.TodosRegistros(" WHERE E.nf_saida_id  = " + IdNfSaida.ToString(), null)) {
                        if (item != null) rmRetorno.Add(item);
                    }
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return rmRetorno;
        }

        /// <summary>
        /// Faturas of the note for the given Tipo, copied into a new ArrayList while the connection
        /// is still open.
        /// </summary>
        public ArrayList CarregaFatura(int IdNfSaida, string Tipo) {
            ArrayList lista = new ArrayList();
            try {
                ConexaoSql rmConexao = new ConexaoSql();
                using (SqlConnection Conn = rmConexao.Open()) {
                    ContaPagarReceberDAO rmContaDAO = new ContaPagarReceberDAO(Conn);
                    foreach (ContaPagarReceberFaturas rmConta in rmContaDAO.Faturas(IdNfSaida, Tipo)) {
                        lista.Add(rmConta);
                    }
                    rmConexao.Close();
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return lista;
        }

        /// <summary>
        /// Card sales of the note turned into VendaCartaoTemp objects carrying due date, brand,
        /// payment form, parcel value, sale value and Nsu; no other VendaCartao field is copied.
        /// </summary>
        public ArrayList CarregaCartao(int IdNfSaida) {
            ArrayList lista = new ArrayList();
            try {
                ConexaoSql rmConexao = new ConexaoSql();
                using (SqlConnection Conn = rmConexao.Open()) {
                    VendaCartaoDAO rmVendaCartaoDAO = new VendaCartaoDAO(Conn);
                    string Where = "WHERE nf_saida_id = " + IdNfSaida.ToString();
                    foreach (VendaCartao item in rmVendaCartaoDAO.TodosRegistros(Where)) {
                        VendaCartaoTemp rmVendaCartao = new VendaCartaoTemp();
                        rmVendaCartao.DataVencimento = item.DataVencimento;
                        rmVendaCartao.IdBandeiraCartao = item.IdBandeiraCartao;
                        rmVendaCartao.IdFormaPagamento = item.IdFormaPagamento;
                        rmVendaCartao.ValorParcela = item.ValorParcela;
                        rmVendaCartao.ValorVenda = item.ValorVenda;
                        rmVendaCartao.Nsu = item.Nsu;
                        lista.Add(rmVendaCartao);
                    }
                    rmConexao.Close();
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return lista;
        }

        /// <summary>
        /// Cheques of the note for the given Tipo, copied into a new ArrayList while the connection
        /// is open.
        /// </summary>
        public ArrayList CarregaCheque(int IdNfSaida, string Tipo) {
            ArrayList lista = new ArrayList();
            try {
                ConexaoSql rmConexao = new ConexaoSql();
                using (SqlConnection Conn = rmConexao.Open()) {
                    ContaPagarReceberDAO rmContaDAO = new ContaPagarReceberDAO(Conn);
                    foreach (ChequeProprio rmConta in rmContaDAO.ChequeProprio(IdNfSaida, Tipo)) {
                        lista.Add(rmConta);
                    }
                    rmConexao.Close();
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return lista;
        }

        /// <summary>
        /// A TipoPessoa of "tipo_cliente" uses the one-argument LocalizarPessoa; any other value is
        /// passed on to the two-argument overload. IdPessoa must parse as an int, otherwise the
        /// FormatException is rethrown.
        /// </summary>
        public NfSaida BuscaPessoa(string IdPessoa, string TipoPessoa) {
            NfSaida rmRetorno = null;
            try {
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    NfSaidaDAO rmNfSaidaDAO = new NfSaidaDAO(Conn);
                    if (TipoPessoa == "tipo_cliente")
                        rmRetorno = rmNfSaidaDAO.LocalizarPessoa(int.Parse(IdPessoa));
                    else
                        rmRetorno = rmNfSaidaDAO.LocalizarPessoa(int.Parse(IdPessoa), TipoPessoa);
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return rmRetorno;
        }

        /// <summary>
        /// Looks the note up by modelo, serie, subserie and number within UteisEmpresa.IdEmpresa.
        /// </summary>
        public NfSaida BuscaNfSaida(int CodPessoa, string Modelo, string Serie, string SubSerie, string NumNota) {
            NfSaida rmRetorno = null;
            try {
                ConexaoSql rmConexao = new ConexaoSql();
                using (SqlConnection Conn = rmConexao.Open()) {
                    NfSaidaDAO rmNfSaidaDAO = new NfSaidaDAO(Conn);
                    rmRetorno = rmNfSaidaDAO.LocalizarNota(Modelo, Serie, SubSerie, NumNota, UteisEmpresa.IdEmpresa);
                    rmConexao.Close();
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return rmRetorno;
        }

        /// <summary>
        /// Interstate ICMS rate for the given state, delegated to
        /// NfSaidaItensDAO.AliquotaInterEstadual; DAO errors are rethrown.
        /// </summary>
        public decimal AliquotaEstado(string Estado) {
            decimal rmRetorno = 0;
            try {
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    NfSaidaItensDAO rmNfSaidaItemDAO = new NfSaidaItensDAO(Conn);
                    rmRetorno = rmNfSaidaItemDAO.AliquotaInterEstadual(Estado);
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return rmRetorno;
        }

        /// <summary>
        /// Payment condition by id, read on its own connection.
        /// </summary>
        public CondicaoPagamento DadosCondicaoPagamento(int IdCondicaoPagamento) {
            CondicaoPagamento rmRetorno = null;
            try {
                ConexaoSql rmConexao = new ConexaoSql();
                using (SqlConnection Conn = rmConexao.Open()) {
                    CondicaoPagamentoDAO rmCodigoDAO = new CondicaoPagamentoDAO(Conn);
                    rmRetorno = rmCodigoDAO.LocalizarRegistro(IdCondicaoPagamento);
                }
                rmConexao.Close();
            }
            catch (Exception ex) {
                throw ex;
            }
            return rmRetorno;
        }

        /// <summary>
        /// Delegates to ContaPagarReceberDAO.AtualizarFaturas with the caller's transaction,
        /// through a DAO built on a connection opened here.
        /// </summary>
        public void AtualizarFaturas(ContaPagarReceber rmContaPagarReceber, SqlTransaction Tran) {
            try {
                ConexaoSql rmConexao = new ConexaoSql();
                using (SqlConnection Conn = rmConexao.Open()) {
                    ContaPagarReceberDAO rmContaPagarReceberDAO = new ContaPagarReceberDAO(Conn);
                    rmContaPagarReceberDAO.AtualizarFaturas(rmContaPagarReceber, Tran);
                }
                rmConexao.Close();
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Loads the note into the rmNotaFiscal field instead of returning it, so ExportarTxt reads
        /// the result from that field.
        /// </summary>
        private void DadosNotaFiscal(int IdNotaFiscal) {
            try {
                ConexaoSql rmConexao = new ConexaoSql();
                using (SqlConnection Conn = rmConexao.Open()) {
                    NfSaidaDAO rmNotaFiscalDAO = new NfSaidaDAO(Conn);
                    rmNotaFiscal = rmNotaFiscalDAO.LocalizarRegistro(IdNotaFiscal);
                }
                rmConexao.Close();
            }
            catch (Exception ex) {
                throw ex;
            }
        }
        #endregion
        #region txt

        /// <summary>
        /// Writes the note's items to NF plus numero_nota plus .txt in the startup folder, one
        /// semicolon-terminated line per item: EAN, quantity, discount, expenses, unit price and
        /// total, formatted with the current culture. File.Create replaces an existing file of that
        /// name. The header lookup runs before the try, so if no note is found the access to
        /// numero_nota throws straight to the caller.
        /// </summary>
        public void ExportarTxt(int IdNfSaida) {
            DadosNotaFiscal(IdNfSaida);
            string NomeArquivo = "NF" + rmNotaFiscal.numero_nota.ToString();
            string Destino = Application.StartupPath + "\\" + NomeArquivo + ".txt";
            try {
                using (FileStream fs = File.Create(Destino)) {
                    using (StreamWriter SW = new StreamWriter(fs)) {
                        ConexaoSql rmConexao = new ConexaoSql();
                        using (SqlConnection Conn = rmConexao.Open()) {
                            NfSaidaItensDAO rmDAO = new NfSaidaItensDAO(Conn);
                            foreach (NfSaidaItens rmNfSaidaItens in rmDAO.TodosRegistros(" WHERE NS.nf_saida_id = " + IdNfSaida.ToString())) {
                                // Example: an item with EAN 7890, quantity 2, no discount or
                                // expenses, price 5 and total 10 becomes 7890;2;0;0;5;10; when
                                // those decimals carry no fractional digits.
                                SW.WriteLine(rmNfSaidaItens.EAN + ';' + rmNfSaidaItens.quantidade.ToString() + ';' + rmNfSaidaItens.valor_desconto.ToString() + ';' + rmNfSaidaItens.valor_despesas.ToString() + ';' +
                                          rmNfSaidaItens.preco_venda.ToString() + ';' + rmNfSaidaItens.valor_total.ToString() + ';');
                            }
                            rmConexao.Close();
                        }
                        SW.Close();
                        SW.Dispose();
                    }
                    MessageBox.Show("Nota exportada com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception Err) {
                throw Err;
            }
        }

        /// <summary>
        /// Imports a text file as a new note inside one transaction: binds the header and item DAOs
        /// to conn, lets GravaTXT insert everything, then commits and reports success. It returns
        /// IdNota as GravaTXT left it; on an exception IdNota becomes 0 and the rethrow leaves the
        /// using block, which rolls the transaction back. When the user cancels the file dialog
        /// nothing is inserted, the empty transaction is committed and IdNota keeps its previous
        /// value.
        /// </summary>
        public int ImportaTXT(int _IdOperacao, int _NumeroNota, string _Serie, string _Mopdelo, string _DataSaida, string _DataEmissao, int _IdPessoa) {
            try {
                conexaoSQL = new ConexaoSql();

                // Assigned to the shared conn so the helpers reach the same connection through the
                // DAO fields bound below.
                using (conn = conexaoSQL.Open()) {
                    rmNfSaidaDAO = new NfSaidaDAO(conn);
                    rmDAOItems = new NfSaidaItensDAO(conn);
                    // GravaTXT and its Salvar helpers pass tran to every insert, so it must exist
                    // before the call.
                    tran = conn.BeginTransaction();
                    GravaTXT(_IdOperacao, _NumeroNota, _Serie, _Mopdelo, _DataSaida, _DataEmissao, _IdPessoa);
                    tran.Commit();
                    MessageBox.Show("Nota importada com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                conexaoSQL.Close();
            }
            catch (Exception ex) {
                IdNota = 0;
                throw ex;
            }
            return IdNota;
        }

        /// <summary>
        /// Asks the user for a file and reads it line by line. The first line only triggers the
        /// header insert, whose values all come from the parameters with every total at 0; each
        /// later line becomes one item under that header. A missing file or a cancelled dialog
        /// inserts nothing.
        /// </summary>
        private void GravaTXT(int _IdOperacao, int _NumeroNota, string _Serie, string _Mopdelo, string _DataSaida, string _DataEmissao, int _IdPessoa) {
            string Destino;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            // A cancelled dialog returns before any insert.
            if (openFileDialog1.ShowDialog() != DialogResult.OK) {
                return;
            }
            else {
                Destino = openFileDialog1.FileName;
            }
            int Contador = 0;
            if (File.Exists(Destino)) {
                try {
                    // Encoding.Default reads the file in the system's default code page.
                    using (StreamReader sr = new StreamReader(Destino, System.Text.Encoding.Default)) {
                        Application.DoEvents();
                        string Linha;
                        while ((Linha = sr.ReadLine()) != null) { // Leitura TXT
                            // Item lines need at least 63 fields (indices 0 to 62); a shorter line
                            // throws IndexOutOfRangeException and, through ImportaTXT, aborts the
                            // whole import.
                            string[] Campos = Linha.Split(';');
                            // The header line's own fields are never read; only its position as
                            // the first line matters.
                            if (Contador == 0) {//Cabecalho
                                int cIdEmpresa = UteisEmpresa.IdEmpresa;
                                int cIdNaturezaOperacao = _IdOperacao;
                                // Both dates come from the caller's text and must convert,
                                // otherwise the first line throws and the import is rolled back.
                                DateTime? cDataEmissao = Convert.ToDateTime(_DataEmissao);
                                DateTime? cDataSaida = Convert.ToDateTime(_DataSaida);
                                int cIdPessoa = _IdPessoa;
                                string cModelo = _Mopdelo;
                                string ChaveNfe = "";
                                int cNumeroNota = _NumeroNota;
                                string cSerie = _Serie;
                                string cSubSerie = "";
                                decimal ValorProdutos = 0, ValorNf = 0, ValorFrete = 0, ValorIpi = 0, ValorDespesas = 0, ValorSeguro = 0, ValorDesconto = 0, ValorIcms = 0, ValorIcmsSt = 0;
                                decimal ValorIss = 0, ValorPis = 0, ValorCofins = 0, BaseIcms = 0, BaseIcmsSt = 0, BasePis = 0, BaseCofins = 0;
                                string cNfImportada = "S";
                                string cObservacao = "";

                                SalvarRegistro(cIdEmpresa, cIdNaturezaOperacao, cDataEmissao, cDataSaida, cIdPessoa, ChaveNfe, cNumeroNota, cSerie, cSubSerie, ValorProdutos,
                                                ValorNf, ValorFrete, ValorIpi, ValorDespesas, ValorSeguro, ValorDesconto, ValorIcms, ValorIcmsSt, ValorIss, ValorPis, ValorCofins, BaseIcms,
                                                BaseIcmsSt, BasePis, BaseCofins, cNfImportada, cObservacao, cModelo);
                                // Later item lines take their parent id from here, read back from
                                // the shared nfSaida after the insert.
                                IdNota = nfSaida.nf_saida_id;
                            }
                            if (Contador > 0) { //Itens
                                int inf_nf_saida_id = IdNota;
                                // Field 0 is the product id, 2 the unit id, 3 the quantity and 5
                                // the unit price; each must parse, or the exception ends the
                                // import.
                                int inf_produto_id = int.Parse(Campos[0].ToString());
                                Campos[1].ToString();
                                int inf_unidade_medida_id = int.Parse(Campos[2].ToString());
                                decimal inf_quantidade_produto = Convert.ToDecimal(Campos[3].ToString());
                                Convert.ToDecimal(Campos[4].ToString());
                                decimal inf_preco_unitario = Convert.ToDecimal(Campos[5].ToString());
                                Convert.ToDecimal(Campos[6].ToString());
                                Convert.ToDecimal(Campos[7].ToString());
                                Convert.ToDecimal(Campos[8].ToString());
                                Convert.ToDecimal(Campos[9].ToString());
                                Convert.ToDecimal(Campos[10].ToString());
                                Convert.ToDecimal(Campos[11].ToString());
                                Convert.ToDecimal(Campos[12].ToString());
                                Convert.ToDecimal(Campos[13].ToString());
                                // Fields 14 to 22 carry the item's freight, IPI, expenses,
                                // insurance, discount, ICMS, ISS, PIS and COFINS values.
                                decimal n_inf_valor_frete = Convert.ToDecimal(Campos[14].ToString());
                                decimal n_inf_valor_ipi = Convert.ToDecimal(Campos[15].ToString());
                                decimal n_inf_valor_despesas = Convert.ToDecimal(Campos[16].ToString());
                                decimal n_inf_valor_seguro = Convert.ToDecimal(Campos[17].ToString());
                                decimal n_inf_valor_desconto = Convert.ToDecimal(Campos[18].ToString());
                                decimal n_inf_valor_icms = Convert.ToDecimal(Campos[19].ToString());
                                decimal n_inf_valor_iss = Convert.ToDecimal(Campos[20].ToString());
                                decimal n_inf_valor_pis = Convert.ToDecimal(Campos[21].ToString());
                                decimal n_inf_valor_cofins = Convert.ToDecimal(Campos[22].ToString());
                                Convert.ToDecimal(Campos[23].ToString());
                                Convert.ToDecimal(Campos[24].ToString());
                                Convert.ToDecimal(Campos[25].ToString());
                                // Field 26 is the ICMS-ST value and 29 the value stored as
                                // valor_simples_nacional; fields 30 to 35 are the percentages for
                                // freight, IPI, expenses, insurance, discount and MVA.
                                decimal n_inf_valor_icms_st = Convert.ToDecimal(Campos[26].ToString());
                                Convert.ToDecimal(Campos[27].ToString());
                                Convert.ToDecimal(Campos[28].ToString());
                                decimal n_inf_valor_simples_nacional = Convert.ToDecimal(Campos[29].ToString());
                                decimal n_inf_percentual_frete = Convert.ToDecimal(Campos[30].ToString());
                                decimal n_inf_percentual_ipi = Convert.ToDecimal(Campos[31].ToString());
                                decimal n_inf_percentual_despesas = Convert.ToDecimal(Campos[32].ToString());
                                decimal n_inf_percentual_seguro = Convert.ToDecimal(Campos[33].ToString());
                                decimal n_inf_percentual_desconto = Convert.ToDecimal(Campos[34].ToString());
                                decimal n_inf_percentual_mva = Convert.ToDecimal(Campos[35].ToString());
                                Convert.ToDecimal(Campos[36].ToString());
                                Convert.ToDecimal(Campos[37].ToString());
                                Convert.ToDecimal(Campos[38].ToString());
                                Convert.ToDecimal(Campos[39].ToString());
                                // Fields 40 to 46 are rates, 48 to 51 calculation bases, and 52 to
                                // 54 the CFOP, CST and PIS/COFINS CST kept as text.
                                decimal n_inf_aliquota_icms_deb = Convert.ToDecimal(Campos[40].ToString());
                                decimal n_inf_aliquota_icms_st_cre = Convert.ToDecimal(Campos[41].ToString());
                                decimal n_inf_aliquota_icms_st_deb = Convert.ToDecimal(Campos[42].ToString());
                                decimal n_inf_aliquota_iss = Convert.ToDecimal(Campos[43].ToString());
                                decimal n_inf_aliquota_pis = Convert.ToDecimal(Campos[44].ToString());
                                decimal n_inf_aliquota_cofins = Convert.ToDecimal(Campos[45].ToString());
                                decimal n_inf_aliquota_simples_nac = Convert.ToDecimal(Campos[46].ToString());
                                Convert.ToDecimal(Campos[47].ToString());
                                decimal n_inf_base_calc_icms = Convert.ToDecimal(Campos[48].ToString());
                                decimal n_inf_base_calc_icms_st = Convert.ToDecimal(Campos[49].ToString());
                                decimal n_inf_base_pis = Convert.ToDecimal(Campos[50].ToString());
                                decimal n_inf_base_cofins = Convert.ToDecimal(Campos[51].ToString());
                                string n_inf_cfop = Campos[52].ToString();
                                string n_inf_cst = Campos[53].ToString();
                                string n_inf_cst_pis_cofins = Campos[54].ToString();
                                // Not read from the file: the PIS/COFINS type is stored as 0 and
                                // the revenue-nature code as empty.
                                int n_inf_tipo_pis_cofins = 0;
                                string n_inf_cod_natureza_rec = "";
                                // Field 55 is the base-reduction value and field 56 the stock
                                // location id.
                                decimal n_inf_reducao_base_calculo = Convert.ToDecimal(Campos[55].ToString());
                                int n_local_estoque_id = int.Parse(Campos[56].ToString());
                                Campos[57].ToString();
                                DateTime? data_validade;
                                // The literal text null in field 58 means no validity date; any
                                // other value must convert to a DateTime.
                                if (Campos[58].ToString() == "null")
                                    data_validade = null;
                                else
                                    data_validade = Convert.ToDateTime(Campos[58].ToString());

                                Campos[59].ToString();
                                // Field 60 is the consolida_estoque flag, 61 the previous quantity
                                // and 62 the line total, all stored as given without
                                // recalculation.
                                string inf_consolida_estoque = Campos[60].ToString();
                                decimal n_inf_quantidade_anterior = Convert.ToDecimal(Campos[61].ToString());
                                decimal inf_valor_total = Convert.ToDecimal(Campos[62].ToString());
                                SalvarRegistroItem(inf_nf_saida_id,
                                                       inf_produto_id,
                                                       inf_unidade_medida_id,
                                                       inf_quantidade_produto,
                                                       inf_preco_unitario,
                                                       n_inf_valor_frete,
                                                       n_inf_valor_ipi,
                                                       n_inf_valor_despesas,
                                                       n_inf_valor_seguro,
                                                       n_inf_valor_desconto,
                                                       n_inf_valor_icms,
                                                       n_inf_valor_iss,
                                                       n_inf_valor_pis,
                                                       n_inf_valor_cofins,
                                                       n_inf_valor_icms_st,
                                                       n_inf_valor_simples_nacional,
                                                       n_inf_percentual_frete,
                                                       n_inf_percentual_ipi,
                                                       n_inf_percentual_despesas,
                                                       n_inf_percentual_seguro,
                                                       n_inf_percentual_desconto,
                                                       n_inf_percentual_mva,
                                                       n_inf_aliquota_icms_deb,
                                                       n_inf_aliquota_icms_st_cre,
                                                       n_inf_aliquota_icms_st_deb,
                                                       n_inf_aliquota_iss,
                                                       n_inf_aliquota_pis,
                                                       n_inf_aliquota_cofins,
                                                       n_inf_aliquota_simples_nac,
                                                       n_inf_base_calc_icms,
                                                       n_inf_base_calc_icms_st,
                                                       n_inf_base_pis,
                                                       n_inf_base_cofins,
                                                       n_inf_cfop,
                                                       n_inf_cst,
                                                       n_inf_cst_pis_cofins,
                                                       n_inf_tipo_pis_cofins,
                                                       n_inf_cod_natureza_rec,
                                                       n_inf_reducao_base_calculo,
                                                       n_local_estoque_id,
                                                       data_validade,
                                                       inf_consolida_estoque,
                                                       n_inf_quantidade_anterior,
                                                       inf_valor_total);
                            }
                            // Counts every line read, so the header branch at zero fires exactly
                            // once per file.
                            Contador++;
                        }
                    }
                }
                catch (Exception ex) {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Fills the shared nfSaida from the arguments and inserts it under tran. Fixed values:
        /// status "A", nf_importada "S", SEFAZ text fields empty, status_sefaz 0, every
        /// naoincluso_baseicms flag "N", valor_diferenca 0, valor_iss 0 and an empty observacao;
        /// the user is ConfigRetaguarda.IdUsuario. Any exception is swallowed and reported as
        /// false, leaving the transaction open for the caller.
        /// </summary>
        private bool SalvarRegistro(int IdEmpresa, int IdNaturezaOperacao, DateTime? DataEmissao, DateTime? DataSaida, int IdPessoa, string ChaveNfe, int NumeroNota, string Serie, string SubSerie,
                                    decimal ValorProdutos, decimal ValorNf, decimal ValorFrete, decimal ValorIpi, decimal ValorDespesas, decimal ValorSeguro, decimal ValorDesconto, decimal ValorIcms,
                                    decimal ValorIcmsSt, decimal ValorIss, decimal ValorPis, decimal ValorCofins, decimal BaseIcms, decimal BaseIcmsSt, decimal BasePis, decimal BaseCofins, string NfImportada,
                                   string Observacao, string Modelo) {
            try {
                nfSaida.pessoa_id = IdPessoa;
                nfSaida.natureza_operacao_id = IdNaturezaOperacao;
                nfSaida.modelo = Modelo;
                nfSaida.serie = Serie;
                nfSaida.subserie = SubSerie;
                nfSaida.numero_nota = NumeroNota;
                nfSaida.data_saida = DataSaida;
                nfSaida.data_emissao = DataEmissao;
                nfSaida.observacao = Observacao;
                nfSaida.chavenfe = ChaveNfe;
                nfSaida.base_icms = BaseIcms;
                nfSaida.base_icms_st = BaseIcmsSt;
                nfSaida.base_cofins = BaseCofins;
                nfSaida.base_pis = BasePis;
                nfSaida.valor_icms = ValorIcms;
                nfSaida.valor_icms_st = ValorIcmsSt;
                nfSaida.valor_cofins = ValorCofins;
                nfSaida.valor_pis = ValorPis;
                nfSaida.valor_iss = 0;
                nfSaida.valor_frete = ValorFrete;
                nfSaida.valor_despesas = ValorDespesas;
                nfSaida.valor_ipi = ValorIpi;
                nfSaida.valor_seguro = ValorSeguro;
                nfSaida.valor_desconto = ValorDesconto;
                nfSaida.valor_produtos = ValorProdutos;
                nfSaida.valor_nf = ValorNf;
                nfSaida.valor_diferenca = 0;
                nfSaida.ipi_naoincluso_baseicms = "N";
                nfSaida.frete_naoincluso_baseicms = "N";
                nfSaida.despesa_naoincluso_baseicms = "N";
                nfSaida.seguro_naoincluso_baseicms = "N";
                nfSaida.status_sefaz = 0;
                nfSaida.recibo_sefaz = "";
                nfSaida.protocolo_sefaz = "";
                nfSaida.tpEmis = "";
                nfSaida.finNFe = "";
                nfSaida.observacao = "";
                nfSaida.indFinal = "";
                nfSaida.dhCont = "";
                nfSaida.xJust = "";
                nfSaida.nf_importada = "S";
                nfSaida.status_nf_saida = "A";
                nfSaida.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                nfSaida.empresa_id = IdEmpresa;
                rmNfSaidaDAO.InserirRegistro(nfSaida, tran);
            }
            catch (Exception) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies one imported line into the shared nfSaidaItens and inserts it under tran. An
        /// exception shows its message and returns false instead of propagating, so ImportaTXT
        /// keeps reading the remaining lines and still commits.
        /// </summary>
        private bool SalvarRegistroItem(int IdNfSaida, int IdProduto, int IdUnidadeMedida, decimal Quantidade, decimal PrecoVenda, decimal ValorFrete, decimal ValorIpi, decimal ValorDespesas,
                                        decimal ValorSeguro, decimal ValorDesconto, decimal ValorIcms, decimal ValorIss, decimal ValorPis, decimal ValorCofins, decimal ValorIcmsSt,
                                        decimal ValorSimplesNacional, decimal PercentualFrete, decimal PercentualIpi, decimal PercentualDespesas, decimal PercentualSeguro, decimal PercentualDesconto,
                                        decimal PercentualMva, decimal AliquotaIcmDebito, decimal AliquotaIcmStCredito, decimal AliquotaIcmStDebito, decimal AliquotaIss, decimal AliquotaPis,
                                        decimal AliquotaCofins, decimal AliquotaSimplesNacional, decimal BaseCalcIcms, decimal BaseCalcIcmsSt, decimal BasePis, decimal BaseCofins, string Cfop,
                                        string Cst, string CstPisCofins, int IdTipoPisCofins, string CodNaturezaReceita, decimal ReducaoBaseCalculo, int IdLocalEstoque, DateTime? DataValidade,
                                        string ConsolidaEstoque, decimal QuantidadeAnterior, decimal ValorTotal) {
            try {
                nfSaidaItens.nf_saida_id = IdNfSaida;
                nfSaidaItens.produto_id = IdProduto;
                nfSaidaItens.unidademedida_id = IdUnidadeMedida;
                nfSaidaItens.quantidade = Quantidade;
                nfSaidaItens.preco_venda = PrecoVenda;
                nfSaidaItens.valor_frete = ValorFrete;
                nfSaidaItens.valor_ipi = ValorIpi;
                nfSaidaItens.valor_despesas = ValorDespesas;
                nfSaidaItens.valor_seguro = ValorSeguro;
                nfSaidaItens.valor_desconto = ValorDesconto;
                nfSaidaItens.valor_icms = ValorIcms;
                nfSaidaItens.valor_iss = ValorIss;
                nfSaidaItens.valor_icms_st = ValorIcmsSt;
                nfSaidaItens.valor_simples_nacional = ValorSimplesNacional;
                nfSaidaItens.percentual_frete = ValorFrete;
                nfSaidaItens.percentual_ipi = ValorIpi;
                nfSaidaItens.percentual_despesas = PercentualDespesas;
                nfSaidaItens.percentual_seguro = ValorSeguro;
                nfSaidaItens.percentual_desconto = PercentualDesconto;
                nfSaidaItens.percentual_mva = PercentualMva;
                nfSaidaItens.aliquota_icms_debito = AliquotaIcmDebito;
                nfSaidaItens.aliquota_icms_st_credito = AliquotaIcmStCredito;
                nfSaidaItens.aliquota_icms_st_debito = AliquotaIcmStDebito;
                nfSaidaItens.aliquota_iss = AliquotaIss;
                nfSaidaItens.aliquota_simples_nacional = AliquotaSimplesNacional;
                nfSaidaItens.base_calc_icms = BaseCalcIcms;
                nfSaidaItens.base_calc_icms_st = BaseCalcIcmsSt;
                nfSaidaItens.base_pis = BasePis;
                nfSaidaItens.base_cofins = BaseCofins;
                nfSaidaItens.cfop = Cfop;
                nfSaidaItens.cst = Cst;
                nfSaidaItens.valor_pis = ValorPis;
                nfSaidaItens.aliquota_pis = AliquotaPis;
                nfSaidaItens.valor_cofins = ValorCofins;
                nfSaidaItens.aliquota_cofins = AliquotaCofins;
                nfSaidaItens.tipo_pis_cofins_id = IdTipoPisCofins;
                nfSaidaItens.cst_pis_cofins = CstPisCofins;
                nfSaidaItens.cod_natureza_receita = CodNaturezaReceita;
                nfSaidaItens.reducao_base_caulculo = ReducaoBaseCalculo;
                nfSaidaItens.local_estoque_id = IdLocalEstoque;
                nfSaidaItens.data_validade = DataValidade;
                nfSaidaItens.consolida_estoque = ConsolidaEstoque;
                nfSaidaItens.quantidade_anterior = QuantidadeAnterior;
                nfSaidaItens.valor_total = ValorTotal;
                rmDAOItems.InserirRegistro(nfSaidaItens, tran);
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Deletes one item of a note in its own transaction. In order: resets the gerou-nota flag
        /// of the item linked from this one and removes the link, deletes the item's production
        /// rows with their insumo stock, reverses the item's stock when ConsolidaEstoque is "S",
        /// deletes the item and recomputes the header totals, then removes the note's grade and
        /// validity rows and commits. An exception rolls everything back.
        /// </summary>
        public void ExcluirItem(string ConsolidaEstoque, int IdProduto, int IdLocalEstoque, decimal Quantidade, decimal PrecoVenda, string  Historico, int IdNfItens, 
                                decimal QuantidadeAnterior, int Operacao, int IdOperacaoEstorno, string Cfop ,  int IdNfSaidaItens, string Observacao , NfSaida rmNfSaida) {
            try {
                conexaoSQL = new ConexaoSql();

                using (conn = conexaoSQL.Open()) {
                    // The helpers called below use these fields without checking them, so all are
                    // bound to this connection before anything runs.
                    rmUteisEstoqueDAO = new UteisEstoque(conn);
                    rmDAOItems = new NfSaidaItensDAO(conn);
                    rmNfSaidaDAO = new NfSaidaDAO(conn);
                    rmNfSaidaNotaGeradaDAO = new NfSaidaNotaGeradaDAO(conn);
                    rmNfSaidaItensProducaoDAO = new NfSaidaItensProducaoDAO(conn);
                    rmProdutoValidadeDAO = new ProdutoValidadeDAO(conn);
                    rmGradeMovimentoDAO = new GradeMovimentoDAO(conn);
                   

                    // Started only after all DAOs are bound; every helper below passes it on.
                    tran = conn.BeginTransaction();

                    NfSaidaNotaGerada rmNfSaidaNotaGerada = new NfSaidaNotaGerada();                  
                    // Finds a link row whose origin is this item; when one exists,
                    // AtualizaGeraNota sets its destination item back to "N".
                    rmNfSaidaNotaGerada = rmNfSaidaNotaGeradaDAO.LocalizarRegistroOrigem(IdNfSaidaItens, tran);
                    if (rmNfSaidaNotaGerada != null) {
                        rmDAOItems.AtualizaGeraNota(rmNfSaidaNotaGerada.nf_saida_itens_id_destino, "N", tran);                        
                    }
                    // Removes the link rows of this item within the note, whether or not a link
                    // was found above.
                    rmNfSaidaNotaGeradaDAO.ExcluirRegistro(rmNfSaida.nf_saida_id, IdNfSaidaItens, tran);
                    
                    ExcluirNfSaidaItensProducao(rmNfSaida.nf_saida_id, IdNfSaidaItens);     //Exclui os itens de produção + estoque do produtos componentes - caso exista                                     

                    if (ConsolidaEstoque == "S") {
                        // Passes 0 as reversal operation and the server date as movement date;
                        // Operacao and the CFOP together decide the direction inside
                        // AtualizaEstoque.
                        AtualizaEstoque(IdProduto, IdLocalEstoque, Quantidade, PrecoVenda, Historico, IdNfItens, QuantidadeAnterior, Operacao, 0, Cfop, rmNfSaida.nf_saida_id, UteisForms.DataServidor());
                    }
                    // Header totals are recomputed only when the DAO reports the row deleted, and
                    // inside tran, so TotaisNfSaida already sees the deletion.
                    if (rmDAOItems.ExcluirRegistroItem(IdNfSaidaItens, tran)) {
                        AtualizaCabecalho(rmNfSaida.nf_saida_id, Observacao);
                    }
                    // ExcluirProdutoGrade and ExcluirProdutoValidade receive only the note id (the
                    // grade call also "S"), not the item id.
                    ExcluirProdutoGrade(rmNfSaida.nf_saida_id, IdNfSaidaItens);
                    ExcluirProdutoValidade(rmNfSaida.nf_saida_id);
                    tran.Commit();
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes grade movements for the note under tran through rmGradeMovimentoDAO, which the
        /// caller must have bound; it either returns true or rethrows.
        /// </summary>
        private bool ExcluirProdutoGrade(int idNota, int idItem) {
            bool validado = true;
            try {
                rmGradeMovimentoDAO.ExcluirRegistro(idNota, "S", tran);
            }
            catch (Exception ex) {
                validado = false;
                throw ex;
            }
            return validado;
        }

        /// <summary>
        /// Undoes the production rows of one item: reads them on a separate connection, and for
        /// each with consolida_estoque "S" moves its quantity with operation 24, CFOP "1102" and
        /// cost 0, then deletes the row under tran. CFOP "1102" starts with 1, so AtualizaEstoque
        /// treats it as an entry, the opposite of the "5102" exit used by BaixarEstoqueInsumos.
        /// Returns true or rethrows, also when there are no rows.
        /// </summary>
        private bool ExcluirNfSaidaItensProducao(int idNota, int idItem) {
            bool validado = true;
            try {

                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    foreach (NfSaidaItensProducao rmNfSaidaItensProducao in new NfSaidaItensProducaoDAO(Conn).TodosRegistros(" WHERE nf_saida_itens_id   = " + idItem.ToString())) {
                        int produto_id = rmNfSaidaItensProducao.produto_id;
                        int local_estoque_id = rmNfSaidaItensProducao.local_estoque_Id;
                        decimal quantidade = rmNfSaidaItensProducao.quantidade;
                        decimal preco_custo = 0;
                        string Cfop = "1102";
                        string consolida_estoque = rmNfSaidaItensProducao.consolida_estoque;
                        string Historico = "Exc. Baixa Insumo: IdNota:" + idNota.ToString() + " ProdutoId - " + produto_id.ToString() + " IdItemNota:" + rmNfSaidaItensProducao.nf_saida_itens_producao_id.ToString(); 
                       
                        if (consolida_estoque == "S") {                            
                            // IdNfItens here is the production row's id, so the
                            // BaixarEstoqueInsumos call inside AtualizaEstoque searches production
                            // rows under that id rather than under the item.
                            AtualizaEstoque(produto_id, local_estoque_id, quantidade, preco_custo, Historico , rmNfSaidaItensProducao.nf_saida_itens_producao_id, 0, 24, 0, Cfop, idNota, UteisForms.DataServidor());                           
                        }                        
                        rmNfSaidaItensProducaoDAO.ExcluirRegistro(rmNfSaidaItensProducao, tran);
                        validado = true;
                    }
                }
            }
            catch (Exception ex) {
                validado = false;
                throw ex;
            }
            return validado;
        }

        /// <summary>
        /// Closes a note inside the caller's transaction: adopts the passed DAOs and tran, records
        /// payments, moves stock for the grid's items, settles the notes it was built from, sets
        /// the final status and audits. The caller owns the connection and the commit; this method
        /// rolls back only when Pagamento fails, and otherwise returns true unless an exception
        /// escapes.
        /// </summary>
        public bool FinalizarNota(DataGridView GridNfItens, string historico, string Modelo, int IdNotaFiscal, int Operacao, DataGridView gridSaidaPagamento, string DataEmissao, string NumeroNota, string Pessoa, DataGridView gridFatura, DataGridView gridCheque,
                                  string CodEmitente, string Emitente, string ContaEmitente, int IdBanco, string Agencia, int IdDepartamento, int IdContaBancaria, decimal ValorCheque, decimal ValorTotalCheque, decimal ValoNota,
                                  string ListaNotas, string ModeloOrigem, DataGridView GridVendaCartao, NfSaidaDAO _rmNfSaidaDAO, NfSaidaItensDAO _rmDAOItems, UteisEstoque _rmUteisEstoqueDAO, 
                                  ContaMovimentacaoDAO _rmContaMovimentacaoDAO, FormaPagamentoDAO _rmFormaPagamentoDAO, NfSaidaPagamentoDAO _rmNfSaidaPagamentoDAO,
                                  ContaPagarReceberDAO _rmContaPagarReceberDAO, VendaCartaoDAO _rmVendaCartaoDAO, int IdPessoa, int IdNaturezaOperacao , SqlTransaction _tran ,
                                  Pessoa_ValeCreditoDAO _rmPessoa_ValeCreditoDAO , ControlePerdaDAO _rmControlePerdaDAO , ProdutoValidadeDAO _rmProdutoValidadeDAO) {
            try {

                // These assignments must come first: Pagamento and every stock and status helper
                // below read the fields, not the parameters.
                rmUteisEstoqueDAO = _rmUteisEstoqueDAO;
                rmDAOItems = _rmDAOItems;
                rmNfSaidaDAO = _rmNfSaidaDAO;
                rmContaMovimentacaoDAO = _rmContaMovimentacaoDAO;
                rmFormaPagamentoDAO = _rmFormaPagamentoDAO;
                rmNfSaidaPagamentoDAO = _rmNfSaidaPagamentoDAO;
                rmContaPagarReceberDAO = _rmContaPagarReceberDAO;
                rmPessoa_ValeCreditoDAO = _rmPessoa_ValeCreditoDAO;
                rmVendaCartaoDAO = _rmVendaCartaoDAO;
                rmControlePerdaDAO = _rmControlePerdaDAO;
                rmProdutoValidadeDAO = _rmProdutoValidadeDAO;
                tran = _tran;

                //Pagamento
                if (!Pagamento(IdNotaFiscal.ToString(), gridSaidaPagamento, DataEmissao, NumeroNota, Pessoa, gridFatura, gridCheque, CodEmitente, Emitente,
                               ContaEmitente, IdBanco, Agencia, IdDepartamento, IdContaBancaria, ValorCheque, ValorTotalCheque, ValoNota, GridVendaCartao, IdPessoa, IdNaturezaOperacao)) {
                    // A failed payment undoes the whole transaction here and returns false;
                    // calling Commit or Rollback again on this completed transaction would throw.
                    tran.Rollback();
                    return false;
                }

                //Exportando Itens
                string consolidado = "N";

                // consolidado turns "S" once any item moves stock; the CancelarNfSaida branch
                // below depends on it.
                for (int i = 0; i < GridNfItens.Rows.Count; i++) {
                    if (GridNfItens.RowCount > 0) {
                        string consolida = "S";
                        // A row moves stock only when cell 31 is not "S" and cell 30 is "N". Other
                        // cells read: 1 item id, 2 product, 7 quantity, 9 unit price, 11 CFOP, 28
                        // stock location, 29 previous quantity.
                        string consulta = GridNfItens.Rows[i].Cells[31].Value.ToString();
                        string usadoGerarNf = GridNfItens.Rows[i].Cells[30].Value.ToString();
                        if (consulta == "S") {
                            consolida = "N";
                        }
                        int IdOperacaoEstorno = 0;
                        int IdProduto = int.Parse(GridNfItens.Rows[i].Cells[2].Value.ToString());
                        int IdLocalEstoque = int.Parse(GridNfItens.Rows[i].Cells[28].Value.ToString());
                        decimal Quantidade = Convert.ToDecimal(GridNfItens.Rows[i].Cells[7].Value.ToString());
                        decimal PrecoVenda = Convert.ToDecimal(GridNfItens.Rows[i].Cells[9].Value.ToString());
                        decimal QuantidadeAnterior = Convert.ToDecimal(GridNfItens.Rows[i].Cells[29].Value.ToString());
                        string Cfop = GridNfItens.Rows[i].Cells[11].Value.ToString();
                        int IdNfItens = int.Parse(GridNfItens.Rows[i].Cells[1].Value.ToString());
                        // Any previous quantity above zero selects reversal operation 10:
                        // QuantidadeAnterior 3 gives 10, while 0 leaves it at 0.
                        if (QuantidadeAnterior > 0) {
                            IdOperacaoEstorno = 10;  //entrada de mercadoria devolução de cliente
                        }
                        if (consolida == "S" && usadoGerarNf == "N") {
                            // The movement date is the server date; the note id travels along as
                            // nf_saida_id for the movement and any validity rows.
                            AtualizaEstoque(IdProduto, IdLocalEstoque, Quantidade, PrecoVenda, historico, IdNfItens, QuantidadeAnterior, Operacao, IdOperacaoEstorno, Cfop, IdNotaFiscal, Convert.ToDateTime(UteisForms.DataServidor()));
                            consolidado = "S";
                        }
                    }
                }

                // ListaNotas names the notes this one was generated from; nothing in this block
                // runs when it is empty.
                if (ListaNotas != "") {

                    // With fatura rows present, the receivables of the source notes get situation
                    // "E" through CancelarAtivarConta.
                    if (gridFatura.RowCount > 0) {
                        RemoverRecuperarContaReceberNfSaida(ListaNotas, ModeloOrigem, "E");
                    }

                    // Source model "01" notes have their stock reversed and their status set to
                    // "F" with code 3, but only when this note moved stock for at least one item.
                    if (ModeloOrigem == "01" && consolidado == "S") {
                        CancelarNfSaida(ListaNotas, ModeloOrigem);
                    }
                    // For source model "PD" each accepted comma-separated entry is passed as a
                    // ControlePerda id and linked to this note.
                    if (ModeloOrigem == "PD") {
                        foreach (string item in ListaNotas.Split(',')) {
                            if (UteisForms.IsInteiro(UteisForms.SoNumeros(item))) {
                                int Id = Convert.ToInt32(UteisForms.SoNumeros(item));
                                BaixarControlePerdas(IdNotaFiscal, Id);
                            }
                        }
                    }
                }

                //Atualiza Status NF
                AtualizaStatusNf(IdNotaFiscal, Modelo);

                //Auditoria
                string Form = "FrmNfSaidaDetalhe";
                string Msg = "";
                Msg = "Fechamento NfSaida : " + "IdNota: " + IdNotaFiscal.ToString() + " - Nº Nota: " + NumeroNota.ToString() + " - " + Pessoa.ToString();
                // Audited under ConfigRetaguarda.IdLogin with action code "1".
                AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdLogin, UteisForms.DataServidor(), "Fechamento - NFSaída", Msg, Form, "1", UteisEmpresa.IdEmpresa);
            }
            catch (Exception ex) {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Inserts one validity row for a moved quantity, only when DataValidade parses as a date;
        /// otherwise nothing is written and true is returned. The row has nf_entrada_id 0, entry
        /// quantity 0, empty lote, consolidado "N" and the current company; AtualizaEstoque passes
        /// the quantity negative when the movement is an entry.
        /// </summary>
        private bool SalvarProdutoValidadeSaida(int idItem, string DataValidade, int produtoID, int idNota, decimal quantidade, int idLocalEstoque) {
            bool validado = true;
            try {
                if (UteisForms.IsDate(DataValidade)) {
                    ProdutoValidade regProdutoValidade = new ProdutoValidade();
                    regProdutoValidade.item_id = idItem;
                    regProdutoValidade.produto_id = produtoID;
                    regProdutoValidade.nf_entrada_id = 0;
                    regProdutoValidade.nf_saida_id = idNota;
                    regProdutoValidade.quantidade_entrada = 0;
                    regProdutoValidade.quantidade_saida = quantidade;
                    regProdutoValidade.data_validade = Convert.ToDateTime(DataValidade);
                    regProdutoValidade.lote = "";
                    regProdutoValidade.consolidado = "N";
                    regProdutoValidade.local_estoque_id = idLocalEstoque;
                    regProdutoValidade.empresa_id = UteisEmpresa.IdEmpresa;
                    rmProdutoValidadeDAO.InserirRegistro(regProdutoValidade, tran);
                }
            }
            catch (Exception ex) {
                validado = false;
                throw ex;
            }
            return validado;
        }
        /// <summary>
        /// Maps the listed note numbers to nf_saida ids with PreVendaItemDAO.RetonarNfSaidaId on a
        /// separate connection, then sets the receivables of each positive id to Situacao under
        /// tran: FinalizarNota passes "E", cancelarNota "A".
        /// </summary>
        private bool RemoverRecuperarContaReceberNfSaida(string Notas, string Modelo, string Situacao) {
            bool validado = true;
            try {
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    PreVendaItemDAO rmPreVendaItemDAO = new PreVendaItemDAO(Conn);
                    foreach (PreVenda rmPreVenda in rmPreVendaItemDAO.RetonarNfSaidaId(Notas)) {
                        if (rmPreVenda.nf_saida_id > 0) {
                            CancelarAtivarContasReceber(rmPreVenda.nf_saida_id, Situacao);
                        }
                    }
                }
            }
            catch (Exception ex) {
                validado = false;
                throw ex;
            }
            return validado;
        }

        /// <summary>
        /// For each source note found, reverses its consolidated items' stock through
        /// acertaEstoqueEstorno and sets its status to "F" with code 3 under tran.
        /// </summary>
        private bool CancelarNfSaida(string Notas, string Modelo) {
            bool validado = true;
            try {
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    PreVendaItemDAO rmPreVendaItemDAO = new PreVendaItemDAO(Conn);
                    foreach (PreVenda rmPreVenda in rmPreVendaItemDAO.RetonarNfSaidaId(Notas)) {
                        if (rmPreVenda.nf_saida_id > 0) {
                            acertaEstoqueEstorno(rmPreVenda.nf_saida_id);
                            rmNfSaidaDAO.AtualizaStatusNf(rmPreVenda.nf_saida_id, "F", 3, tran);
                        }
                    }
                }
            }
            catch (Exception ex) {
                validado = false;
                throw ex;
            }
            return validado;
        }
        /// <summary>
        /// Sets each listed source note back to status "F" with code 100 under tran, without any
        /// stock movement.
        /// </summary>
        private bool RecuperarNotasImportadasCanceladas(string Notas, string Modelo) {
            bool validado = true;
            try {
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    PreVendaItemDAO rmPreVendaItemDAO = new PreVendaItemDAO(Conn);
                    foreach (PreVenda rmPreVenda in rmPreVendaItemDAO.RetonarNfSaidaId(Notas)) {
                        if (rmPreVenda.nf_saida_id > 0) {
                            rmNfSaidaDAO.AtualizaStatusNf(rmPreVenda.nf_saida_id, "F", 100, tran);
                        }
                    }
                }
            }
            catch (Exception ex) {
                validado = false;
                throw ex;
            }
            return validado;
        }

        /// <summary>
        /// Asks ContaPagarReceberDAO, on a separate connection, whether the note's boleto is
        /// closed; the answer is read outside any caller transaction.
        /// </summary>
        private bool VerificaBoletoFechado(int IdNfSaida) {
            bool Retorno = true;
            try {
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    ContaPagarReceberDAO rmContaPagarReceberDAO = new ContaPagarReceberDAO(Conn);
                    Retorno = rmContaPagarReceberDAO.VerificaBoletoFechadoSaida(IdNfSaida);
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return Retorno;
        }

        /// <summary>
        /// Rewrites the note's payments unless some financial row of the note already has a payment
        /// date; then it only warns and returns true, leaving existing rows untouched. Otherwise it
        /// deletes the note's financial rows and card sales under tran, and for each payment grid
        /// row inserts an NfSaidaPagamento and lets BuscaFormaPagamento write the matching
        /// financial records.
        /// </summary>
        public bool Pagamento(string IdNfSaida, DataGridView gridSaidaPagamento, string DataEmissao, string NumeroNota, string Pessoa, DataGridView gridFatura, DataGridView gridCheque, string CodEmitente, string Emitente
                           , string ContaEmitente, int IdBanco, string Agencia, int IdDepartamento, int IdContaBancaria, decimal ValorCheque, decimal ValorTotalCheque, decimal ValoNota, DataGridView gridVendaCartao , int IdPessoa , int idNaturezaOperacao) {
            bool passou = true;
            try {

                // Stored in the field because ExcluiPagamentos and BuscaFormaPagamento both read
                // it.
                BoletoFechado = VerificaBoletoFechado(Convert.ToInt32(IdNfSaida));

                // Este e o ponto que exclui todos financeiro
                if (!VerificarRecebimento(IdNfSaida)) {
                    // Financial rows and card sales are cleared first so the loop below writes
                    // them afresh rather than next to the old ones.
                    rmContaPagarReceberDAO.ExcluiPagamentos(tran, "S", Convert.ToInt32(IdNfSaida), BoletoFechado);
                    rmVendaCartaoDAO.EstornaLancamento(Convert.ToInt32(IdNfSaida), tran);
                    if (gridSaidaPagamento.RowCount > 0) {
                        for (int i = 0; i <= gridSaidaPagamento.Rows.Count - 1; i++) {
                            decimal Valor = 0;
                            int IdFormaPagamento = 0;
                            decimal Troco = 0;
                            string Cartao = "";
                            // Payment grid cells: 1 payment form id, 3 value, 6 card flag "S" or
                            // "N", 7 change.
                            IdFormaPagamento = Convert.ToInt32(gridSaidaPagamento.Rows[i].Cells[1].Value.ToString());
                            Valor = Convert.ToDecimal(gridSaidaPagamento.Rows[i].Cells[3].Value.ToString());
                            Cartao = gridSaidaPagamento.Rows[i].Cells[6].Value.ToString();
                            Troco = Convert.ToDecimal(gridSaidaPagamento.Rows[i].Cells[7].Value.ToString());

                            // The payment row is inserted before BuscaFormaPagamento validates, so
                            // a validation failure still leaves this row in tran; the false result
                            // then reaches FinalizarNota, which rolls everything back.
                            GravaPagamentos(Convert.ToInt32(IdNfSaida), IdFormaPagamento, Valor, Cartao, Troco);
                            if (!BuscaFormaPagamento(IdFormaPagamento, Valor, DataEmissao, NumeroNota, Pessoa, IdNfSaida, gridFatura, gridCheque, CodEmitente, Emitente,
                                                     ContaEmitente, IdBanco, Agencia, IdDepartamento, IdContaBancaria, ValorCheque, ValorTotalCheque, gridVendaCartao, Cartao, IdPessoa , idNaturezaOperacao)) {
                                passou = false;
                            }
                            // Clearing DataSource after a card row makes BuscaFormaPagamento skip
                            // gravaVendaCartao for any later card row, so the card grid is written
                            // at most once per call.
                            if (Cartao == "S") {
                                gridVendaCartao.DataSource = null;
                            }
                        }
                    }

                    // PagamentoNf runs on its own connection; a true answer turns the result to
                    // false.
                    if (PagamentoNf(Convert.ToInt32(IdNfSaida), ValoNota)) {
                        passou = false;
                    }
                }
                else {
                    MessageBox.Show("Não foi Possivel gerar as Faturas porque já existem tiulos quitados desta Nota !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    passou = true;
                }
            }
            catch (Exception ex) {
                throw ex;
            }

            return passou;
        }

        /// <summary>
        /// Models "55" and "65" get status "F" with code 0, every other model "F" with code 100.
        /// Errors are logged and shown but not rethrown, so FinalizarNota carries on to its audit
        /// and the caller may still commit.
        /// </summary>
        private void AtualizaStatusNf(int IdNotaFiscal, string Modelo) {
            try {
                if (Modelo == "55" || Modelo == "65") {
                    rmNfSaidaDAO.AtualizaStatusNf(IdNotaFiscal, "F", 0, tran);
                }
                else {
                    rmNfSaidaDAO.AtualizaStatusNf(IdNotaFiscal, "F", 100, tran);
                }
            }
            catch (Exception Erro) {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "AtualizaStatusNf", Erro.Message);
                MessageBox.Show(Erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets a status in its own short transaction; a failure is logged and shown instead of
        /// thrown, and the uncommitted change is rolled back when conn is disposed.
        /// </summary>
        public void AtualizaStatus(int IdNotaFiscal, string Status) {
            try {
                conexaoSQL = new ConexaoSql();

                using (conn = conexaoSQL.Open()) {
                    rmNfSaidaDAO = new NfSaidaDAO(conn);
                    tran = conn.BeginTransaction();
                    rmNfSaidaDAO.AtualizaStatus(IdNotaFiscal, Status, tran);
                    tran.Commit();
                }
            }
            catch (Exception Erro) {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "AtualizaStatus", Erro.Message);
                MessageBox.Show(Erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Atualiza tabela Estoque desta etapa 
        public void AtualizaEstoque(int IdProduto, int IdLocalEstoque, decimal Quantidade, decimal PrecoVenda, string Historico, int IdNfItens, decimal QuantidadeAnterior, int Operacao,
                                    int IdOperacaoEstorno, string Cfop, int IdNfSaida, DateTime DataEmissao) {
            // Moves stock for one line and, for operations 1 and 2, records validity rows. The
            // movement goes through rmUteisEstoqueDAO under tran unless the item has production
            // rows, in which case BaixarEstoqueInsumos moves those instead. The entry/exit
            // direction worked out afterwards only signs the validity quantities; it is not passed
            // to the stock write.
            try {
                MovimentaEstoque mEstoque = new MovimentaEstoque();
                // Operation 12 with a CFOP below 5000 becomes 6: CFOP "1202" gives 6, while "5102"
                // keeps 12. A CFOP that is not an integer makes Convert.ToInt32 throw here.
                if (Operacao == 12) {
                    if (Convert.ToInt32(Cfop) < 5000) {
                        Operacao = 6;
                    }
                }

                // The movement uses the price passed in as cost, the current login as user and the
                // caller's date as movement date.
                mEstoque.IdEmpresa = UteisEmpresa.IdEmpresa;
                mEstoque.IdLocalEstoque = IdLocalEstoque;
                mEstoque.IdProduto = IdProduto;
                mEstoque.IdOperacaoMovimentaEstoque = Operacao;
                mEstoque.Quantidade = Quantidade;
                mEstoque.PrecoCusto = PrecoVenda;
                mEstoque.Historico = Historico;
                mEstoque.IdUsuarioCadastro = ConfigRetaguarda.IdLogin;
                mEstoque.IdNfItens = IdNfItens;
                mEstoque.QuantidadeAnterior = QuantidadeAnterior;
                mEstoque.IdOperacaoEstorno = IdOperacaoEstorno;
                mEstoque.CFOP = Cfop;
                mEstoque.data_movimento = DataEmissao;
                mEstoque.nf_saida_id = IdNfSaida;
                // BaixarEstoqueInsumos returns true as soon as the item has at least one
                // production row, whatever their consolida_estoque; the item itself then gets no
                // movement.
                if (!BaixarEstoqueInsumos(IdNfItens, mEstoque.nf_saida_id, IdProduto, rmUteisEstoque, tran, ConfigRetaguarda.IdLogin, UteisEmpresa.IdEmpresa)) {
                    rmUteisEstoqueDAO.atualizaEstoque(mEstoque, tran);
                }

                // Direction from the CFOP's first digit: 1 or 2 means entry "E" except for
                // operations 6, 23 and 16; 5 or 6 means exit "S" except for operations 7, 12 and
                // 17, which give "E"; any other digit keeps "S". Example: CFOP "5102" with
                // operation 12 gives "E", with operation 1 gives "S". An empty CFOP makes
                // Substring throw.
                string MovimentaEstoque = "S";
                if (mEstoque.CFOP.Substring(0, 1) == "1" || mEstoque.CFOP.Substring(0, 1) == "2") {
                    MovimentaEstoque = "E";
                    if (mEstoque.IdOperacaoMovimentaEstoque == 6 || mEstoque.IdOperacaoMovimentaEstoque == 23)//devolução de mercadoria de uma pre venda
                        MovimentaEstoque = "S";
                    //Estoque para pedido de compra
                    if (mEstoque.IdOperacaoMovimentaEstoque == 16)
                        MovimentaEstoque = "S";

                }
                if (mEstoque.CFOP.Substring(0, 1) == "5" || mEstoque.CFOP.Substring(0, 1) == "6") {
                    MovimentaEstoque = "S";
                    if (mEstoque.IdOperacaoMovimentaEstoque == 7 || mEstoque.IdOperacaoMovimentaEstoque == 12)//estorno de venda, devolucao de mercadoria
                        MovimentaEstoque = "E";
                    //Estoque para pedido de compra
                    if (mEstoque.IdOperacaoMovimentaEstoque == 17)
                        MovimentaEstoque = "E";
                }


                // Validity rows are written only for operations 1 and 2 and only when
                // ConfiguracaoSistema.ValidadeProduto is "S".
                if (mEstoque.IdOperacaoMovimentaEstoque == 1 || mEstoque.IdOperacaoMovimentaEstoque == 2) {
                    if (ConfiguracaoSistema.ValidadeProduto == "S") {
                        decimal QuantidadeExisteValidade = 0;
                        // Consumes the requested quantity against the oldest validity row; when no
                        // row is found QuantidadeExisteValidade jumps to the full quantity, which
                        // ends the loop.
                        while ((QuantidadeExisteValidade < mEstoque.Quantidade)) {
                            NfSaidaItens rmNfSaidaItens = LocalizarEstoqueValidade(mEstoque.IdProduto, mEstoque.IdLocalEstoque);
                            if (rmNfSaidaItens != null) {
                                decimal QtdNaoSalvas = (mEstoque.Quantidade - QuantidadeExisteValidade);
                                // Example: 5 units requested and an oldest row with 8:
                                // QtdNaoSalvas is 5, the row covers it, a row for 5 (or -5 for an
                                // entry) is saved, the total reaches 5 and the loop stops.
                                if (rmNfSaidaItens.quantidade >= QtdNaoSalvas) {
                                    decimal QuantidadeBaixaTmp = QtdNaoSalvas;
                                    if (MovimentaEstoque == "E")
                                        QuantidadeBaixaTmp = QuantidadeBaixaTmp * -1;
                                    // Salva os produto com validade
                                    SalvarProdutoValidadeSaida(IdNfItens, rmNfSaidaItens.data_validade.ToString(), mEstoque.IdProduto, mEstoque.nf_saida_id, QuantidadeBaixaTmp, mEstoque.IdLocalEstoque);
                                    QuantidadeExisteValidade += QtdNaoSalvas;
                                }
                                else {
                                    // When the oldest row holds less than what is still missing,
                                    // the full requested quantity is recorded against its date and
                                    // only that row's own quantity is added to the running total.
                                    decimal QuantidadeBaixaTmp = mEstoque.Quantidade;
                                    if (MovimentaEstoque == "E")
                                        QuantidadeBaixaTmp = QuantidadeBaixaTmp * -1;
                                    SalvarProdutoValidadeSaida(IdNfItens, rmNfSaidaItens.data_validade.ToString(), mEstoque.IdProduto, mEstoque.nf_saida_id, QuantidadeBaixaTmp, mEstoque.IdLocalEstoque);
                                    QuantidadeExisteValidade += rmNfSaidaItens.quantidade;
                                }
                            }
                            else {
                                QuantidadeExisteValidade = mEstoque.Quantidade;
                            }
                        }
                    }
                }
            }
            catch (Exception er) {
                throw er;
            }
        }

        /// <summary>
        /// Turns ProdutoBll's oldest validity row for product and location into a NfSaidaItens
        /// carrying only quantidade (from quantidade_saida) and data_validade. Returns null when
        /// there is none or when the lookup throws; the error is shown, not rethrown, and the null
        /// ends the loop in AtualizaEstoque.
        /// </summary>
        private NfSaidaItens LocalizarEstoqueValidade(int _idProduto, int idLocalEstoque) {
            NfSaidaItens rmNfSaidaItens = null;

            try {
                ProdutoValidade rmProdutoValidade = produtoBll.RetornaProdutoValidadeMaisAntigo(_idProduto.ToString(), idLocalEstoque);

                if (rmProdutoValidade != null) {
                    rmNfSaidaItens = new NfSaidaItens();
                    rmNfSaidaItens.quantidade = rmProdutoValidade.quantidade_saida;
                    rmNfSaidaItens.data_validade = Convert.ToDateTime(UteisForms.formataData(rmProdutoValidade.data_validade.ToString()));
                }
            }
            catch (Exception Err) {
                MessageBox.Show(Err.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return rmNfSaidaItens;
        }

        /// <summary>
        /// Moves the insumo stock of one item: for each production row with consolida_estoque "N"
        /// it calls AtualizaEstoque with operation 24, CFOP "5102" (an exit) and cost 0. Rows are
        /// read on a separate connection. The result is true when any production row exists and
        /// false for none, which tells AtualizaEstoque whether to move the item itself.
        /// </summary>
        private bool BaixarEstoqueInsumos(int IdNfSaidaItens, int idNota, int idProduto, UteisEstoque rmUteisEstoque, SqlTransaction Tran, int IdOperador, int IdEmpresaId) {
            bool validado = false;
            try {
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    NfSaidaItensProducaoDAO rmNfSaidaItensProducaoDAO = new NfSaidaItensProducaoDAO(Conn);
                    foreach (NfSaidaItensProducao rmNfSaidaItensProducao in rmNfSaidaItensProducaoDAO.TodosRegistros(" WHERE nf_saida_itens_id   = " + IdNfSaidaItens.ToString())) {
                        int produto_id = rmNfSaidaItensProducao.produto_id;
                        int local_estoque_id = rmNfSaidaItensProducao.local_estoque_Id;
                        decimal quantidade = rmNfSaidaItensProducao.quantidade;
                        decimal preco_custo = 0;
                        string Cfop = "5102";
                        // The history text carries the note id, the parent product id and the
                        // production row id.
                        string Historico = "Baixa Insumo: IdNota:" + idNota.ToString() + " ProdutoId - " + idProduto.ToString() + " IdItemNota:" + rmNfSaidaItensProducao.nf_saida_itens_producao_id.ToString();

                        if (rmNfSaidaItensProducao.consolida_estoque == "N") { // Ajusta o Estoque                                                        
                            AtualizaEstoque(produto_id, local_estoque_id, quantidade, preco_custo, Historico, rmNfSaidaItensProducao.nf_saida_itens_producao_id, 0, 24, 0, Cfop, idNota, UteisForms.DataServidor());                         
                        }
                        validado = true;
                    }
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return validado;
        }

        /// <summary>
        /// Rewrites the invoice header totals inside the caller's transaction, through the caller's DAO
        /// (the till and the POS integration call it while the sale is still being written).
        /// </summary>
        public void AtualizaCabecalho(int IdNfSaida, string Observacao, int IdLogin, int IdNaturezaOperacao, int Tipo, NfSaidaDAO Dao, NfSaida Model, SqlTransaction Tran) {
            // Overwrites the shared rmNfSaidaDAO and tran fields with the caller's, so later calls
            // on this instance keep using them until another entry point replaces them.
            rmNfSaidaDAO = Dao;
            tran = Tran;
            AtualizaCabecalho(IdNfSaida, Observacao);
        }

        /// <summary>The invoice's item totals, in the order TotaisNfSaida gives them.</summary>
        public ArrayList RetornaTotaisNfSaida(int IdNfSaida) {
            // Opens its own connection and passes no transaction to TotaisNfSaida.
            using (SqlConnection Conn = new ConexaoSql().Open())
                return new NfSaidaDAO(Conn).TotaisNfSaida(null, IdNfSaida);
        }

        // Atualiza o cabeçalho da nota fiscal de saida
        private void AtualizaCabecalho(int IdNfsaida, string Observacao) {
            // Recomputes the header totals from TotaisNfSaida within tran and writes them back.
            // List positions read: 0 products, 1 discount, 2 ICMS, 3 PIS, 4 COFINS, 6 insurance, 7
            // expenses, 8 ICMS base, 9 PIS base, 10 COFINS base, 11 freight, 12 IPI, 13 ICMS-ST,
            // 14 ICMS-ST base, 15 ICMSUFRemet, 16 ICMSUFDest, 17 FCPUFDest; a list shorter than 18
            // entries throws.
            try {
                ArrayList lista = new ArrayList();
                lista = rmNfSaidaDAO.TotaisNfSaida(tran, IdNfsaida);
                NfSaida rmNfSaida = new NfSaida();
                rmNfSaida.valor_produtos = Convert.ToDecimal(lista[0].ToString());
                rmNfSaida.valor_desconto = Convert.ToDecimal(lista[1].ToString());
                rmNfSaida.base_icms = Convert.ToDecimal(lista[8].ToString());
                rmNfSaida.valor_icms = Convert.ToDecimal(lista[2].ToString());

                rmNfSaida.valor_despesas = Convert.ToDecimal(lista[7].ToString());
                rmNfSaida.valor_frete = Convert.ToDecimal(lista[11].ToString());
                rmNfSaida.valor_ipi = Convert.ToDecimal(lista[12].ToString());
                rmNfSaida.valor_seguro = Convert.ToDecimal(lista[6].ToString());

                rmNfSaida.base_icms_st = Convert.ToDecimal(lista[14].ToString());
                rmNfSaida.valor_icms_st = Convert.ToDecimal(lista[13].ToString());

                rmNfSaida.base_cofins = Convert.ToDecimal(lista[10].ToString());
                rmNfSaida.valor_cofins = Convert.ToDecimal(lista[4].ToString());

                rmNfSaida.base_pis = Convert.ToDecimal(lista[9].ToString());
                rmNfSaida.valor_pis = Convert.ToDecimal(lista[3].ToString());

                // valor_nf is products minus discount plus freight, IPI, expenses, insurance and
                // ICMS-ST. Example: 100 − 10 + 5 + 2 + 0 + 0 + 3 = 100.
                decimal TotalProduto = rmNfSaida.valor_produtos - rmNfSaida.valor_desconto;
                rmNfSaida.ICMSUFDest = Convert.ToDecimal(lista[16].ToString());
                rmNfSaida.ICMSUFRemet = Convert.ToDecimal(lista[15].ToString());
                rmNfSaida.FCPUFDest = Convert.ToDecimal(lista[17].ToString());
                decimal OutrosTotal = rmNfSaida.valor_frete + rmNfSaida.valor_ipi + rmNfSaida.valor_despesas + rmNfSaida.valor_seguro + rmNfSaida.valor_icms_st;
                rmNfSaida.valor_nf = TotalProduto + OutrosTotal;

                rmNfSaida.data_ultima_alteracao = UteisForms.DataServidor();
                // The user recorded is ConfigFrenteCaixa.IdOperador, whichever screen triggered
                // the recomputation.
                rmNfSaida.usuario_cadastro_id = ConfigFrenteCaixa.IdOperador;
                rmNfSaida.nf_saida_id = IdNfsaida;
                rmNfSaida.observacao = Observacao;

                // When TipoEmpresa is "2", PIS and COFINS bases and values are zeroed, and the
                // ICMS base and value too if AliquotaICMSSimplesNacional is 0; valor_nf was
                // computed before and does not change.
                if (ConfiguracaoSistema.TipoEmpresa == "2") {
                    if (ConfiguracaoSistema.AliquotaICMSSimplesNacional == 0) {
                        rmNfSaida.valor_icms = 0;
                        rmNfSaida.base_icms = 0;
                    }
                    rmNfSaida.base_pis = 0;
                    rmNfSaida.valor_pis = 0;
                    rmNfSaida.base_cofins = 0;
                    rmNfSaida.valor_cofins = 0;
                }

                // Written under tran through whichever DAO the current entry point bound.
                rmNfSaidaDAO.AtualizaTotaisSaida(rmNfSaida, tran);
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Same guards as LocalizarRegistro, but looks the id up as a person of type
        /// "tipo_transportador".
        /// </summary>
        public NfSaida LocalizarRegistroPessoa(string Id) {
            NfSaida rmRetorno = null;
            if (Id == "") {
                return rmRetorno;
            }
            try {
                if (UteisForms.ValidaConvertStringTOInt(Id)) {
                    ConexaoSql rmConexao = new ConexaoSql();
                    using (SqlConnection Conn = rmConexao.Open()) {
                        NfSaidaDAO rmPaisDAO = new NfSaidaDAO(Conn);
                        rmRetorno = rmPaisDAO.LocalizarPessoa(int.Parse(Id), "tipo_transportador");
                    }
                    rmConexao.Close();
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return rmRetorno;
        }

        /// <summary>
        /// _acao "alterar" updates after the "A" permission check and audits with code "1"; any
        /// other value inserts after the "I" check and audits with code "0". A missing permission
        /// shows a message and returns false before anything is written; the using block still
        /// closes the connection.
        /// </summary>
        public bool SalvarRegistroTransportador(NfSaidaTransportador model, string _acao, Form Form, string NomeForm) {
            bool retorno = false;
            try {
                ConexaoSql rmConexao = new ConexaoSql();
                using (SqlConnection Conn = rmConexao.Open()) {
                    NfSaidaTransportadorDao rmPaisDAO = new NfSaidaTransportadorDao(Conn);
                    if (_acao == "alterar") {
                        if (!(UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))) {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        rmPaisDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Transportador", "Alterou o registro : " + model.nf_saida_transportador_id.ToString() + " com descrição : " + model.Transportador, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.nf_saida_transportador_id.ToString() + " com descrição : " + model.Transportador + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        retorno = true;
                    }
                    else {
                        if (!(UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))) {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        rmPaisDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Transportador", "Inseriu o registro : " + model.nf_saida_transportador_id.ToString() + " com descrição : " + model.Transportador, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.nf_saida_transportador_id.ToString() + " com descrição : " + model.Transportador + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        retorno = true;
                    }
                    rmConexao.Close();
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Deletes after the "D" permission check and audits with code "2"; the confirmation
        /// message is shown whatever the DAO returned.
        /// </summary>
        public bool ExcluirRegistroTransportador(NfSaidaTransportador model, string NomeForm) {
            bool retorno = false;
            try {
                if (!(UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))) {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    NfSaidaTransportadorDao rmPaisDAO = new NfSaidaTransportadorDao(Conn);
                    retorno = rmPaisDAO.ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Transportador", "Excluir o registro : " + model.nf_saida_transportador_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.nf_saida_transportador_id.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Empty or non-integer ids return null; the id goes to the DAO as text inside an object
        /// array.
        /// </summary>
        public NfSaidaTransportador LocalizarRegistroTransportador(string Id) {
            NfSaidaTransportador rmRetorno = null;
            if (Id == "") {
                return rmRetorno;
            }
            try {
                if (UteisForms.ValidaConvertStringTOInt(Id)) {
                    ConexaoSql rmConexao = new ConexaoSql();
                    using (SqlConnection Conn = rmConexao.Open()) {
                        NfSaidaTransportadorDao rmPaisDAO = new NfSaidaTransportadorDao(Conn);
                        rmRetorno = rmPaisDAO.LocalizarRegistro(new object[] { Id });
                    }
                    rmConexao.Close();
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return rmRetorno;
        }

        //Doc Referenciado

        public bool SalvarRegistroDocRef(NfSaidaDocumentosReferenciados model, string _acao, Form Form, string NomeForm) {
            // Same permission, audit-code and message pattern as SalvarRegistroTransportador,
            // applied to referenced documents; the insert passes a null transaction.
            bool retorno = false;
            try {
                ConexaoSql rmConexao = new ConexaoSql();
                using (SqlConnection Conn = rmConexao.Open()) {
                    NfSaidaDocumentosReferenciadosDAO rmPaisDAO = new NfSaidaDocumentosReferenciadosDAO(Conn);
                    if (_acao == "alterar") {
                        if (!(UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))) {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        rmPaisDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Documento Referenciado", "Alterou o registro : " + model.nf_saida_documentos_referenciados_id.ToString() + " com descrição : " + model.mod, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.nf_saida_documentos_referenciados_id.ToString() + " com descrição : " + model.mod + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        retorno = true;
                    }
                    else {
                        if (!(UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))) {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        rmPaisDAO.InserirRegistro(model, null);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Documento Referenciado", "Inseriu o registro : " + model.nf_saida_documentos_referenciados_id.ToString() + " com descrição : " + model.mod, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.nf_saida_documentos_referenciados_id.ToString() + " com descrição : " + model.mod + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        retorno = true;
                    }
                    rmConexao.Close();
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Deletes the referenced document after the "D" permission check and audits with code "2".
        /// </summary>
        public bool ExcluirRegistroDocRef(NfSaidaDocumentosReferenciados model, string NomeForm) {
            bool retorno = false;
            try {
                if (!(UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))) {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    NfSaidaDocumentosReferenciadosDAO rmPaisDAO = new NfSaidaDocumentosReferenciadosDAO(Conn);
                    retorno = rmPaisDAO.ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Documento Referenciado", "Excluir o registro : " + model.nf_saida_documentos_referenciados_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.nf_saida_documentos_referenciados_id.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Updates the referenced document after the permission check, audits with code "1" and
        /// shows a confirmation.
        /// </summary>
        public bool AtualizarRegistroDocRef(NfSaidaDocumentosReferenciados model, string NomeForm) {
            bool retorno = false;
            try {
                if (!(UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))) {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    NfSaidaDocumentosReferenciadosDAO rmPaisDAO = new NfSaidaDocumentosReferenciadosDAO(Conn);
                    rmPaisDAO.AtualizarRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Documento Referenciado", "Alterou o registro : " + model.nf_saida_documentos_referenciados_id.ToString() + " com descrição : " + model.mod, NomeForm, "1", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.nf_saida_documentos_referenciados_id.ToString() + " com descrição : " + model.mod + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Emitter data for a cheque, looked up by emitter id and account on its own connection.
        /// </summary>
        public ContaPagarReceber DadosEmitente(int IdEmitente, string Conta) {
            ContaPagarReceber rmRetorno = null;
            try {
                ConexaoSql rmConexao = new ConexaoSql();
                using (SqlConnection Conn = rmConexao.Open()) {
                    ContaPagarReceberDAO rmCodigoDAO = new ContaPagarReceberDAO(Conn);
                    rmRetorno = rmCodigoDAO.DadosEmitente(IdEmitente, Conta);
                }
                rmConexao.Close();
            }
            catch (Exception ex) {
                throw ex;
            }
            return rmRetorno;
        }

        /// <summary>
        /// Splits ValorCheque into equal cheques. A QuantidadeCheque of "0" takes the condition's
        /// parcel count. With no condition parcels, cheques fall due at 30, 60, 90 days and so on;
        /// otherwise one cheque per condition prazo. Example: no parcels, "3" and 100 give three
        /// cheques of 33.33 due in 30, 60 and 90 days, totalling 99.99. Errors, including a
        /// non-numeric QuantidadeCheque, are shown and an empty list is returned.
        /// </summary>
        public ArrayList GerarCheque(int IdCondicaoPagamento, string QuantidadeCheque, string DataEmissao, decimal ValorCheque, int ContaBancaria, int Departamento) {
            ArrayList lista = new ArrayList();
            listaCheque.Clear();
            try {
                ConexaoSql rmConexao = new ConexaoSql();
                using (SqlConnection Conn = rmConexao.Open()) {
                    CondicaoPagamentoPrazoDAO rmDAO = new CondicaoPagamentoPrazoDAO(Conn);
                    // Parcel count of the payment condition; 0 selects the fixed 30-day steps
                    // below.
                    int QuatidadeParcelas = rmDAO.QuatidadeParcelas(IdCondicaoPagamento);
                    if (int.Parse(QuantidadeCheque) == 0) {
                        QuantidadeCheque = QuatidadeParcelas.ToString();
                    }
                    int Parcela = 1;
                    int Prazo = 30;
                    if (QuatidadeParcelas == 0) { //Entrada
                        while (Parcela <= int.Parse(QuantidadeCheque)) {
                            GeraCheque(Convert.ToDateTime(DataEmissao), ValorCheque, int.Parse(QuantidadeCheque), Prazo, Parcela, ContaBancaria, Departamento);
                            Parcela++;
                            Prazo += 30;
                        }
                    }
                    else {
                        int _Parcela = 1;
                        foreach (CondicaoPagamentoPrazo rmCondicaoPagamentoPrazo in rmDAO.LocalizaPrazo(IdCondicaoPagamento)) {
                            GeraCheque(Convert.ToDateTime(DataEmissao), ValorCheque, int.Parse(QuantidadeCheque), rmCondicaoPagamentoPrazo.prazo, _Parcela, ContaBancaria, Departamento);
                            _Parcela++;
                        }
                    }
                    rmConexao.Close();
                }
                // Returns the field itself, which the next call clears.
                lista = listaCheque;
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return lista;
        }

        /// <summary>
        /// Due dates count from UteisForms.DataServidor() plus Prazo days. Numero starts empty;
        /// BuscaFormaPagamento later refuses cheque rows whose number cell is empty.
        /// </summary>
        private void GeraCheque(DateTime DataEmissao, decimal TotalNota, int QuantidadeParcelas, int Prazo, int Parcela, int ContaBancaria, int Departamento) {
            ChequeProprio rmCheque = new ChequeProprio();
            rmCheque.Numero = "";
            rmCheque.Valor = Decimal.Round((TotalNota / QuantidadeParcelas), 2);
            rmCheque.Vencimento = UteisForms.DataServidor().AddDays(Prazo);
            rmCheque.ContaBancaria = ContaBancaria;
            rmCheque.Departamento = Departamento;
            listaCheque.Add(rmCheque);
        }

        /// <summary>
        /// Person record for the emitter id, read on its own connection.
        /// </summary>
        public Pessoa LocalizarRegistroEmitente(int Id) {
            Pessoa rmPessoa = null;
            try {
                ConexaoSql rmConexao = new ConexaoSql();
                using (SqlConnection Conn = rmConexao.Open()) {
                    PessoaDAO rmCodigoDAO = new PessoaDAO(Conn);
                    rmPessoa = rmCodigoDAO.LocalizarRegistro(Id);
                }
                rmConexao.Close();
            }
            catch (Exception ex) {
                throw ex;
            }
            return rmPessoa;
        }

        /// <summary>
        /// Same parcel rules as GerarCheque, but due dates count from DataEmissao and each parcel
        /// becomes a ContaPagarReceberFaturas receivable; errors are rethrown instead of shown. The
        /// list returned is the listaFatura field.
        /// </summary>
        public ArrayList GerarFatura(int IdCondicaoPagamento, string QuantidadeParcelas, string DataEmissao, decimal ValorFatura, FormaPagamento rmCondicaoPagamento, string Pessoa, string IdNfSaida, string NumeroNota) {
            ArrayList lista = new ArrayList();
            try {
                ConexaoSql rmConexao = new ConexaoSql();
                using (SqlConnection Conn = rmConexao.Open()) {
                    CondicaoPagamentoPrazoDAO rmDAO = new CondicaoPagamentoPrazoDAO(Conn);
                    int QuatidadeParcelas = rmDAO.QuatidadeParcelas(IdCondicaoPagamento);
                    if (int.Parse(QuantidadeParcelas) == 0) {
                        QuantidadeParcelas = QuatidadeParcelas.ToString();
                    }
                    int Parcela = 1;
                    int Prazo = 30;
                    if (QuatidadeParcelas == 0) { //Entrada
                        while (Parcela <= int.Parse(QuantidadeParcelas)) {
                            GeraContasPagar(Convert.ToDateTime(DataEmissao), ValorFatura, int.Parse(QuantidadeParcelas), Prazo, Parcela, rmCondicaoPagamento, Pessoa, IdNfSaida, NumeroNota);
                            Parcela++;
                            Prazo += 30;
                        }
                    }
                    else {
                        int _Parcela = 1;
                        foreach (CondicaoPagamentoPrazo rmCondicaoPagamentoPrazo in rmDAO.LocalizaPrazo(IdCondicaoPagamento)) {
                            GeraContasPagar(Convert.ToDateTime(DataEmissao), ValorFatura, int.Parse(QuantidadeParcelas), rmCondicaoPagamentoPrazo.prazo, _Parcela, rmCondicaoPagamento, Pessoa, IdNfSaida, NumeroNota);
                            _Parcela++;
                        }
                    }
                    rmConexao.Close();
                }
                lista = listaFatura;
            }
            catch (Exception ex) {
                throw ex;
            }
            return lista;
        }

        /// <summary>
        /// Builds one receivable parcel (Tipo "CR") from the payment form's sale plan, revenue
        /// centre, department and document type. NumeroDocumento is note and parcel joined by a
        /// slash, e.g. "123/2". ValorDocumento is the total divided by the parcel count to 2
        /// places, and Valor that amount rounded to a whole number: 100 over 3 gives 33.33 and 33.
        /// </summary>
        private void GeraContasPagar(DateTime DataEmissao, decimal TotalNota, int QuantidadeParcelas, int Prazo, int Parcela, FormaPagamento rmCondicaoPagamento, string Pessoa, string IdNfSaida, string NumeroNota) {
            ContaPagarReceberFaturas rmConta = new ContaPagarReceberFaturas();
            rmConta.Tipo = "CR";
            rmConta.IdPessoa = int.Parse(Pessoa);
            rmConta.IdplanoConta = rmCondicaoPagamento.plano_conta_venda_id;
            rmConta.IdCentroReceita = rmCondicaoPagamento.centro_receita_venda_id;
            rmConta.IdDepartamento = rmCondicaoPagamento.departamento_venda_id;
            rmConta.IdTipoDocumento = rmCondicaoPagamento.tipo_documento_id_venda_id;
            rmConta.IdNfEntrada = 0;
            rmConta.IdNfSaida = int.Parse(IdNfSaida);
            rmConta.DataLancamento = DataEmissao;
            rmConta.DataEmissao = DataEmissao;
            rmConta.DataVencimento = DataEmissao.AddDays(Prazo);
            rmConta.NumeroDocumento = NumeroNota + "/" + Parcela.ToString();
            rmConta.ValorNota = Decimal.Round(TotalNota, 2);
            rmConta.ValorDocumento = Decimal.Round((TotalNota / QuantidadeParcelas), 2);
            rmConta.Valor = Decimal.Round(rmConta.ValorDocumento);
            listaFatura.Add(rmConta);
        }

        /// <summary>
        /// Payment form by id, read on its own connection without a transaction.
        /// </summary>
        public FormaPagamento SetValores(int IdFormaPagamento) {
            FormaPagamento mFormaPagamento = new FormaPagamento();
            try {
                ConexaoSql rmConexao = new ConexaoSql();
                using (SqlConnection Conn = rmConexao.Open()) {
                    FormaPagamentoDAO rmPaisDAO = new FormaPagamentoDAO(Conn);
                    mFormaPagamento = rmPaisDAO.LocalizarRegistro(IdFormaPagamento, null);
                }
                rmConexao.Close();
            }
            catch (Exception ex) {
                throw ex;
            }
            return mFormaPagamento;
        }

        /// <summary>
        /// Writes the financial records for one payment row by the form's destino: "1" writes card
        /// sales (Cartao "S") or a cash movement (Cartao "N"); "2" faturas, "4" third-party
        /// cheques, "3" own cheques and "6" a vale-crédito row, these four only while BoletoFechado
        /// is true. An unknown form or destino writes nothing and returns true; validation failures
        /// show a message and return false.
        /// </summary>
        private bool BuscaFormaPagamento(int IdFormaPagamento, decimal Valor, string DataEmissao, string NumeroNota, string Pessoa, string IdNfSaida, DataGridView gridFatura, DataGridView gridCheque,
                                        string CodEmitente, string Emitente, string ContaEmitente, int IdBanco, string Agencia, int IdDepartamento, int IdContaBancaria, decimal ValorCheque,
                                        decimal ValorTotalCheque, DataGridView gridVendaCartao, string Cartao , int IdPessoa , int idNaturezaOperacao) {
            try {
                // Stored in the shared field because the cash and cheque writers read it instead
                // of taking it as an argument.
                rmFormaPagamento = rmFormaPagamentoDAO.LocalizarRegistro(IdFormaPagamento, tran);
                if (rmFormaPagamento != null) {
                    //Pagamento Dinheiro
                    if (rmFormaPagamento.destino == "1") {
                        if (Cartao == "S") {
                            // A null DataSource means no card grid, or one already written by an
                            // earlier row, so nothing is inserted.
                            if (gridVendaCartao.DataSource != null) { // Se tiver cartões lança o mesmo
                                gravaVendaCartao(gridVendaCartao, IdFormaPagamento, Convert.ToInt32(IdNfSaida), Convert.ToDateTime(DataEmissao));
                            }
                        }
                        else if (Cartao == "N") {
                            // Lanca a conta em dinheiro
                            GeraContaMovimentacao(Convert.ToDateTime(DataEmissao), Valor, IdFormaPagamento, NumeroNota, Pessoa, IdNfSaida , idNaturezaOperacao);
                        }
                    }

                    if (BoletoFechado) {
                        //Pagamento Fatura
                        if (rmFormaPagamento.destino == "2") {
                            if (gridFatura.RowCount == 0) {
                                MessageBox.Show("Necessário ter fatura para pagamento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            GravaFatura(gridFatura, NumeroNota, Pessoa, idNaturezaOperacao);
                        }

                        //Principal 
                        if (rmFormaPagamento.destino == "4") {
                            if (gridCheque.RowCount == 0) {
                                MessageBox.Show("Necessário ter cheques para recebimento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            // Either the emitter code or the name suffices here; IdBanco,
                            // IdDepartamento and IdContaBancaria use -1 for nothing selected.
                            if (CodEmitente == "" && Emitente == "") {
                                MessageBox.Show("Emitente é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            if (ContaEmitente == "") {
                                MessageBox.Show("Conta do Emitente é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            if (IdBanco == -1) {
                                MessageBox.Show("Banco do Emitente é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            if (Agencia == "") {
                                MessageBox.Show("Agência do Emitente é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            if (IdDepartamento == -1) {
                                MessageBox.Show("Departamento é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            if (IdContaBancaria == -1) {
                                MessageBox.Show("Conta Bancária é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            // Cheque grid cells 0, 1 and 2 (number, value, due date) must not be
                            // empty in any row.
                            for (int i = 0; i <= gridCheque.Rows.Count - 1; i++) { //DataGrid                               
                                if (gridCheque.Rows[i].Cells[0].Value.ToString() == "") {
                                    MessageBox.Show("Necessário preencher o número do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                                if (gridCheque.Rows[i].Cells[1].Value.ToString() == "") {
                                    MessageBox.Show("Necessário preencher o valor do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                                if (gridCheque.Rows[i].Cells[2].Value.ToString() == "") {
                                    MessageBox.Show("Necessário preencher o vencimento do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                            // The comparison is exact: 99.99 against 100 fails, which is what
                            // three cheques generated from 100 by GerarCheque add up to.
                            if (ValorCheque != ValorTotalCheque) {
                                MessageBox.Show("Valor dos cheques gerados não confere.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            // TipoCheque 0 selects the received-cheque generator.
                            GravaCheque(IdFormaPagamento, gridCheque, IdPessoa, IdDepartamento, IdNfSaida, DataEmissao, ValorCheque, IdContaBancaria, Agencia, IdBanco, CodEmitente, NumeroNota, Pessoa, ContaEmitente, 0);
                        }

                        //Principal Proprio
                        if (rmFormaPagamento.destino == "3") {
                            // Own cheques skip the emitter, account, bank and agency checks; only
                            // department and bank account are required besides the grid.
                            if (gridCheque.RowCount == 0) {
                                MessageBox.Show("Necessário ter cheques para recebimento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            if (IdDepartamento == -1) {
                                MessageBox.Show("Departamento é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            if (IdContaBancaria == -1) {
                                MessageBox.Show("Conta Bancária é campo obrigatório.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            for (int i = 0; i <= gridCheque.Rows.Count - 1; i++) { //DataGrid                               
                                if (gridCheque.Rows[i].Cells[0].Value.ToString() == "") {
                                    MessageBox.Show("Necessário preencher o número do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                                if (gridCheque.Rows[i].Cells[1].Value.ToString() == "") {
                                    MessageBox.Show("Necessário preencher o valor do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                                if (gridCheque.Rows[i].Cells[2].Value.ToString() == "") {
                                    MessageBox.Show("Necessário preencher o vencimento do cheque.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                            if (ValorCheque != ValorTotalCheque) {
                                MessageBox.Show("Valor dos cheques gerados não confere.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            // TipoCheque 1 selects the own-cheque generator.
                            GravaCheque(IdFormaPagamento, gridCheque, IdPessoa, IdDepartamento, IdNfSaida, DataEmissao, ValorCheque, IdContaBancaria, Agencia, IdBanco, CodEmitente, NumeroNota, Pessoa, ContaEmitente, 1);
                        }


                        // Vale Credito p/ Cliente
                        if (rmFormaPagamento.destino == "6") {
                            // A vale-crédito payment needs a person; IdPessoa 0 rejects the
                            // payment row.
                            if (IdPessoa != 0) {
                                geraValeCredito(Valor, IdPessoa, Convert.ToInt32(IdNfSaida));
                            }
                            else {
                                MessageBox.Show("Necessário existir um cliente p/ venda (Vale Crédito) !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }

                    }
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Records a vale-crédito movement of the negated value (a payment of 50 is stored as -50)
        /// for the person and note, marked unsynchronised and tagged with
        /// ConfigFrenteCaixa.IdTerminal. The finally block sets ConexaoSql.SetarConexao to "2" when
        /// ConfigFrenteCaixa.Tipo_ConexaoBanco is 2, whether or not the insert succeeded.
        /// </summary>
        private void geraValeCredito(decimal Valor, int PessoaId, int nf_saida_id) {
            Pessoa_ValeCredito rmPessoa_ValeCredito = new Pessoa_ValeCredito();
            rmPessoa_ValeCredito.nf_saida_id = nf_saida_id;
            rmPessoa_ValeCredito.pessoa_id = PessoaId;
            rmPessoa_ValeCredito.valor = Valor * -1;
            rmPessoa_ValeCredito.terminal_id = ConfigFrenteCaixa.IdTerminal;
            rmPessoa_ValeCredito.sincronizado = "N";
            rmPessoa_ValeCredito.observacao = "Ref. a Nf de Venda - Id: " + nf_saida_id.ToString();
            rmPessoa_ValeCredito.data_movimento = UteisForms.DataServidor();
            try {
                rmPessoa_ValeCreditoDAO.InserirRegistro(rmPessoa_ValeCredito, tran);
            }
            catch (Exception) {
                throw;
            }
            finally {
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2) {
                    ConexaoSql.SetarConexao = "2";
                }
            }
        }

        /// <summary>
        /// Card brand by id; on error the message is logged and shown, and the empty BandeiraCartao
        /// created at the start is returned.
        /// </summary>
        private BandeiraCartao DadosBandeira(int IdBandeira) {
            BandeiraCartao rmItem = new BandeiraCartao();
            try {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection Conn = conexao.Open()) {
                    BandeiraCartaoDAO rmPessoaDAO = new BandeiraCartaoDAO(Conn);
                    rmItem = rmPessoaDAO.LocalizarRegistro(IdBandeira);
                }
                conexao.Close();
            }
            catch (Exception ex) {
                UteisForms.ArquivoLogErros("FrmFechamentoCupom", "retornaIdBandeira   ", ex.Message);
                MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return rmItem;
        }

        /// <summary>
        /// Inserts one VendaCartao per card grid row under tran: cells 0 brand, 2 parcel value, 3
        /// sale value, 4 Nsu, 5 payment form. The due date is DataEmissao plus the brand's
        /// prazo_recebimento, or one day when the brand comes back null; a prazo of 30 puts it 30
        /// days after emission. Errors are logged and rethrown.
        /// </summary>
        private void gravaVendaCartao(DataGridView gridVendaCartao, int IdFormaPagamento, int IdNfSaida, DateTime DataEmissao) {
            try {
                for (int i = 0; i <= gridVendaCartao.Rows.Count - 1; i++) {
                    int IdBandeiraCartao = Convert.ToInt32(gridVendaCartao.Rows[i].Cells[0].Value.ToString());
                    DateTime DataVencimento = Convert.ToDateTime(gridVendaCartao.Rows[i].Cells[1].Value.ToString());
                    decimal ValorParcela = Convert.ToDecimal(gridVendaCartao.Rows[i].Cells[2].Value.ToString());
                    decimal ValorVenda = Convert.ToDecimal(gridVendaCartao.Rows[i].Cells[3].Value.ToString());
                    string Nsu = gridVendaCartao.Rows[i].Cells[4].Value.ToString();
                    int IdFormaPagamentoGrid = Convert.ToInt32(gridVendaCartao.Rows[i].Cells[5].Value.ToString());

                    VendaCartao rmVendaCartao = new VendaCartao();
                    BandeiraCartao rmBandeiraCartao = new BandeiraCartao();
                    rmBandeiraCartao = DadosBandeira(IdBandeiraCartao);
                    if (rmBandeiraCartao == null) {
                        rmBandeiraCartao = new BandeiraCartao();
                        rmBandeiraCartao.prazo_recebimento = 1;
                    }
                    rmVendaCartao = new VendaCartao();
                    rmVendaCartao.IdBandeiraCartao = IdBandeiraCartao;
                    rmVendaCartao.Nsu = Nsu;
                    rmVendaCartao.IdNfSaida = IdNfSaida;
                    rmVendaCartao.DataVencimento = DataEmissao.AddDays(rmBandeiraCartao.prazo_recebimento);
                    rmVendaCartao.ValorParcela = ValorParcela;
                    rmVendaCartao.ValorVenda = ValorVenda;
                    // The payment form stored comes from the row's cell 5, not from the
                    // IdFormaPagamento argument.
                    rmVendaCartao.IdFormaPagamento = IdFormaPagamentoGrid;
                    rmVendaCartao.BandeiraTef = "";
                    rmVendaCartao.empresa_id = UteisEmpresa.IdEmpresa;
                    rmVendaCartaoDAO.InserirRegistro(rmVendaCartao, tran);
                }
            }
            catch (Exception ex) {
                UteisForms.ArquivoLogErros("FrmFechamentoCupom", "gravaVendaCartao ", ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Writes one financial record per cheque row: cell 0 becomes the document number, cell 1
        /// the value, cell 2 the due date; TipoCheque 0 writes a received cheque, any other value
        /// an own cheque.
        /// </summary>
        private void GravaCheque(int IdFormaPagamento, DataGridView gridCheque, int IdPessoa, int Departamento, string IdNfSaida, string DataEmissao, decimal ValorCheque, int IdContaBancaria, string Agencia, int IdBanco,
                   string IdCodEmitente, string NumeroNota, string Pessoa, string ContaEmitente, int TipoCheque) {

            for (int i = 0; i <= gridCheque.Rows.Count - 1; i++) { //DataGrid
                string caminhoimg = gridCheque.Rows[i].Cells[0].Value.ToString();
                decimal Valor = Convert.ToDecimal(gridCheque.Rows[i].Cells[1].Value.ToString());
                DateTime Vencimento = Convert.ToDateTime(gridCheque.Rows[i].Cells[2].Value.ToString());
                if (TipoCheque == 0) {
                    GerarContasPagarCheque(caminhoimg, Valor, Vencimento, IdFormaPagamento, IdPessoa, Departamento, IdNfSaida, DataEmissao, ValorCheque, IdContaBancaria, Agencia, IdBanco, IdCodEmitente, NumeroNota, Pessoa, ContaEmitente);
                }
                else {
                    GerarContasPagarChequeProprio(caminhoimg, Valor, Vencimento, IdFormaPagamento, IdPessoa, Departamento, IdNfSaida, DataEmissao, ValorCheque, IdContaBancaria, Agencia, IdBanco, IdCodEmitente, NumeroNota, Pessoa, ContaEmitente);
                }
            }
        }

        /// <summary>
        /// Received cheque as a receivable (tipo "CHR", receber_pagar "R", document type 2) using
        /// the payment form's sale plan and revenue centre; valor_nota is the total of all cheques
        /// and valor the cheque's own value. IdCodEmitente must parse as an int. Any error,
        /// including the insert's, is shown and turned into false, so the loop in GravaCheque
        /// continues.
        /// </summary>
        private bool GerarContasPagarCheque(string NumeroDocumento, decimal Valor, DateTime Vencimento, int IdFormaPagamento, int IdPessoa, int Departamento, string IdNfSaida, string DataEmissao, decimal ValorCheque,
                                    int IdContaBancaria, string Agencia, int IdBanco, string IdCodEmitente, string NumeroNota, string Pessoa, string ContaEmitente) {
            bool Retorno = true;
            try {
                ContaPagarReceber rmContaPagarReceber = new ContaPagarReceber();
                rmContaPagarReceber.tipo = "CHR";
                rmContaPagarReceber.pessoa_id = IdPessoa;
                rmContaPagarReceber.plano_conta_id = rmFormaPagamento.plano_conta_venda_id;
                rmContaPagarReceber.centro_receita_id = rmFormaPagamento.centro_receita_venda_id;
                rmContaPagarReceber.departamento_id = Departamento;
                rmContaPagarReceber.tipo_documento_id = 2;
                rmContaPagarReceber.nf_entrada_id = 0;
                rmContaPagarReceber.nf_saida_id = Convert.ToInt32(IdNfSaida);

                rmContaPagarReceber.data_lancamento = Convert.ToDateTime(DataEmissao);
                rmContaPagarReceber.data_emissao = Convert.ToDateTime(DataEmissao);
                rmContaPagarReceber.data_vencimento = Vencimento;
                rmContaPagarReceber.data_pagamento = null;
                rmContaPagarReceber.data_devolucao = null;
                rmContaPagarReceber.numero_documento = NumeroDocumento;
                rmContaPagarReceber.valor_nota = ValorCheque;
                rmContaPagarReceber.valor_documento = Valor;
                rmContaPagarReceber.valor = Valor;
                rmContaPagarReceber.valor_desconto = 0;
                rmContaPagarReceber.valor_juros = 0;
                rmContaPagarReceber.valor_pago = 0;
                rmContaPagarReceber.valor_atualizado = Valor;
                rmContaPagarReceber.conta_bancaria_id = IdContaBancaria;
                rmContaPagarReceber.agencia = Agencia;
                rmContaPagarReceber.banco_id = IdBanco;
                rmContaPagarReceber.emitente_id = Convert.ToInt32(IdCodEmitente);
                rmContaPagarReceber.local_pagamento_id = 0; //Removido da interface
                rmContaPagarReceber.observacao = "Cheque Recebido de Nº: " + NumeroDocumento + " para a venda NF: " + NumeroNota + " - " + Pessoa;
                rmContaPagarReceber.conciliado = "N";
                rmContaPagarReceber.cheque_devolvido = "N";
                rmContaPagarReceber.alinea = "";
                rmContaPagarReceber.receber_pagar = "R";
                rmContaPagarReceber.pagamento_id = 0;
                rmContaPagarReceber.forma_pagamento_id = 0;
                rmContaPagarReceber.conta_emitente = ContaEmitente;
                rmContaPagarReceber.valor_atual = 0;
                rmContaPagarReceber.conta_pagar_receber_filha_id = 0;
                rmContaPagarReceber.forma_pagamento_id = IdFormaPagamento;
                rmContaPagarReceber.sincronizado = "N";
                rmContaPagarReceber.empresa_id = UteisEmpresa.IdEmpresa;
                try {
                    rmContaPagarReceberDAO.InserirRegistro(rmContaPagarReceber, null, tran);
                }
                catch (Exception) {
                    Retorno = false;
                    throw;
                }
            }
            catch (Exception ex) {
                MessageBox.Show(" Erro :: " + ex.Message);
                Retorno = false;
            }
            return Retorno;
        }

        /// <summary>
        /// Own cheque as a payable (tipo "CHE", receber_pagar "P") using the payment form's
        /// purchase plan and cost centre, with banco_id 0 and a single rateio of 100 percent to
        /// that cost centre. Errors are shown and returned as false, as for received cheques.
        /// </summary>
        private bool GerarContasPagarChequeProprio(string NumeroDocumento, decimal Valor, DateTime Vencimento, int IdFormaPagamento, int IdPessoa, int Departamento, string IdNfSaida, string DataEmissao, decimal ValorCheque,
                                    int IdContaBancaria, string Agencia, int IdBanco, string IdCodEmitente, string NumeroNota, string Pessoa, string ContaEmitente) {
            bool Retorno = true;
            try {
                ContaPagarReceber rmContaPagarReceber = new ContaPagarReceber();
                rmContaPagarReceber.tipo = "CHE";
                rmContaPagarReceber.pessoa_id = IdPessoa;
                rmContaPagarReceber.plano_conta_id = rmFormaPagamento.plano_conta_compra_id;
                rmContaPagarReceber.centro_receita_id = rmFormaPagamento.centro_custo_compra_id;
                rmContaPagarReceber.departamento_id = Departamento;
                rmContaPagarReceber.tipo_documento_id = 2;
                rmContaPagarReceber.nf_entrada_id = 0;
                rmContaPagarReceber.nf_saida_id = Convert.ToInt32(IdNfSaida);

                rmContaPagarReceber.data_lancamento = Convert.ToDateTime(DataEmissao);
                rmContaPagarReceber.data_emissao = Convert.ToDateTime(DataEmissao);
                rmContaPagarReceber.data_vencimento = Vencimento;
                rmContaPagarReceber.data_pagamento = null;
                rmContaPagarReceber.data_devolucao = null;
                rmContaPagarReceber.numero_documento = NumeroDocumento;
                rmContaPagarReceber.valor_nota = ValorCheque;
                rmContaPagarReceber.valor_documento = Valor;
                rmContaPagarReceber.valor = Valor;
                rmContaPagarReceber.valor_desconto = 0;
                rmContaPagarReceber.valor_juros = 0;
                rmContaPagarReceber.valor_pago = 0;
                rmContaPagarReceber.valor_atualizado = Valor;
                rmContaPagarReceber.conta_bancaria_id = IdContaBancaria;
                rmContaPagarReceber.agencia = Agencia;
                rmContaPagarReceber.banco_id = 0;
                rmContaPagarReceber.emitente_id = Convert.ToInt32(IdCodEmitente);
                rmContaPagarReceber.local_pagamento_id = 0; //Removido da interface
                rmContaPagarReceber.observacao = "Cheque Emitido de Nº: " + NumeroDocumento + " para a Compra NF: " + NumeroNota + " - " + Pessoa;
                rmContaPagarReceber.conciliado = "N";
                rmContaPagarReceber.cheque_devolvido = "N";
                rmContaPagarReceber.alinea = "";
                rmContaPagarReceber.receber_pagar = "P";
                rmContaPagarReceber.pagamento_id = 0;
                rmContaPagarReceber.forma_pagamento_id = 0;
                rmContaPagarReceber.conta_emitente = ContaEmitente;
                rmContaPagarReceber.valor_atual = 0;
                rmContaPagarReceber.conta_pagar_receber_filha_id = 0;
                rmContaPagarReceber.forma_pagamento_id = IdFormaPagamento;
                rmContaPagarReceber.sincronizado = "N";
                rmContaPagarReceber.empresa_id = UteisEmpresa.IdEmpresa;

                ContaPagarReceberRateio rateio = new ContaPagarReceberRateio();
                rateio.IdCentroCusto = rmFormaPagamento.centro_custo_compra_id;
                rateio.Percentual = 100;
                try {
                    rmContaPagarReceberDAO.InserirRegistro(rmContaPagarReceber, rateio, tran);
                }
                catch (Exception ex) {
                    Retorno = false;
                    throw ex;
                }
            }
            catch (Exception ex) {
                MessageBox.Show(" Erro :: " + ex.Message);
                Retorno = false;
            }
            return Retorno;
        }

        /// <summary>
        /// Inserts one financial record per fatura grid row. Cells 1 to 13 give person, plan,
        /// revenue centre, department, document type, entry and exit note ids, launch, emission and
        /// due dates, document number, note value and document value; cell 15 the bank account.
        /// Cell 13 serves as both valor_documento and valor, and the cost centre is 0.
        /// </summary>
        private void GravaFatura(DataGridView gridFatura, string NumeroNota, string Pessoa, int idNaturezaOperacao) {
            for (int i = 0; i <= gridFatura.Rows.Count - 1; i++) {
                string Tipo = gridFatura.Rows[i].Cells[0].Value.ToString();
                int IdPessoa = Convert.ToInt32(gridFatura.Rows[i].Cells[1].Value.ToString());
                int IdPlanoConta = Convert.ToInt32(gridFatura.Rows[i].Cells[2].Value.ToString());
                int IdCentroReceita = Convert.ToInt32(gridFatura.Rows[i].Cells[3].Value.ToString());
                int IdDepartamento = Convert.ToInt32(gridFatura.Rows[i].Cells[4].Value.ToString());
                int IdTipoDocumento = Convert.ToInt32(gridFatura.Rows[i].Cells[5].Value.ToString());
                int IdNfEntrada = Convert.ToInt32(gridFatura.Rows[i].Cells[6].Value.ToString());
                int IdNfSaida = Convert.ToInt32(gridFatura.Rows[i].Cells[7].Value.ToString());
                DateTime DataLancamento = Convert.ToDateTime(gridFatura.Rows[i].Cells[8].Value.ToString());
                DateTime DataEmissao = Convert.ToDateTime(gridFatura.Rows[i].Cells[9].Value.ToString());
                DateTime DataVencimento = Convert.ToDateTime(gridFatura.Rows[i].Cells[10].Value.ToString());
                string NumeroDocumento = gridFatura.Rows[i].Cells[11].Value.ToString();
                decimal ValorNota = Convert.ToDecimal(gridFatura.Rows[i].Cells[12].Value.ToString());
                decimal ValorDocumento = Convert.ToDecimal(gridFatura.Rows[i].Cells[13].Value.ToString());
                Convert.ToDecimal(gridFatura.Rows[i].Cells[14].Value.ToString());
                int IdContaBancaria = Convert.ToInt32(gridFatura.Rows[i].Cells[15].Value.ToString());
                int IdCentroCusto = 0;

                GeraFatura(Tipo, IdPessoa, IdPlanoConta, IdCentroReceita, IdDepartamento, IdTipoDocumento, IdNfEntrada, IdNfSaida,
                           DataLancamento, DataEmissao, DataVencimento, NumeroDocumento, ValorNota, ValorDocumento, ValorDocumento,
                           IdContaBancaria, IdCentroCusto, NumeroNota, Pessoa, idNaturezaOperacao);
            }
        }

        /// <summary>
        /// idNaturezaOperacao 2 makes the record a payable (tipo "CP", receber_pagar "P") with a
        /// purchase text; any other value makes it a receivable ("CR", "R") with a sale text.
        /// Payment, devolution and updated-value fields start empty or 0, and the insert runs under
        /// tran with no rateio.
        /// </summary>
        private void GeraFatura(string Tipo, int IdPessoa, int IdPlanoConta, int IdCentroReceita, int IdDepartamento, int IdTipoDocumento, int IdNfEntrada, int IdNfSaida,
                                DateTime DataLancamento, DateTime DataEmissao, DateTime DataVencimento, string NumeroDocumento, decimal ValorNota,
                                decimal ValorDocumento, decimal Valor, int IdContaBancaria, int IdCentroCusto, string NumeroNota, string Pessoa , int idNaturezaOperacao) {
            ContaPagarReceber rmConta = new ContaPagarReceber();
            rmConta.pessoa_id = IdPessoa;
            rmConta.plano_conta_id = IdPlanoConta;
            rmConta.centro_receita_id = IdCentroReceita;
            rmConta.departamento_id = IdDepartamento;
            rmConta.tipo_documento_id = IdTipoDocumento;
            rmConta.nf_entrada_id = IdNfEntrada;
            rmConta.nf_saida_id = IdNfSaida;
            rmConta.data_lancamento = DataLancamento;
            rmConta.data_emissao = DataEmissao;
            rmConta.data_vencimento = DataVencimento;
            rmConta.data_pagamento = null;
            rmConta.data_devolucao = null;
            rmConta.numero_documento = NumeroDocumento;
            rmConta.valor_nota = ValorNota;
            rmConta.valor_documento = ValorDocumento;
            rmConta.valor = Valor;
            rmConta.valor_desconto = 0;
            rmConta.valor_juros = 0;
            rmConta.valor_pago = 0;
            rmConta.valor_atualizado = 0;
            rmConta.conta_bancaria_id = IdContaBancaria;
            rmConta.agencia = "";
            rmConta.banco_id = 0;
            rmConta.emitente_id = 0;
            rmConta.local_pagamento_id = 0;               
            if (idNaturezaOperacao == 2) {
                rmConta.observacao = "Fatura gerada para a Compra NF: " + NumeroNota + " - " + Pessoa;
                rmConta.receber_pagar = "P";
                rmConta.tipo = "CP";
            }
            else {
                rmConta.observacao = "Fatura gerada para a venda NF: " + NumeroNota + " - " + Pessoa;
                rmConta.receber_pagar = "R";
                rmConta.tipo = "CR";
            }
            rmConta.conciliado = "N";
            rmConta.cheque_devolvido = "N";
            rmConta.alinea = "";
            rmConta.forma_pagamento_id = 0;
            rmConta.conta_pagar_receber_filha_id = 0;
            rmConta.conta_emitente = "";
            rmConta.sincronizado = "N";
            rmConta.empresa_id = UteisEmpresa.IdEmpresa;
            try {
                rmContaPagarReceberDAO.InserirRegistro(rmConta, null, tran);
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Writes one cash movement for a money payment using the payment form's sale plan, bank
        /// account and revenue centre: idNaturezaOperacao 2 puts Valor in debit with a purchase
        /// text, anything else in credit with a sale text. Nothing is written when rmFormaPagamento
        /// is null; historico_id is 2.
        /// </summary>
        private void GeraContaMovimentacao(DateTime Data, decimal Valor, int IdFormaPagamento, string NumeroNota, string Pessoa, string IdNfSaida , int idNaturezaOperacao) {
            try {
                if (rmFormaPagamento != null) {
                    ContaMovimentacao rmConta = new ContaMovimentacao();
                    rmConta.plano_conta_id = rmFormaPagamento.plano_conta_venda_id;
                    rmConta.conta_bancaria_id = rmFormaPagamento.conta_bancaria_venda_Id;
                    rmConta.pagamento_id = 0;
                    rmConta.centro_receita_id = rmFormaPagamento.centro_receita_venda_id;
                    rmConta.centro_custo_id = 0;
                    rmConta.data_lancamento = Data;
                    if (idNaturezaOperacao == 2) {
                        rmConta.valor_debito = Valor;
                        rmConta.valor_credito = 0;
                        rmConta.observacao = "Compra NF: " + NumeroNota + " - " + Pessoa;
                    }
                    else {
                        rmConta.valor_debito = 0;
                        rmConta.valor_credito = Valor;
                        rmConta.observacao = "Venda NF: " + NumeroNota + " - " + Pessoa;
                    }
                    rmConta.historico_id = 2;
                    rmConta.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    rmConta.conta_pagar_receber_id = 0;
                    rmConta.nf_entrada_id = 0;
                    rmConta.nf_saida_id = Convert.ToInt32(IdNfSaida);
                    rmConta.data_competencia = Data;
                    rmConta.conta_movimentacao_transferencia_id = 0;
                    rmConta.empresa_id = UteisEmpresa.IdEmpresa;
                    rmConta.forma_pagamento_id = IdFormaPagamento;
                    rmContaMovimentacaoDAO.InserirRegistro(rmConta, tran);
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Payment row with form, value, card flag and change, inserted under tran through
        /// rmNfSaidaPagamentoDAO.
        /// </summary>
        private void GravaPagamentos(int IdNfSaida, int IdFormaPagamento, decimal Valor, string Cartao, decimal Troco) {
            NfSaidaPagamento rmNfSaidaPagamento = new NfSaidaPagamento();
            rmNfSaidaPagamento.nf_saida_id = IdNfSaida;
            rmNfSaidaPagamento.forma_pagamento_id = IdFormaPagamento;
            rmNfSaidaPagamento.valor = Valor;
            rmNfSaidaPagamento.Cartao = Cartao;
            rmNfSaidaPagamento.Troco = Troco;
            rmNfSaidaPagamentoDAO.InserirRegistro(rmNfSaidaPagamento, tran);
        }

        /// <summary>
        /// True when any financial row of the note has a payment date: tipo "CR" passes the first
        /// test and "CHR" the second, so every tipo is checked. Example: a paid "CHR" cheque fails
        /// the first condition but meets the second, returning true. The id text is concatenated
        /// into the WHERE clause and read under tran.
        /// </summary>
        private bool VerificarRecebimento(string IdNfSaida) {
            bool Retorno = false;
            try {
                foreach (ContaPagarReceber rmFatura in rmContaPagarReceberDAO.TodosRegistros(" WHERE CP.nf_saida_id =" + IdNfSaida, tran)) {
                    if (rmFatura.tipo != "CHR") {
                        if (rmFatura.data_pagamento.HasValue) {
                            Retorno = true;
                        }
                    }
                    if (rmFatura.tipo != "CR") {
                        if (rmFatura.data_pagamento.HasValue) {
                            Retorno = true;
                        }
                    }
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return Retorno;
        }

        /// <summary>
        /// Reverses the stock of a cancelled source note's consolidated items: each moves with
        /// operation 12 and reversal 12, previous quantity 0 and its sale price as cost.
        /// AtualizaEstoque then turns 12 into 6 for CFOPs below 5000, and for a CFOP starting with
        /// 5 or 6 operation 12 counts as an entry.
        /// </summary>
        private void acertaEstoqueEstorno(int IDNFSAIDA) {
            try {
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    NfSaidaItensDAO rmNfSaidaItensDAO = new NfSaidaItensDAO(Conn);

                    foreach (NfSaidaItens item in rmNfSaidaItensDAO.TodosRegistros_estorno(IDNFSAIDA, null)) {
                        if (item.consolida_estoque == "S") {

                            int produto_id = item.produto_id;
                            int local_estoque_id = item.local_estoque_id;
                            decimal quantidade = item.quantidade;
                            decimal preco_custo = item.preco_venda;
                            decimal quantidade_anterior = 0;
                            string Cfop = item.cfop;
                            string Historico = "";
                            int nf_saida_itens_id = item.nf_saida_itens_id;

                            Historico = "Cancelamento NF : - IdNota: " + item.nf_saida_id.ToString();
                            // Ajusta o Estoque Na Exclusão
                            AtualizaEstoque(produto_id, local_estoque_id, quantidade, preco_custo, Historico, nf_saida_itens_id, quantidade_anterior, 12, 12, Cfop, IDNFSAIDA, Convert.ToDateTime(UteisForms.DataServidor()));
                        }
                    }
                }
            }
            catch (Exception er) {
                throw er;
            }
        }

        /// <summary>
        /// Same as acertaEstoqueEstorno but with operation and reversal 6 and an import-specific
        /// history text; for a CFOP starting with 1 or 2, operation 6 counts as an exit.
        /// </summary>
        private void acertaEstoqueEstornoNotaImportada(int IDNFSAIDA) {
            try {
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    NfSaidaItensDAO rmNfSaidaItensDAO = new NfSaidaItensDAO(Conn);
                    foreach (NfSaidaItens item in rmNfSaidaItensDAO.TodosRegistros_estorno(IDNFSAIDA, null)) {
                        if (item.consolida_estoque == "S") {
                            int produto_id = item.produto_id;
                            int local_estoque_id = item.local_estoque_id;
                            decimal quantidade = item.quantidade;
                            decimal preco_custo = item.preco_venda;
                            decimal quantidade_anterior = 0;
                            string Cfop = item.cfop;
                            string Historico = "";

                            int nf_saida_itens_id = item.nf_saida_itens_id;
                            Historico = "Estorno Importação NF : - IdNota: " + item.nf_saida_id.ToString();
                            // Ajusta o Estoque Na Exclusão
                            AtualizaEstoque(produto_id, local_estoque_id, quantidade, preco_custo, Historico, nf_saida_itens_id, quantidade_anterior, 6, 6, Cfop, IDNFSAIDA, Convert.ToDateTime(UteisForms.DataServidor()));
                        }
                    }
                }
            }
            catch (Exception er) {
                throw er;
            }
        }

        /// <summary>
        /// Delegates to NfSaidaPagamentoDAO.PagamentoNf with the note id and value, on its own
        /// connection.
        /// </summary>
        public bool PagamentoNf(int IdNfSaida, decimal ValorNota) {
            bool retorno = false;
            try {
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO = new NfSaidaPagamentoDAO(Conn);
                    retorno = rmNfSaidaPagamentoDAO.PagamentoNf(IdNfSaida, ValorNota);
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Cancels or deletes a note in one transaction. Permission depends on modulo: "RETAGUARDA"
        /// checks Permissoes "D", "PDV" checks the "Pré-Venda - Cancelar Venda" right for IdLogin,
        /// and any other value checks it for ConfigFrenteCaixa.IdLoginPreVendaTemp without a
        /// message. It then records SEFAZ status or cancellation XML, restores source notes,
        /// reverses financial, stock and side records, deletes the financial rows, optionally
        /// deletes the note, audits and commits.
        /// </summary>
        public bool cancelarNota(int idNota, int IdLogin, NfSaida model, string NomeForm, bool ExcluirNota, int StatusSEFAZ, string Notas , string modelo_importado, string Protocolo , string XMLCancelamento , string modulo) {
            bool retorno = false;
            try {

                if (modulo == "RETAGUARDA") {
                    if (!(UteisForms.Permissoes("D", NomeForm, IdLogin, "R"))) {
                        MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
                else if (modulo == "PDV") {
                    if (!(UteisForms.VerificarPermissao(IdLogin, "Pré-Venda - Cancelar Venda", "PDV"))) {
                        MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
                else {
                    if (!(UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLoginPreVendaTemp, "Pré-Venda - Cancelar Venda", "PDV"))) {
                        return false;
                    }
                }


                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open()) {
                    // Every DAO is bound to this conn before the transaction starts because the
                    // private helpers below read these fields and create none of their own.
                    rmCaixaMovimentoDAO = new CaixaMovimentoDAO(conn);
                    rmCaixaFormaPagamentosDAO = new CaixaFormaPagamentosDAO(conn);
                    this.rmVendaCartaoDAO = new VendaCartaoDAO(conn);
                    this.rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn);
                    this.rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn);
                    rmUteisEstoqueDAO = new UteisEstoque(conn);
                    rmUteisEstoque = new UteisEstoque(conn);
                    rmNfSaidaPagamentoDAO = new NfSaidaPagamentoDAO(conn);
                    rmDAOItems = new NfSaidaItensDAO(conn);
                    rmNfSaidaNotaGeradaDAO = new NfSaidaNotaGeradaDAO(conn);
                    rmAuditoriaDAO = new AuditoriaDAO(conn);
                    rmNfSaidaDAO = new NfSaidaDAO(conn);
                    rmFormaPagamentoDAO = new FormaPagamentoDAO(conn);
                    rmGradeMovimentoDAO = new GradeMovimentoDAO(conn);
                    rmSNGPC_MovimentoDAO = new SNGPC_MovimentoDAO(conn);
                    rmPessoa_ValeCreditoDAO = new Pessoa_ValeCreditoDAO(conn);
                    rmPessoaCartaoFidelidadeDAO = new PessoaCartaoFidelidadeDAO(conn);
                    rmControlePerdaDAO = new ControlePerdaDAO(conn);
                    rmNfSaidaItensProducaoDAO = new NfSaidaItensProducaoDAO(conn);
                    rmProdutoValidadeDAO = new ProdutoValidadeDAO(conn);
                    rmEntregaDAO = new EntregaDAO(conn);
                    
                    tran = conn.BeginTransaction();

                    if (!ExcluirNota) {
                        // The SEFAZ status is recorded only when the note is kept;
                        // AtualizaStatusSefaz shows errors instead of throwing.
                        AtualizaStatusSefaz(idNota, StatusSEFAZ);
                    }

                    if (XMLCancelamento != "") {
                        InsereXmlCancelado(idNota, XMLCancelamento);
                    }

                    if (Notas != "") {
                        // Source model "01" notes get their stock reversed with operation 6,
                        // status "F" with code 100, and their receivables reactivated with
                        // situation "A"; model "PD" unlinks each ControlePerda by passing a null
                        // note id.
                        if (modelo_importado == "01") {
                            EstornarNfSaidaImportada(Notas, modelo_importado);
                            RemoverRecuperarContaReceberNfSaida(Notas, modelo_importado, "A");
                        }
                        if (modelo_importado == "PD") {
                            foreach (string item in Notas.Split(',')) {
                                if (UteisForms.IsInteiro(UteisForms.SoNumeros(item))) {
                                    int Id = Convert.ToInt32(UteisForms.SoNumeros(item));                                   
                                    BaixarControlePerdas(null, Id);
                                }
                            }
                        }
                    }

                    // altera o estoque e cria nova movimentação de estoque
                    if (!estornaLancamentos(idNota, IdLogin, model)) {
                        // estornaLancamentos returns false for note id 0 or on any error it caught
                        // and showed; this rollback also undoes the SEFAZ, XML and source-note
                        // changes made above.
                        tran.Rollback();
                        return false;
                    }
                    // Read on a separate connection after the reversals and passed to
                    // ExcluiPagamentos.
                    BoletoFechado = VerificaBoletoFechado(model.nf_saida_id);
                    // Excluir Financeiro
                    rmContaPagarReceberDAO.ExcluiPagamentos(tran, "S", model.nf_saida_id, BoletoFechado);
                    // Deleting removes the note, its supplier-return record and its delivery data;
                    // a kept model "55" note loses only the return record and the delivery data.
                    if (ExcluirNota) {
                        // Excluir na NfSaida
                        rmNfSaidaDAO.ExcluirRegistro(model, tran);
                        //Excluir DEVOLUÇÃO p/ FORNECEDOR
                        rmNfSaidaDAO.ExcluirRegistroDevolucao(model.nf_saida_id, tran);   
                        //Exclui os dados de entrega
                        rmEntregaDAO.ExcluirRegistroEntrega(model.nf_saida_id, tran);
                    }
                    else if (model.modelo == "55") {
                        //Excluir DEVOLUÇÃO p/ FORNECEDOR
                        rmNfSaidaDAO.ExcluirRegistroDevolucao(model.nf_saida_id, tran);
                        //Exclui os dados de entrega
                        rmEntregaDAO.ExcluirRegistroEntrega(model.nf_saida_id, tran);
                    }
                    // Auditoria

                    string Descricao = "";

                    // The audit text follows the calling form: pre-sale cancellation, return
                    // deletion, or for other forms note cancellation when XML was given and record
                    // deletion otherwise; those other forms are audited under
                    // ConfigRetaguarda.IdUsuario instead of IdLogin.
                    if (NomeForm == "FrmPreVendaDetalhe") {
                        Descricao = "Cancelamento Pré-Venda/Nota : " + "IdNota: " + model.nf_saida_id.ToString() + " Nº Nota: " + model.numero_nota.ToString() + '-' + model.serie.ToString() + " - " + model.nome_pessoa.ToString();
                    }
                    else if (NomeForm == "FrmDevolucaoDetalhe") {
                        Descricao = "Exclusão Devolução : " + "IdNota: " + model.nf_saida_id.ToString() + " Nº Nota: " + model.numero_nota.ToString() + '-' + model.serie.ToString() + " - " + model.nome_pessoa.ToString();
                    }
                    else {
                        IdLogin = ConfigRetaguarda.IdUsuario;
                        if (XMLCancelamento != "") {
                            Descricao = "Cancelamento de Nota : " + "IdNota: " + model.nf_saida_id.ToString() + " Nº Nota: " + model.numero_nota.ToString() + '-' + model.serie.ToString() + " - " + model.nome_pessoa.ToString();
                        }
                        else {
                            Descricao = "Excluir o registro : " + "IdNota: " + model.nf_saida_id.ToString() + " Nº Nota: " + model.numero_nota.ToString() + '-' + model.serie.ToString() + " - " + model.nome_pessoa.ToString();
                        }
                    }

                    AuditoriaDAO.InsereRegistro(IdLogin, UteisForms.DataServidor(), "Nota Fiscal de Saída", Descricao, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    VerificaBoletoFechado(model.nf_saida_id);
                    tran.Commit();
                    retorno = true;
                }
            }
            catch (Exception ex) {
                retorno = false;
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Validity rows keyed by the note id and "S", deleted under tran; returns true or
        /// rethrows.
        /// </summary>
        private bool ExcluirProdutoValidade(int idNota) {
            bool validado = true;
            try {

                rmProdutoValidadeDAO.ExcluirRegistro(idNota, "S", tran);
            }
            catch (Exception ex) {
                validado = false;
                throw ex;
            }
            return validado;
        }

        /// <summary>
        /// For source model "01" notes: reverses each one's consolidated stock with operation 6 and
        /// sets its status to "F" with code 100 under tran.
        /// </summary>
        private bool EstornarNfSaidaImportada(string Notas, string Modelo) {
            bool validado = true;
            try {
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    PreVendaItemDAO rmPreVendaItemDAO = new PreVendaItemDAO(Conn);
                    foreach (PreVenda rmPreVenda in rmPreVendaItemDAO.RetonarNfSaidaId(Notas)) {
                        if (rmPreVenda.nf_saida_id > 0) {
                            acertaEstoqueEstornoNotaImportada(rmPreVenda.nf_saida_id);
                            rmNfSaidaDAO.AtualizaStatusNf(rmPreVenda.nf_saida_id, "F", 100, tran);
                        }
                    }
                }
            }
            catch (Exception ex) {
                validado = false;
                throw ex;
            }
            return validado;
        }

        /// <summary>
        /// Stores the given XML as the note's cancellation XML under tran.
        /// </summary>
        private void InsereXmlCancelado(int _idnota, string XMLAutorizado) {
            try {
                rmNfSaidaDAO.AtualizarXmlCancelado(_idnota, XMLAutorizado, tran);
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Status update under tran; an error is only shown, so cancelarNota continues with the
        /// next step.
        /// </summary>
        private void AtualizaStatusSefaz(int IdNotaFiscal, int StatusSefaz) {
            try {
                rmNfSaidaDAO.AtualizaStatusSefaz(IdNotaFiscal, StatusSefaz, tran);
            }
            catch (Exception ex) {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Deletes the note's Pessoa_ValeCredito rows under tran; returns true or rethrows.
        /// </summary>
        private bool ExcluirValeCredito(int idNota) {
            bool validado = true;
            try {
                rmPessoa_ValeCreditoDAO.ExcluirRegistro_nf_saida(idNota, tran);
            }
            catch (Exception ex) {
                validado = false;
                throw ex;
            }
            return validado;
        }

        /// <summary>
        /// Deletes every SNGPC movement row of the note under tran; returns true or rethrows.
        /// </summary>
        private bool ExcluirSNGPCMovimento(int idNota) {
            bool validado = true;
            try {

                rmSNGPC_MovimentoDAO.ExcluirRegistroTudoNF(idNota, tran);
            }
            catch (Exception ex) {
                validado = false;
                throw ex;
            }
            return validado;
        }

        /// <summary>
        /// Reverses what a finalized note produced, in order: caixa payment forms, caixa movement,
        /// card sales, cash movements, receivables, SNGPC movements, vale-crédito rows,
        /// PessoaCartaoFidelidade rows, validity rows, then each item with its stock. An exception
        /// from these steps is shown and returns false; otherwise the result is that of
        /// ExclusaoItens.
        /// </summary>
        private bool estornaLancamentos(int IDNOTA, int idOperador, NfSaida rmNfSaida) {
            if (IDNOTA == 0) {
                return false;
            }
            bool Retorno = true;
            try {
                Retorno = true;
                //apaga caixa
                apagaCaixaFormaPagamentos(IDNOTA);
                ExcluirCaixaMovimento(IDNOTA);
                //apaga cartao
                apagaVendaCartao(IDNOTA);
                //apaga contamovimentacao
                apagaContaMovimentacao(IDNOTA);
                //apaga contas receber
                apagaContasReceber(IDNOTA);
                //Exclui o SNGPC movimento
                ExcluirSNGPCMovimento(IDNOTA);
                //Exclui o vale crédito
                ExcluirValeCredito(IDNOTA);
                //Exclui o ExcluirCartaoFidelidade movimento                
                ExcluirCartaoFidelidade(IDNOTA);
                // Exclui produto validade
                ExcluirProdutoValidade(IDNOTA);
                // apaga nota e gera estorno movimentaçao
                Retorno = ExclusaoItens(12, IDNOTA, rmNfSaida.observacao , rmNfSaida);
                
            }
            catch (Exception ex) {
                Retorno = false;
                MessageBox.Show(" Erro :: " + ex.Message);
            }
            return Retorno;
        }

        /// <summary>
        /// For each item, read on a separate connection: deletes its production rows with their
        /// insumo stock, lets ExcluirItemNota reverse its stock with the given Operacao (12 from
        /// estornaLancamentos), delete it and recompute the header, then removes grade rows. A null
        /// Observacao becomes empty. Any exception makes it return false without rethrowing.
        /// </summary>
        private bool ExclusaoItens( int Operacao, int IdNFSaida, string Observacao , NfSaida rmNfSaida) {
            try {
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    NfSaidaItensDAO rmNfSaidaItensDAO = new NfSaidaItensDAO(Conn);

                     foreach (NfSaidaItens rmNfSaidaItens in rmNfSaidaItensDAO.TodosRegistros(IdNFSaida, null)) {
                        string Historico = "";
                        Historico = "Exclusão de Nota id: " + IdNFSaida.ToString() + "   Produto id: " + rmNfSaidaItens.produto_id.ToString();
                        if (Observacao == null) {
                            Observacao = "";
                        }                        
                        ExcluirNfSaidaItensProducao(IdNFSaida, rmNfSaidaItens.nf_saida_itens_id);
                        ExcluirItemNota(rmNfSaidaItens.consolida_estoque, rmNfSaidaItens.produto_id, rmNfSaidaItens.local_estoque_id, rmNfSaidaItens.quantidade, rmNfSaidaItens.preco_venda, Historico,
                            rmNfSaidaItens.nf_saida_itens_id, 0, Operacao, 0, rmNfSaidaItens.cfop, Observacao , rmNfSaida);
                        ExcluirProdutoGrade(IdNFSaida, rmNfSaidaItens.nf_saida_itens_id);
                     }
                }
            }
            catch (Exception) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets the note's receivables to the given situation under tran through
        /// rmContaPagarReceberDAO.
        /// </summary>
        private void CancelarAtivarContasReceber(int IdNFSaida, string Situacao) {
            try {
                rmContaPagarReceberDAO.CancelarAtivarConta(IdNFSaida, Situacao, tran);
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Links a ControlePerda row to the note under tran; a null IdNFSaida, as cancelarNota
        /// passes, clears the link.
        /// </summary>
        private void BaixarControlePerdas(int? IdNFSaida, int idControlePerda) {
            try {
                rmControlePerdaDAO.AtualizaNfSaidaId(IdNFSaida, idControlePerda, tran);
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        //apaga o contas a receber
        private void apagaContasReceber(int IdNFSaida) {
            // Runs under tran through rmContaPagarReceberDAO, which cancelarNota binds to its own
            // connection.
            try {
                rmContaPagarReceberDAO.EstornaLancamento(IdNFSaida, tran);
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        //apaga contamovimentacao
        private void apagaContaMovimentacao(int IdNFSaida) {
            // Runs under tran through rmContaMovimentacaoDAO, bound by cancelarNota.
            try {
                rmContaMovimentacaoDAO.EstornaLancamento(IdNFSaida, tran);
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        //apaga os cartoes
        private void apagaVendaCartao(int IdNFSaida) {
            // Runs under tran through rmVendaCartaoDAO, bound by cancelarNota.
            try {
                rmVendaCartaoDAO.EstornaLancamento(IdNFSaida, tran);
            }
            catch (Exception ex) {
                throw ex;
            }
        }
        //apaga caixaFormaPagamentos
        private void apagaCaixaFormaPagamentos(int IdNFSaida) {
            // Runs under tran through rmCaixaFormaPagamentosDAO, bound by cancelarNota.
            try {
                rmCaixaFormaPagamentosDAO.EstornaLancamento(IdNFSaida, tran);
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Loads the note into rmNotaFiscal through the object-array LocalizarRegistro overload,
        /// with a null second key.
        /// </summary>
        private void carregaNotaFiscal(int IdNFSaida) {
            try {

                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    NfSaidaDAO rmNfSaidaDAO = new NfSaidaDAO(Conn);
                    rmNotaFiscal = new NfSaida();
                    rmNotaFiscal = rmNfSaidaDAO.LocalizarRegistro(new object[] { IdNFSaida, null });
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// No try here: a failure goes straight to the catch in estornaLancamentos.
        /// </summary>
        private void ExcluirCaixaMovimento(int idNota) {
            rmCaixaMovimentoDAO.ExcluirRegistroPorNota(idNota, tran);
        }

        /// <summary>
        /// Item deletion for a note already inside tran: resets the gerou-nota flag of the link's
        /// origin item and removes the link, reverses stock when ConsolidaEstoque is "S", deletes
        /// the item and recomputes the header. It opens no connection and leaves production, grade
        /// and validity rows to ExclusaoItens and estornaLancamentos around it.
        /// </summary>
        public void ExcluirItemNota(string ConsolidaEstoque, int IdProduto, int IdLocalEstoque, decimal Quantidade, decimal PrecoVenda, string Historico, int IdNfItens, decimal QuantidadeAnterior, int Operacao, int IdOperacaoEstorno,
                                    string Cfop, string Observacao , NfSaida rmNfSaida) {
            try {
                NfSaidaNotaGerada rmNfSaidaNotaGerada = new NfSaidaNotaGerada();
                rmNfSaidaNotaGerada = rmNfSaidaNotaGeradaDAO.LocalizarRegistroOrigem(IdNfItens, tran);
                if (rmNfSaidaNotaGerada != null) {
                    rmDAOItems.AtualizaGeraNota(rmNfSaidaNotaGerada.nf_saida_itens_id_origem, "N", tran);
                }
                // Link rows of this item are removed whether or not a link was found above.
                rmNfSaidaNotaGeradaDAO.ExcluirRegistro(rmNfSaida.nf_saida_id, IdNfItens, tran);
                if (ConsolidaEstoque == "S") {
                    AtualizaEstoque(IdProduto, IdLocalEstoque, Quantidade, PrecoVenda, Historico, IdNfItens, QuantidadeAnterior, Operacao, 0, Cfop, rmNfSaida.nf_saida_id, UteisForms.DataServidor());
                }
                if (rmDAOItems.ExcluirRegistroItem(IdNfItens, tran)) {
                    AtualizaCabecalho(rmNfSaida.nf_saida_id, Observacao);                    
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the note's PessoaCartaoFidelidade rows under tran; returns true or rethrows.
        /// </summary>
        private bool ExcluirCartaoFidelidade(int idNota) {
            bool validado = true;
            try {
                rmPessoaCartaoFidelidadeDAO.ExcluirRegistro_nf_saida(idNota, tran);
            }
            catch (Exception ex) {
                validado = false;
                throw ex;
            }
            return validado;
        }

        /// <summary>
        /// Removes the return entry note of a sale note: with a caller DAO it runs under the
        /// caller's transaction, otherwise through a DAO on a new connection with no transaction.
        /// Errors are logged and rethrown.
        /// </summary>
        public void ApagaNotaDevolucao(int IdNotaFiscal, NfEntradaDAO rmNfEntradaDAO, SqlTransaction _Tran) {
            try {
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    NfEntradaDAO rmNfEntradaDAO_ref = new NfEntradaDAO(Conn);
                    if (rmNfEntradaDAO != null) {
                        rmNfEntradaDAO.ApagaNotaDevolucao(IdNotaFiscal, _Tran);
                    }
                    else {
                        rmNfEntradaDAO_ref.ApagaNotaDevolucao(IdNotaFiscal, null);
                    }
                }
            }
            catch (Exception Erro) {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "AtualizaStatusNf", Erro.Message);
                throw Erro;
            }
        }

        /// <summary>
        /// Replaces a sale note's return entry note within the caller's transaction: removes the
        /// old one, inserts the header from obj and, when an id came back, one entry item per sale
        /// item. Any exception returns false without rethrowing, leaving the rollback to the
        /// caller; a header id of 0 skips the items and still returns true.
        /// </summary>
        public bool GeraNotaDevolucao(NfEntrada obj, NfEntradaDAO rmNfEntradaDAO, NfEntradaItensDAO rmNfEntradaItensDAO , AuditoriaDAO _rmAuditoriaDAO ,
                                    SqlTransaction _Tran) {
            try {

                // Runs before the insert and is keyed by the sale note id.
                ApagaNotaDevolucao(obj.nf_saida_id, rmNfEntradaDAO, _Tran);
                int idNotaDevolucao = SalvarRegistroEntrada(obj, rmNfEntradaDAO, _rmAuditoriaDAO, _Tran);
                if (idNotaDevolucao > 0) {
                    if (!SalvarRegistroEntradaItem(idNotaDevolucao, obj, rmNfEntradaItensDAO , _rmAuditoriaDAO ,  _Tran))
                        return false;
                }
            }
            catch (Exception) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies header values from obj into a new NfEntrada with status "F", nf_importada "N",
        /// every not-included flag "N" and FCP, desonerado and financial extras at 0, audits inside
        /// _Tran and then inserts. Returns nf_entrada_id as read from the object after the insert.
        /// </summary>
        private int SalvarRegistroEntrada( NfEntrada obj, NfEntradaDAO rmNfEntradaDAO, AuditoriaDAO _rmAuditoriaDAO , SqlTransaction _Tran) {
            int Retorno = 0;
            try {
                try {
                    NfEntrada rmNfEntrada = new NfEntrada();
                    rmNfEntrada.nao_atualiza_preco_custo = "N";
                    rmNfEntrada.tipo_emitente = "0";
                    rmNfEntrada.fornecedor_id = obj.fornecedor_id;
                    rmNfEntrada.descontar_icms_desonerado = "N";
                    rmNfEntrada.valor_icms_st_digitado = 0;
                    rmNfEntrada.natureza_operacao_id = obj.natureza_operacao_id;
                    rmNfEntrada.modelo = obj.modelo;
                    rmNfEntrada.serie = obj.serie;
                    rmNfEntrada.subserie = obj.subserie;
                    rmNfEntrada.numero_nota = obj.numero_nota;
                    rmNfEntrada.data_entrada = obj.data_entrada;
                    rmNfEntrada.data_emissao = obj.data_emissao;
                    rmNfEntrada.observacao = obj.observacao;
                    rmNfEntrada.chavenfe = obj.chavenfe;
                    rmNfEntrada.base_icms = obj.base_icms;
                    rmNfEntrada.base_icms_st = obj.base_icms_st;
                    rmNfEntrada.base_cofins = obj.base_cofins;
                    rmNfEntrada.base_pis = obj.base_pis;

                    rmNfEntrada.valor_despesa_financeira = 0;
                    rmNfEntrada.valor_inss = 0;
                    rmNfEntrada.valor_icms = obj.valor_icms;
                    rmNfEntrada.valor_icms_st = obj.valor_icms_st;
                    rmNfEntrada.valor_cofins = obj.valor_cofins;
                    rmNfEntrada.valor_pis = obj.valor_pis;
                    rmNfEntrada.valor_bonificacao = 0;
                    rmNfEntrada.valor_iss = obj.valor_iss;
                    rmNfEntrada.valor_frete = obj.valor_frete;
                    rmNfEntrada.valor_despesas = obj.valor_despesas;
                    rmNfEntrada.valor_ipi = obj.valor_ipi;
                    rmNfEntrada.valor_seguro = obj.valor_seguro;
                    rmNfEntrada.valor_desconto = obj.valor_desconto;
                    rmNfEntrada.valor_desconto_digitado = obj.valor_desconto_digitado;
                    rmNfEntrada.valor_seguro_digitado = obj.valor_seguro_digitado;
                    rmNfEntrada.valor_frete_digitado = obj.valor_frete_digitado;
                    rmNfEntrada.valor_despesas_digitado = obj.valor_despesas_digitado;
                    rmNfEntrada.valor_produtos = obj.valor_produtos;
                    rmNfEntrada.valor_nf = obj.valor_nf;
                    rmNfEntrada.valor_diferenca = 0;
                    rmNfEntrada.substituicao_tributacao_nao_incluso_nf = "N";
                    rmNfEntrada.frete_naoincluso_nf = "N";
                    rmNfEntrada.despesa_naoincluso_nf = "N";
                    rmNfEntrada.seguro_naoincluso_nf = "N";
                    rmNfEntrada.ipi_naoincluso_baseicms = "N";
                    rmNfEntrada.frete_naoincluso_baseicms = "N";
                    rmNfEntrada.despesa_naoincluso_baseicms = "N";
                    rmNfEntrada.PautaFiscal = "N";
                    rmNfEntrada.desconto_naoincluso_nf = "N";
                    rmNfEntrada.nf_importada = "N";
                    rmNfEntrada.status_nf_entrada = "F";
                    rmNfEntrada.base_FCP = 0;
                    rmNfEntrada.base_FCP_ST = 0;
                    rmNfEntrada.valor_FCP = 0;
                    rmNfEntrada.valor_FCP_ST = 0;
                    rmNfEntrada.valor_despesas_nao_incluso = 0;
                    rmNfEntrada.valor_frete_nao_incluso = 0;
                    rmNfEntrada.valor_seguro_nao_incluso = 0;
                    rmNfEntrada.valor_icms_st_nao_incluso = 0;
                    rmNfEntrada.valor_icms_desonerado = 0;
                    rmNfEntrada.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    rmNfEntrada.empresaid = UteisEmpresa.IdEmpresa;
                    rmNfEntrada.nf_saida_id = obj.nf_saida_id;
                    // The audit row is written before the insert and in the same _Tran, so it
                    // persists only if the caller commits.
                    _rmAuditoriaDAO.InsereRegistroTransacao(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Nota de Entrada", "Inseriu a Nota de Entrada - Devolução :" + rmNfEntrada.numero_nota.ToString() + " série : " + rmNfEntrada.serie, "FrmNfEntradaDetalhe", "0", UteisEmpresa.IdEmpresa , _Tran);
                    rmNfEntradaDAO.InserirRegistro(rmNfEntrada, _Tran);
                    Retorno = rmNfEntrada.nf_entrada_id;

                }
                catch (Exception ex) {
                    throw ex;
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return Retorno;
        }

        /// <summary>
        /// Copies each item of the sale note, read on a separate connection, into an entry item
        /// numbered from 1, with consolida_estoque "N", packaging 1, every cost field equal to the
        /// sale price and valor_total as price times quantity: 2.50 × 3 = 7.50. The ICMS credit
        /// rate takes the sale's debit rate. Each item is audited and inserted under _Tran; errors
        /// are shown and return false.
        /// </summary>
        private bool SalvarRegistroEntradaItem(int idNotaDevolucao, NfEntrada nfEntrada, NfEntradaItensDAO rmNfEntradaItensDAO , AuditoriaDAO _rmAuditoriaDAO , SqlTransaction _Tran) {
            bool passou = false;
            try {
                try {
                    using (SqlConnection Conn = new ConexaoSql().Open()) {
                        NfSaidaItensDAO rmNfSaidaItensDAO = new NfSaidaItensDAO(Conn);
                        int _numero_item = 1;
                        foreach (NfSaidaItens rmNfSaidaItens in rmNfSaidaItensDAO.TodosRegistros(nfEntrada.nf_saida_id, null)) {
                            NfEntradaItens rmNfEntradaItens = new NfEntradaItens();
                            rmNfEntradaItens.nf_entrada_id = idNotaDevolucao;
                            rmNfEntradaItens.produto_id = rmNfSaidaItens.produto_id;
                            rmNfEntradaItens.ref_fornecedor = "";
                            rmNfEntradaItens.valor_despesas_nao_incluso = 0;
                            rmNfEntradaItens.valor_frete_nao_incluso = 0;
                            rmNfEntradaItens.valor_seguro_nao_incluso = 0;
                            rmNfEntradaItens.valor_icms_st_nao_incluso = 0;
                            rmNfEntradaItens.substituicao_tributacao_nao_incluso_nf = "N";
                            rmNfEntradaItens.frete_naoincluso_nf = "N";
                            rmNfEntradaItens.despesa_naoincluso_nf = "N";
                            rmNfEntradaItens.seguro_naoincluso_nf = "N";

                            rmNfEntradaItens.unidademedida_id = rmNfSaidaItens.unidademedida_id;
                            rmNfEntradaItens.quantidade = rmNfSaidaItens.quantidade;
                            rmNfEntradaItens.consolida_estoque = "N";
                            rmNfEntradaItens.quantidade_anterior = 0;
                            rmNfEntradaItens.valor_icms_desonerado = 0;
                            rmNfEntradaItens.quantidade_embalagem = 1;
                            rmNfEntradaItens.quantidade_unitaria = rmNfSaidaItens.quantidade;
                            rmNfEntradaItens.preco_custo_fornecedor = rmNfSaidaItens.preco_venda;
                            rmNfEntradaItens.valor_total = rmNfSaidaItens.preco_venda * rmNfSaidaItens.quantidade;
                            rmNfEntradaItens.preco_custo_descontado = rmNfSaidaItens.preco_venda;
                            rmNfEntradaItens.preco_custo_liquido = rmNfSaidaItens.preco_venda;
                            rmNfEntradaItens.preco_custo_final = rmNfSaidaItens.preco_venda;
                            rmNfEntradaItens.preco_venda_atual = 0;

                            rmNfEntradaItens.preco_venda_sugerido = 0;
                            rmNfEntradaItens.margem_padrao = 0;
                            rmNfEntradaItens.margem_lucro = 0;
                            rmNfEntradaItens.margem_lucro2 = 0;
                            rmNfEntradaItens.markup = 0;
                            rmNfEntradaItens.valor_frete = rmNfSaidaItens.valor_frete;
                            rmNfEntradaItens.valor_ipi = rmNfSaidaItens.valor_ipi;
                            rmNfEntradaItens.valor_despesas = rmNfSaidaItens.valor_despesas;
                            rmNfEntradaItens.valor_seguro = rmNfSaidaItens.valor_seguro;
                            rmNfEntradaItens.valor_desconto = rmNfSaidaItens.valor_desconto;
                            rmNfEntradaItens.valor_icms = rmNfSaidaItens.valor_icms;
                            rmNfEntradaItens.valor_iss = rmNfSaidaItens.valor_iss;
                            rmNfEntradaItens.valor_inss = 0;
                            rmNfEntradaItens.valor_bonificacao = 0;
                            rmNfEntradaItens.valor_despesa_financeira = 0;
                            rmNfEntradaItens.valor_icms_st = rmNfSaidaItens.valor_icms_st;
                            rmNfEntradaItens.valor_pauta_fiscal = 0;
                            rmNfEntradaItens.valor_antecipacao_parcial = 0;
                            rmNfEntradaItens.valor_simples_nacional = rmNfSaidaItens.valor_simples_nacional;
                            rmNfEntradaItens.percentual_frete = rmNfSaidaItens.valor_frete;
                            rmNfEntradaItens.percentual_ipi = rmNfSaidaItens.valor_ipi;
                            rmNfEntradaItens.percentual_despesas = rmNfSaidaItens.valor_despesas;
                            rmNfEntradaItens.percentual_seguro = rmNfSaidaItens.valor_seguro;
                            rmNfEntradaItens.percentual_desconto = rmNfSaidaItens.percentual_desconto;
                            rmNfEntradaItens.percentual_mva = rmNfSaidaItens.percentual_mva;
                            rmNfEntradaItens.percentual_inss = 0;
                            rmNfEntradaItens.percentual_antecipacao_parcial = 0;
                            rmNfEntradaItens.percentual_despesa_financeira = 0;
                            rmNfEntradaItens.aliquota_icms_credito = rmNfSaidaItens.aliquota_icms_debito;
                            rmNfEntradaItens.aliquota_icms_debito = rmNfSaidaItens.aliquota_icms_debito;
                            rmNfEntradaItens.aliquota_icms_st_credito = rmNfSaidaItens.aliquota_icms_st_credito;
                            rmNfEntradaItens.aliquota_icms_st_debito = rmNfSaidaItens.aliquota_icms_st_debito;
                            rmNfEntradaItens.aliquota_iss = rmNfSaidaItens.aliquota_iss;

                            rmNfEntradaItens.aliquota_simples_nacional = rmNfSaidaItens.aliquota_simples_nacional;
                            rmNfEntradaItens.base_calc_simples_nacional = 0;
                            rmNfEntradaItens.base_calc_icms = rmNfSaidaItens.base_calc_icms;
                            rmNfEntradaItens.base_calc_icms_st = rmNfSaidaItens.base_calc_icms_st;
                            rmNfEntradaItens.base_pis = rmNfSaidaItens.base_pis;
                            rmNfEntradaItens.base_cofins = rmNfSaidaItens.base_cofins;
                            rmNfEntradaItens.cfop = rmNfSaidaItens.cfop;
                            rmNfEntradaItens.cst = rmNfSaidaItens.cst;
                            rmNfEntradaItens.valor_pis = rmNfSaidaItens.valor_pis;
                            rmNfEntradaItens.aliquota_pis = rmNfSaidaItens.aliquota_pis;
                            rmNfEntradaItens.valor_cofins = rmNfSaidaItens.valor_cofins;
                            rmNfEntradaItens.aliquota_cofins = rmNfSaidaItens.aliquota_cofins;
                            rmNfEntradaItens.tipo_pis_cofins_id = rmNfSaidaItens.tipo_pis_cofins_id;
                            rmNfEntradaItens.cst_pis_cofins = rmNfSaidaItens.cst_pis_cofins;
                            rmNfEntradaItens.cod_natureza_receita = rmNfSaidaItens.cod_natureza_receita;
                            rmNfEntradaItens.reducao_base_caulculo = rmNfSaidaItens.reducao_base_caulculo;
                            rmNfEntradaItens.local_estoque_id = rmNfSaidaItens.local_estoque_id;
                            rmNfEntradaItens.marcacao_preco = "N";
                            rmNfEntradaItens.data_validade = rmNfSaidaItens.data_validade;
                            rmNfEntradaItens.lote = "";
                            rmNfEntradaItens.tipo_credito_pis_cofins = rmNfSaidaItens.tipo_credito_pis_cofins;
                            rmNfEntradaItens.natureza_base_calculo_pis_cofins = rmNfSaidaItens.natureza_base_calculo_pis_cofins;
                            rmNfEntradaItens.numero_item = _numero_item;

                            rmNfEntradaItens.base_FCP = 0;
                            rmNfEntradaItens.base_FCP_ST = 0;
                            rmNfEntradaItens.valor_FCP = 0;
                            rmNfEntradaItens.valor_FCP_ST = 0;
                            rmNfEntradaItens.aliquota_FCP = 0;
                            rmNfEntradaItens.aliquota_FCP_ST = 0;
                            rmNfEntradaItens.conferido = "S";

                            _rmAuditoriaDAO.InsereRegistroTransacao(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Nota de Entrada", "Inseriu o produto  :" + rmNfEntradaItens.produto_id.ToString() + " na nota  : " + nfEntrada.numero_nota.ToString() + " série : " + nfEntrada.serie, "FrmNfEntradaDetalhe", "0", UteisEmpresa.IdEmpresa, _Tran);
                            rmNfEntradaItensDAO.InserirRegistro(rmNfEntradaItens, _Tran);
                            _numero_item++;
                        }
                    }
                    passou = true;
                }
                catch (Exception ex) {
                    throw ex;
                }
            }
            catch (Exception ex) {
                MessageBox.Show(" Erro :: " + ex.Message);
                return false;
            }
            return passou;
        }

        /// <summary>
        /// Deletes every payment row of the note without a transaction and audits with code "2";
        /// returns the DAO's result.
        /// </summary>
        public bool ExcluirRegistroPagamento(int IdNfSaida, string NomeForm) {
            bool retorno = false;
            try {
                using (SqlConnection Conn = new ConexaoSql().Open()) {
                    NfSaidaPagamentoDAO rmPaisDAO = new NfSaidaPagamentoDAO(Conn);
                    retorno = rmPaisDAO.ExcluirRegistroNf(IdNfSaida);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Nota Fiscal de Saída", "Excluir o pagamento do registro : " + IdNfSaida.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);
                }
            }
            catch (Exception ex) {
                throw ex;
            }
            return retorno;
        }

        #endregion
    }
}
