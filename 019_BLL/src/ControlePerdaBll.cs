/*
 * Records stock losses (ControlePerda) and keeps stock and product-validity rows in step with
 * them. Delete and save each open one connection and one transaction; the DAOs, the stock helper
 * and the transaction are stored in fields so that the private helpers BaixaEstoque and
 * SalvarProdutoValidadeSaida can write through the same transaction. When a loss is consolidated,
 * saving posts the stock movement and splits the lost quantity across the validity batches
 * returned by ProdutoBll, while deleting posts the reverse movement and removes the validity rows.
 * Audit rows are written inside the same transaction, and everything commits together at the end.
 */
using System;
using POJOS;
using DB;
using System.Data.SqlClient;
using DAO;
using UTEIS;
using System.Windows.Forms;
using System.Data;


namespace BLL {
    public class ControlePerdaBll : IBLL<ControlePerda> {
        #region IDisposable Members

        /// <summary>
        /// Used only to look up validity batches; the lookup runs through ProdutoBll rather than
        /// through this class's transaction.
        /// </summary>
        private ProdutoBll produtoBll = new ProdutoBll();
        /// <summary>
        /// These connection, transaction and DAO fields are overwritten at the start of every
        /// ExcluirRegistro and SalvarRegistro call, and the private helpers read them, so the
        /// helpers work only after one of those methods has set them.
        /// </summary>
        private ConexaoSql conexaoSQL_TRAN;
        private SqlConnection conn_TRAN;
        private SqlTransaction tran;
        private ControlePerdaDAO rmControlePerdaDAO;
        private ProdutoValidadeDAO rmProdutoValidadeDAO;
        private AuditoriaDAO rmAuditoriaDAO;

        private Auditoria rmAuditoria;
        private MovimentaEstoque rmMovimentaEstoque;
        private UteisEstoque rmUteisEstoque;

        /// <summary>
        /// Nothing to release; each public method disposes its own connection through a using
        /// block.
        /// </summary>
        public void Dispose() {
        }
        #endregion
        #region IBLL<ControlePerda> Members

        /// <param name="NomeForm">Form chamada para excluir o registro</param>
        public bool ExcluirRegistro(ControlePerda model, string NomeForm) {
            // The delete permission is checked before the connection and transaction are created,
            // so a refusal touches nothing.
            bool _Retorno = false;
            try {
                //PERMISSÃO EXCLUIR
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R")) {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                // CRIO A CONEXÃO E ABRO UMA TRANSAÇÃO
                conexaoSQL_TRAN = new ConexaoSql();
                // If anything throws before Commit, disposing the SqlConnection at the end of this
                // block rolls the open transaction back, so the stock reversal, validity removal,
                // delete and audit all succeed or fail together.
                using (conn_TRAN = conexaoSQL_TRAN.Open()) {

                    // INSTANCIO OS OBJETOS DAO DA TRANSAÇÃO
                    rmProdutoValidadeDAO = new ProdutoValidadeDAO(conn_TRAN);
                    rmControlePerdaDAO = new ControlePerdaDAO(conn_TRAN);
                    rmUteisEstoque = new UteisEstoque(conn_TRAN);
                    rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);

                    // INICIO A TRANSAÇÃO
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                    // Only a consolidated loss ("S") moved stock, so only then is the movement
                    // reversed with code "1102" and the validity rows for this loss, selected with
                    // "P", are removed before the loss record itself.
                    if (model.consolida_estoque == "S") {

                        string _sHistorico = "Estorno Estoque - Perda - Id: " + model.controle_perda_id.ToString();
                        BaixaEstoque(1, model, _sHistorico, "1102", tran);
                        // ESTORNO PRODUTO VALIDADE
                        rmProdutoValidadeDAO.ExcluirRegistro(model.controle_perda_id, "P", tran);
                    }

                    // The DAO result is kept in _Retorno, but the method returns true once the
                    // commit succeeds.
                    _Retorno = rmControlePerdaDAO.ExcluirRegistro(model, tran);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "ControlePerda", "Excluir o registro : " + model.controle_perda_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa, tran);

                    // The success message is shown before Commit, so the transaction stays open
                    // until the user closes it.
                    MessageBox.Show("Registro : " + model.controle_perda_id.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    tran.Commit();
                    return true;
                }

            } catch (Exception ex) {
                throw ex;
            }
        }

        public ControlePerda LocalizarRegistro(string Id) {
            ControlePerda _modelo = null;
            // Empty text returns null at once; text that UteisForms.ValidaConvertStringTOInt
            // rejects also returns null without a query.
            if (Id == "") {
                return _modelo;
            }
            try {
                if (UteisForms.ValidaConvertStringTOInt(Id)) {
                    ConexaoSql oSQL = new ConexaoSql();
                    using (var conn = oSQL.Open()) {
                        _modelo = new ControlePerdaDAO(conn).LocalizarRegistro(int.Parse(Id));
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }

            return _modelo;
        }

        public bool SalvarRegistro(ControlePerda model, string _acao, Form Form, string NomeForm) {
            // Form validation happens before any connection or transaction exists; there is no
            // duplicate check for losses.
            if (!ValidaSalvar(model, Form)) {
                return false;
            }
            bool _Retorno = false;
            try {
                // CRIO A CONEXÃO E ABRO UMA TRANSAÇÃO
                conexaoSQL_TRAN = new ConexaoSql();
                // The transaction is begun before the permission checks below, so a refusal
                // returns false and the connection disposal rolls back the still-empty
                // transaction.
                using (conn_TRAN = conexaoSQL_TRAN.Open()) {

                    // INSTANCIO OS OBJETOS DAO DA TRANSAÇÃO
                    rmProdutoValidadeDAO = new ProdutoValidadeDAO(conn_TRAN);
                    rmControlePerdaDAO = new ControlePerdaDAO(conn_TRAN);
                    rmUteisEstoque = new UteisEstoque(conn_TRAN);
                    rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);

                    // INICIO A TRANSAÇÃO
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);


                    // Only "alterar" updates the record, and that path changes no stock or
                    // validity rows; any other action inserts.
                    if (_acao == "alterar") {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R")) {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        rmControlePerdaDAO.AtualizarRegistro(model, tran);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "ControlePerda", "Alterou o registro : " + model.controle_perda_id.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa, tran);

                        MessageBox.Show("Registro : " + model.controle_perda_id.ToString() + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tran.Commit();
                        _Retorno = true;

                    } else {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R")) {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        // The insert runs first so that model.controle_perda_id can be used in the
                        // history text and the validity rows; this relies on the DAO filling that
                        // field.
                        rmControlePerdaDAO.InserirRegistro(model, tran);

                        // ATUALIZA ESTOQUE
                        if (model.consolida_estoque == "S") {

                            string _sHistorico = "Baixa Estoque - Perda - Id: " + model.controle_perda_id.ToString();

                            // The stock write-off uses code "5102", the counterpart of "1102" used
                            // by the reversal in ExcluirRegistro.
                            BaixaEstoque(2, model, _sHistorico, "5102",tran);

                            // PRODUTO COM VALIDADE
                            if (ConfiguracaoSistema.ValidadeProduto == "S") {

                                decimal qtd;
                                qtd = 0;

                                // Splits the lost quantity across batches: each pass takes the
                                // batch returned by the lookup and records either the whole
                                // remaining quantity or the whole batch. For example, losing 10
                                // with a first batch of 4 records 4 (qtd 4); if the next lookup
                                // returns a batch of 8, it records the remaining 6 and the loop
                                // ends at 10.
                                while (qtd < model.quantidade) {
                                    NfSaidaItens it = LocalizarEstoqueValidade(model.produto_id, model.local_estoque_id);
                                    if (it != null) {
                                        decimal qtdSaldo = model.quantidade - qtd;
                                        if (it.quantidade >= qtdSaldo) {
                                            SalvarProdutoValidadeSaida(model.controle_perda_id, it.data_validade.ToString(), model.produto_id, model.controle_perda_id, qtdSaldo, model.local_estoque_id);
                                            qtd = qtd + qtdSaldo;
                                        } else {
                                            SalvarProdutoValidadeSaida(model.controle_perda_id, it.data_validade.ToString(), model.produto_id, model.controle_perda_id, it.quantidade, model.local_estoque_id);
                                            qtd = qtd + it.quantidade;
                                        }

                                    } else {
                                        // With no batch found, the counter jumps to the full
                                        // quantity, so the loop ends and the rest of the loss gets
                                        // no validity row.
                                        qtd = model.quantidade;
                                    }
                                }
                            }
                        }

                        // GRAVA AUDITORIA
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "ControlePerda", "Inseriu o registro : " + model.controle_perda_id.ToString(), NomeForm, "0", UteisEmpresa.IdEmpresa, tran);

                        MessageBox.Show("Registro : " + model.controle_perda_id.ToString() + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // The commit covers the insert, the stock movement, the validity rows and
                        // the audit row together.
                        tran.Commit();
                        _Retorno = true;
                    }
                }

            } catch (Exception ex) {
                throw ex;
            }
            return _Retorno;
        }

        #region Método Local de Estoque Validade

        /// <summary>
        /// Wraps the batch from ProdutoBll as an NfSaidaItens, carrying its quantidade_saida and a
        /// validity date parsed from the text produced by UteisForms.formataData.
        /// </summary>
        private NfSaidaItens LocalizarEstoqueValidade(int _idProduto, int idLocalEstoque) {
            NfSaidaItens model = null;
            try {
                ProdutoValidade _produtoValidade = produtoBll.RetornaProdutoValidadeMaisAntigo(_idProduto.ToString(), idLocalEstoque);
                if (_produtoValidade != null) {
                    model = new NfSaidaItens();
                    model.quantidade = _produtoValidade.quantidade_saida;
                    model.data_validade = Convert.ToDateTime(UteisForms.formataData(_produtoValidade.data_validade.ToString()));
                }
            } catch (Exception ex) {
                // Lookup errors are only shown to the user; the method then returns null, which
                // the save loop treats as no stock left.
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return model;
        }
        #endregion

        #region Salvar Produto Validade Saída
        /// <summary>
        /// Builds an outgoing validity row tied only to the loss, with zero note ids and zero
        /// incoming quantity, and inserts it through the shared transaction; the caller passes the
        /// loss id as both idItem and idNota.
        /// </summary>
        private bool SalvarProdutoValidadeSaida(int idItem, string DataValidade, int produtoID, int idNota, decimal quantidade, int idLocalEstoque) {
            bool _retorno = true;
            try {
                // When DataValidade does not pass UteisForms.IsDate, nothing is inserted and true
                // is still returned.
                if (UteisForms.IsDate(DataValidade)) {
                    ProdutoValidade _produtoValidade = new ProdutoValidade();

                    _produtoValidade.item_id = idItem;
                    _produtoValidade.produto_id = produtoID;
                    _produtoValidade.nf_entrada_id = 0;
                    _produtoValidade.nf_saida_id = 0;
                    _produtoValidade.controle_perda_id = idNota;
                    _produtoValidade.quantidade_entrada = 0;
                    _produtoValidade.quantidade_saida = quantidade;
                    _produtoValidade.data_validade = Convert.ToDateTime(DataValidade);
                    _produtoValidade.lote = "";
                    _produtoValidade.consolidado = "N";
                    _produtoValidade.local_estoque_id = idLocalEstoque;
                    _produtoValidade.empresa_id = UteisEmpresa.IdEmpresa;
                    rmProdutoValidadeDAO.InserirRegistro(_produtoValidade, tran);
                }

            } catch (Exception ex) {
                _retorno = false;
                throw ex;
            }

            return _retorno;

        }
        #endregion

        #region Baixa Estoque
        /// <summary>
        /// Posts the stock movement through UteisProdutos.atualizaEstoque using the loss's product,
        /// location, quantity and id, together with the caller's history text and code, inside the
        /// given transaction via rmUteisEstoque.
        /// </summary>
        private bool BaixaEstoque(int Operacao, ControlePerda rm, string Historico, string cfop, SqlTransaction Tran) {
            bool ret = false;
            try {
                UteisProdutos.atualizaEstoque(rm.produto_id, rm.local_estoque_id, rm.quantidade, 0.00m,
                                            Historico, rm.controle_perda_id, 0m, 2, 0, cfop, 0.00m,
                                            rm.controle_perda_id, rmUteisEstoque, Tran, ConfigRetaguarda.IdLogin,UteisEmpresa.IdEmpresa);
                return true;
            }
            catch (Exception ex) {
                ret = false;
                throw ex;
            }
        }
        #endregion

        public bool ValidaSalvar(ControlePerda model, Form NomeForm) {
            // Returns false for a missing form or when UteisForms.campoObrigatorio rejects its
            // required fields, so SalvarRegistro stops before opening a transaction.
            if (NomeForm == null)
                return false;

            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;
        }
        #endregion
    }
}
