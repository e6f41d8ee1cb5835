/*
 * Keeps the accounts of tables: it looks up products, people and side dishes, saves an account
 * with its items, deletes accounts or items, changes a table's status, and prints both per-printer
 * order slips and the customer bill. Each write operation opens a connection and a ReadUncommitted
 * transaction, stores them and the DAOs in fields, and then calls private helpers that read those
 * fields, so the fields must be set before any helper runs. The IdContaMesa field carries the
 * account id from the account save to the item inserts and the subtotal update. Printing fills
 * fields (rmContaMesa, LeitorItens or ListaImpressao) and resets page counters before
 * PrintDocument.Print, whose PrintPage handlers draw one page per call from that shared state.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using UTEIS;

namespace BLL
{
    /// <summary>
    /// Service class whose state lives in instance fields shared between public methods, private
    /// helpers and print handlers, so each public operation resets the fields it depends on before
    /// using them.
    /// </summary>
    public class GerenciadorMesaBLL
    {
        #region "Variáveis para impressão da conta"

        /// <summary>
        /// Replaced by a new PrintDocument before each print job, so a handler attached for one job
        /// is not attached to the next one.
        /// </summary>
        PrintDocument oPrintDocument = new PrintDocument();

        /// <summary>
        /// Item rows loaded by DadosItens and read row by row in pdImpressaoConta through the
        /// registro_atual index.
        /// </summary>
        private DataTable LeitorItens;

        /// <summary>
        /// Entries for one printer, rebuilt by DadosImpressao for each printer and drawn by
        /// pdImprimeComanda.
        /// </summary>
        private ArrayList ListaImpressao;

        /// <summary>
        /// Entry being built while DadosImpressao copies grid rows; each copied row gets a new
        /// instance added to ListaImpressao.
        /// </summary>
        private ListaImpressaoComanda rmListaImpressaoComanda;

        /// <summary>
        /// Page counter reset to 0 before each Print and incremented at the start of each PrintPage
        /// call; page 1 is the one that draws the header.
        /// </summary>
        private int PaginaAtual;

        /// <summary>
        /// Reset to 0 before each job; both print handlers end the job with HasMorePages false only
        /// while it is 0.
        /// </summary>
        private int NovaImpressao;

        /// <summary>
        /// Index of the next LeitorItens row to draw; it persists between PrintPage calls so a
        /// later page resumes where the previous one stopped.
        /// </summary>
        private int registro_atual;

        /// <summary>
        /// Counted up for each bill row drawn and set back to 0 when a job starts or the totals are
        /// printed.
        /// </summary>
        private int UltimoItem;

        /// <summary>
        /// Account being printed: set by SetaContaMesa for order slips and by ImprimeConta for the
        /// bill, then read by the PrintPage handlers.
        /// </summary>
        private ContaMesa rmContaMesa;
        /// <summary>
        /// Person of the account being billed; the bill reads its address and phone when the table
        /// type is "D".
        /// </summary>
        private Pessoa rmPessoa;

        /// <summary>
        /// Log file in the executable's folder where ImprimeComanda writes print errors instead of
        /// throwing.
        /// </summary>
        string ArquivoMensagem = Application.StartupPath + "\\LogComandas.txt";

        // Transacão
        private ConexaoSql conexaoSQL_TRAN;

        /// <summary>
        /// Connection opened by each transactional public method inside a using block; helpers such
        /// as AtualizaSubTotal run their SQL on it.
        /// </summary>
        private SqlConnection conn_TRAN;

        /// <summary>
        /// DAO bound to conn_TRAN by the public method that opened it; SalvarRegistroContaMesa uses
        /// it for insert or update.
        /// </summary>
        private ContaMesaDAO rmContaMesaDAO;

        /// <summary>
        /// DAO bound to conn_TRAN; SalvarRegistroContaMesaItem and ExcluirContasItem use it inside
        /// the current transaction.
        /// </summary>
        private ContaMesaItensDAO rmContaMesaItensDAO;

        /// <summary>
        /// DAO bound to conn_TRAN; AtualizaStatusMesa and CadastraMesa use it, so it must be
        /// created before either is called.
        /// </summary>
        private MesaDAO rmMesaDAO;

        /// <summary>
        /// Transaction begun on conn_TRAN; every helper passes it to its DAO so all writes of one
        /// operation commit together.
        /// </summary>
        private SqlTransaction tran;

        private AuditoriaDAO rmAuditoriaDAO;

        private Auditoria rmAuditoria;

        /// <summary>
        /// Account id: set from the saved model by SalvarRegistroContaMesa, read by
        /// SalvarRegistroContaMesaItem and AtualizaSubTotal, and also set by SetaContaMesa (0 when
        /// the lookup fails).
        /// </summary>
        private int IdContaMesa;

        /// <summary>
        /// Table status copied from the account found by SetaContaMesa.
        /// </summary>
        private string Status_mesa = "";

        PermissaoNFEC rmPemissao = new PermissaoNFEC();

        #endregion "Variáveis para impressão da conta"

        #region Busca registros

        /// <summary>
        /// Opens its own connection, disposed after the lookup, and asks ProdutoDAO for the product
        /// whose produto_id column matches ProdutoId within UteisEmpresa.IdEmpresa; exceptions are
        /// passed on to the caller.
        /// </summary>
        public Produto LocalizarRegistroProduto(string ProdutoId)
        {
            Produto rmProduto = null;
            try
            {
                using (var cn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmCategoriaDAO = new ProdutoDAO(cn);
                    rmProduto = rmCategoriaDAO.LocalizarRegistro(ProdutoId, "produto_id", null, UteisEmpresa.IdEmpresa, false);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return rmProduto;
        }

        /// <summary>
        /// Picks the lookup by TipoPessoa: "tipo_guia" reads a Guia and maps it into a Pessoa,
        /// "tipo_cliente" reads a client, and any other value reads a seller; IdPessoa is parsed
        /// with int.Parse, so empty or non-numeric text throws a FormatException that reaches the
        /// caller.
        /// </summary>
        public Pessoa BuscaPessoa(string IdPessoa, string TipoPessoa)
        {
            Pessoa rmPessoa = null;
            try
            {
                ConexaoSql rmSqlConn = new ConexaoSql();
                if (TipoPessoa == "tipo_guia")
                {
                    using (var cn = rmSqlConn.Open())
                    {
                        GuiaDAO rmGuiaDAO = new GuiaDAO(cn);
                        Guia rmGuia = rmGuiaDAO.LocalizarRegistro(int.Parse(IdPessoa));
                        // No Guia found leaves rmPessoa null, and null is returned.
                        if (rmGuia != null)
                        {
                            // Only the name and the sale commission are copied from the Guia; the
                            // other Pessoa fields keep their defaults.
                            rmPessoa = new Pessoa();
                            rmPessoa.nome_pessoa = rmGuia.nome;
                            PessoaVenda rmPessoaVenda = new PessoaVenda();
                            rmPessoaVenda.comissao_venda = rmGuia.comissao;
                            rmPessoa.VendaPessoa = rmPessoaVenda;
                        }
                    }
                }
                else
                {
                    using (var cn = rmSqlConn.Open())
                    {
                        PessoaDAO rmPessoaDAO = new PessoaDAO(cn);
                        // The type string is passed on to the DAO only in the client branch; the
                        // seller lookup takes the id alone.
                        if (TipoPessoa == "tipo_cliente")
                            rmPessoa = rmPessoaDAO.LocalizarRegistro(int.Parse(IdPessoa), TipoPessoa);
                        else
                            rmPessoa = rmPessoaDAO.LocalizarVendedor(int.Parse(IdPessoa));
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return rmPessoa;
        }

        /// <summary>
        /// Returns null when the group has no side dishes, otherwise a list of them; the list is
        /// created on the first row only, so a group with rows never returns an empty list.
        /// </summary>
        public List<Acompanhamento> CarregaAcompanhamento(int IdGrupo)
        {
            List<Acompanhamento> ListaAcompanhamento = null;
            try
            {
                using (var cn = new ConexaoSql().Open())
                {
                    AcompanhamentoDAO rmAcompanhamentoDAO = new AcompanhamentoDAO(cn);
                    int i = 0;
                    // IdGrupo is an int, so the filter text appended to the WHERE clause holds
                    // only digits, such as " WHERE grupo_id = 12".
                    foreach (Acompanhamento rm in rmAcompanhamentoDAO.TodosRegistros(" WHERE grupo_id = " + IdGrupo.ToString()))
                    {
                        if (i == 0)
                        {
                            if (rm != null)
                            {
                                ListaAcompanhamento = new List<Acompanhamento>();
                            }
                        }
                        i++;
                        ListaAcompanhamento.Add(rm);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ListaAcompanhamento;
        }

        /// <summary>
        /// Finds a product by its main EAN within the current company; a null ean is searched as an
        /// empty string.
        /// </summary>
        public Produto PesquisaEan(string ean)
        {
            Produto rmProduto = null;
            try
            {
                using (var cn = new ConexaoSql().Open())
                {
                    // Single quotes are doubled so the EAN stays one SQL literal; for example 12'3
                    // becomes '12''3'.
                    string param = " WHERE pc.empresa_id = " + UteisEmpresa.IdEmpresa + " and  p.ean_principal = '" + (ean ?? "").Replace("'", "''") + "'";
                    ProdutoDAO rmCategoriaDAO = new ProdutoDAO(cn);
                    rmProduto = rmCategoriaDAO.LocalizarIdProdutoEan(param);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return rmProduto;
        }

        #endregion Busca registros

        #region Salva registro

        /// <summary>
        /// Saves a table account in one transaction: insert or update of the account, an audit row
        /// for a new account, insert of the items, subtotal recalculation, then table status "A"
        /// (creating the table row if needed) and commit. Returns the account id. If any step
        /// throws, Commit is not reached and disposing the connection rolls back the pending
        /// transaction.
        /// </summary>
        public int SalvarRegistro(string _IdContaMesa, string nomeMesa, string codVendedor, string codGuia,
        List<CardapioItens> dg, string quantidadePessoas, int idPessoa, string TipoMesa, decimal TaxaEntrega)
        {
            int idContaMesa = 0;
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmContaMesaDAO = new ContaMesaDAO(conn_TRAN);
                    rmContaMesaItensDAO = new ContaMesaItensDAO(conn_TRAN);
                    rmMesaDAO = new MesaDAO(conn_TRAN);
                    rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                    // The DAO fields above are bound to conn_TRAN before the transaction starts;
                    // the private helpers below read them and tran from the fields, so this order
                    // is required.
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                    //*****************************

                    if (_IdContaMesa != "")
                    {
                        IdContaMesa = Convert.ToInt32(_IdContaMesa);
                    }
                    else
                    {
                        IdContaMesa = 0;
                    }

                    if (IdContaMesa == 0)
                    {
                        // After this call IdContaMesa holds the id read back from the saved model,
                        // so the audit text and the item inserts below use the new account id.
                        idContaMesa = SalvarRegistroContaMesa(nomeMesa, codVendedor, codGuia, quantidadePessoas, IdContaMesa, idPessoa, TaxaEntrega, TipoMesa);
                        string Descricao = "Abertura Conta:" + IdContaMesa.ToString() + " Mesa: " + nomeMesa;
                        // Only opening an account writes an audit row; updating an existing
                        // account in the else branch writes none.
                        Auditoria(ConfigFrenteCaixa.IdOperador, "Abertura Conta", Descricao, "FrmGerenciadorMesa", tran, rmAuditoriaDAO);
                        // Items go in after the account, because SalvarRegistroContaMesaItem takes
                        // conta_mesa_id from the IdContaMesa field.
                        SalvarRegistroContaMesaItem(dg);
                    }
                    else
                    {
                        idContaMesa = SalvarRegistroContaMesa(nomeMesa, codVendedor, codGuia, quantidadePessoas, IdContaMesa, idPessoa, TaxaEntrega, TipoMesa);
                        SalvarRegistroContaMesaItem(dg);
                    }
                    // Runs after the item inserts in the same transaction, so the new items are
                    // included in the subtotal.
                    AtualizaSubTotal(IdContaMesa.ToString());

                    // This lookup opens its own connection, outside the transaction, and only
                    // decides between updating and creating the table row.
                    Mesa rmMesa = LocalizarRegistroMesa(nomeMesa);
                    if (rmMesa != null)
                    {
                        // "A" is the status this method gives the table, whether the row exists or
                        // is created just below.
                        AtualizaStatusMesa("A", nomeMesa);
                    }
                    else
                    {
                        CadastraMesa("A", nomeMesa, TipoMesa);
                    }
                    // Nothing written above is kept unless this commit is reached.
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return idContaMesa;
        }

        /// <summary>
        /// In one transaction, runs the DAO's BaixaComandas and then ExcluirRegistroComandas for
        /// the table name, writes an audit row and commits; returns true after the commit, and
        /// failures reach the caller as exceptions rather than as false.
        /// </summary>
        public bool BaixaComandas(ArrayList dg, int idContaMesa, string mesa)
        {
            bool isValid = false;
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmContaMesaDAO = new ContaMesaDAO(conn_TRAN);
                    rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);
                    //*******************************************************
                    isValid = rmContaMesaDAO.BaixaComandas(mesa, tran);
                    // Runs after BaixaComandas on the same table name and transaction, so both
                    // take effect together at the commit.
                    isValid = rmContaMesaDAO.ExcluirRegistroComandas(mesa, tran);
                    string Descricao = "Baixa Comanda Tablets:" + idContaMesa.ToString() + " Mesa: " + mesa;
                    Auditoria(ConfigFrenteCaixa.IdOperador, "Baixa Comandas", Descricao, "FrmGerenciadorMesa", tran, rmAuditoriaDAO);

                    //*******************************************************
                    tran.Commit();
                    isValid = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return isValid;
        }

        /// <summary>
        /// Sets the account subtotal to the sum of quantidade * preco_venda over its items with
        /// pizza_mista = 'N', or 0 through ISNULL when there are none; for items 2 x 10.00 and 1 x
        /// 5.50 the subtotal is 25.50. Runs on conn_TRAN and tran, so it is only valid inside one
        /// of the transactional public methods.
        /// </summary>
        private void AtualizaSubTotal(string IConta)
        {
            try
            {
                string QueryTotal = " Update conta_mesa set subtotal =   ISNULL((SELECT SUM(quantidade * preco_venda) "
                + " FROM conta_mesa_itens WHERE conta_mesa_itens.conta_mesa_id = conta_mesa.conta_mesa_id and pizza_mista = 'N'), 0)  "
                    + " WHERE conta_mesa.conta_mesa_id = " + IConta;
                // Runs inside the current transaction, so the subtotal change commits or rolls
                // back with the item changes.
                UteisDB.ExecutaComandoSQl_Transacao(QueryTotal, conn_TRAN, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the status through the rmMesaDAO field inside tran; the caller must have created
        /// both. This file uses "A" after saving an account and "L" after deleting one.
        /// </summary>
        private void AtualizaStatusMesa(string StatusMesa, string NomeMesa)
        {
            try
            {
                rmMesaDAO.AtualizarStatusMesa(StatusMesa, NomeMesa, tran);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Inserts a table row inside the current transaction, with mesa_criada "S" and
        /// atendimento_balcao "N"; used by SalvarRegistro when no table with that name exists.
        /// </summary>
        private void CadastraMesa(string StatusMesa, string NomeMesa, string TipoMesa)
        {
            try
            {
                Mesa rmMesa = new Mesa();
                rmMesa.nome_mesa = NomeMesa;
                rmMesa.status_mesa = StatusMesa;
                rmMesa.mesa_criada = "S";
                rmMesa.tipo = TipoMesa;
                rmMesa.atendimento_balcao = "N";
                rmMesaDAO.InserirRegistro(rmMesa, tran);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the account model and inserts it when IdConta is 0 or updates it otherwise, then
        /// stores the model's conta_mesa_id in IdContaMesa and returns it. Empty strings for people
        /// count, guide or seller leave those fields at their defaults (guia_id stays 0);
        /// non-numeric text makes Convert.ToInt32 throw.
        /// </summary>
        private int SalvarRegistroContaMesa(string nomeMesa, string codVendedor, string codGuia, string quantidadePessoas,
            int IdConta, int idPessoa, decimal TaxaEntrega,string TipoMesa)
        {
            int _IdConta = 0;
            try
            {
                ContaMesa rmContaMesa = new ContaMesa();

                rmContaMesa.nome_mesa = nomeMesa;
                // Movement date comes from the server clock, not the local machine.
                rmContaMesa.data_movimento = UteisForms.DataServidor();
                rmContaMesa.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                rmContaMesa.guia_id = 0;
                rmContaMesa.pessoa_id = idPessoa;
                rmContaMesa.turno_id = 0;
                rmContaMesa.empresa_id = UteisEmpresa.IdEmpresa;
                rmContaMesa.taxa_entrega = TaxaEntrega;
                rmContaMesa.tipo_mesa = TipoMesa;

                if (quantidadePessoas != "")
                {
                    rmContaMesa.quantidade_pessoas = Convert.ToInt32(quantidadePessoas);
                }

                if (codGuia != "")
                {
                    rmContaMesa.guia_id = Convert.ToInt32(codGuia);
                }

                if (codVendedor != "")
                {
                    rmContaMesa.vendedor_id = Convert.ToInt32(codVendedor);
                }

                // Only the update path sets the account id, the change date and user, and status
                // "N"; an insert leaves the id to the DAO.
                if (IdConta != 0)
                {
                    // Atualiza
                    rmContaMesa.conta_mesa_id = IdConta;
                    // The change date also comes from the server clock.
                    rmContaMesa.data_ultima_alteracao = UteisForms.DataServidor();
                    rmContaMesa.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                    rmContaMesa.conta_mesa_status = "N";
                    rmContaMesaDAO.AtualizarRegistro(rmContaMesa, tran);
                }
                else
                {
                    // insere
                    rmContaMesaDAO.InserirRegistro(rmContaMesa, tran);
                }
                // The id is read back from the model after the DAO call; on insert this is
                // whatever id the DAO placed in the model.
                IdContaMesa = rmContaMesa.conta_mesa_id;
                _IdConta = IdContaMesa;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _IdConta;
        }

        /// <summary>
        /// Inserts each item under the account in IdContaMesa, so it must run after
        /// SalvarRegistroContaMesa. Returns true when it finishes; any failure is rethrown after
        /// the flag is set.
        /// </summary>
        private bool SalvarRegistroContaMesaItem(List<CardapioItens> dg)
        {
            bool isValid = true;
            try
            {
                foreach (var item in dg)
                {
                    ContaMesaItens rmContaMesaItens = new ContaMesaItens();
                    rmContaMesaItens.conta_mesa_id = IdContaMesa;
                    rmContaMesaItens.quantidade = item.quantidade;
                    rmContaMesaItens.preco_venda = item.preco_venda;
                    rmContaMesaItens.observacoes = item.observacao;
                    rmContaMesaItens.cardapio_id = item.cardapio_id;
                    rmContaMesaItens.vendedor_id = item.vendedor_id;
                    rmContaMesaItens.comissao_garcon = item.comissao_garcon;
                    rmContaMesaItens.comissao_guia = item.comissao_guia;
                    // An empty or null pizza_mista is stored as "N", which is the value the
                    // subtotal query and the bill item query select on.
                    if (item.pizza_mista == "" || item.pizza_mista == null)
                    {
                        rmContaMesaItens.pizza_mista = "N";
                    }
                    else
                    {
                        rmContaMesaItens.pizza_mista = item.pizza_mista;
                    }                  

                    rmContaMesaItens.lugar = item.lugar;
                    // Entries whose origem is "pizza" are built but not inserted, so they never
                    // reach conta_mesa_itens.
                    if(item.origem != "pizza")
                        rmContaMesaItensDAO.InserirRegistro(rmContaMesaItens, tran);
                }
            }
            catch (Exception)
            {
                isValid = false;
                throw;
            }
            return isValid;
        }

        /// <summary>
        /// Unlike the other lookups, errors here are shown in a message box and null is returned
        /// instead of an exception.
        /// </summary>
        private Pessoa LocalizaPessoa(int IdPessoa)
        {
            Pessoa rmPessoa = null;
            try
            {
                using (var cn = new ConexaoSql().Open())
                {
                    PessoaDAO rmPessoaDAO = new PessoaDAO(cn);
                    rmPessoa = rmPessoaDAO.LocalizarRegistro(IdPessoa);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return rmPessoa;
        }

        #endregion Salva registro

        #region Operações da Mesa

        /// <summary>
        /// tipoCampo 0 searches by table name and status; any other value searches by account id
        /// and ignores status.
        /// </summary>
        public ContaMesa LocalizarRegistroContaMesa(string busca, int tipoCampo, string status)
        {
            ContaMesa rmContaMesa = null;
            try
            {
                using (var cn = new ConexaoSql().Open())
                {
                    ContaMesaDAO rmContaMesaDAO = new ContaMesaDAO(cn);
                    // Busca pelo Nome da Mesa
                    if (tipoCampo == 0)
                    {
                        rmContaMesa = rmContaMesaDAO.LocalizarRegistro(busca, status);
                    }
                    else
                    {
                        // Busca pelo Id da Conta Mesa
                        rmContaMesa = rmContaMesaDAO.LocalizarRegistroContaMesaId(busca);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return rmContaMesa;
        }

        /// <summary>
        /// Opens its own connection for a lookup by table name, independent of any transaction in
        /// progress.
        /// </summary>
        public Mesa LocalizarRegistroMesa(string nomeMesa)
        {
            Mesa rmMesa = null;
            try
            {
                using (var cn = new ConexaoSql().Open())
                {
                    MesaDAO rmMesaDAO = new MesaDAO(cn);
                    rmMesa = rmMesaDAO.LocalizarRegistroNome(nomeMesa);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return rmMesa;
        }

        /// <summary>
        /// In one transaction writes the audit row first, then deletes the account and sets the
        /// table to "L"; returns true after the commit and false on any exception, in which case
        /// nothing is committed. model must carry valor_total, which goes into the audit text.
        /// </summary>
        public bool ExcluirContaMesa(string conta, string mesa, string nomeForm, ContaMesa model)
        {
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmContaMesaDAO = new ContaMesaDAO(conn_TRAN);
                    rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                    rmMesaDAO = new MesaDAO(conn_TRAN);
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);
                    //***********************************************************************************
                    string Descricao = "Exc. Conta: " + conta + " mesa:" + mesa + " Total Conta: " + model.valor_total.ToString();
                    Auditoria(ConfigFrenteCaixa.IdOperador, "Exclusão Conta", Descricao, nomeForm, tran, rmAuditoriaDAO);
                    // Deletion and the status change share tran, so a failed status update also
                    // leaves the account in place.
                    rmContaMesaDAO.ExcluirRegistro(model, tran);
                    // Muda o Status da Mesa quando a conta for cancelada.
                    AtualizaStatusMesa("L", mesa);
                    //***********************************************************************************
                    tran.Commit();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Records an audit entry with the server date and current company. With a transaction it
        /// uses the given DAO so the entry commits or rolls back with the caller's work; with null
        /// it opens its own connection and inserts without a transaction.
        /// </summary>
        public void Auditoria(int IdUsuario, string Operacao, string Descricao, string nomeForm, SqlTransaction _TRAN, AuditoriaDAO rmAuditoriaDAO)
        {
            try
            {
                Auditoria rmAuditoria = new Auditoria();
                rmAuditoria.usuario_id = IdUsuario;
                rmAuditoria.data_cadastro = UteisForms.DataServidor();
                rmAuditoria.nome_form = nomeForm;
                rmAuditoria.operacao = Operacao;
                rmAuditoria.descricao = Descricao;
                rmAuditoria.empresa_id = UteisEmpresa.IdEmpresa;
                if (_TRAN != null)
                {
                    rmAuditoria = rmAuditoriaDAO.InserirRegistro(rmAuditoria, _TRAN);
                }
                else
                {
                    using (var cn = new ConexaoSql().Open())
                    {
                        rmAuditoria = new AuditoriaDAO(cn).InserirRegistro(rmAuditoria, null);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// In one transaction deletes the item and its child items, writes an audit row under
        /// IdLogin, recomputes the subtotal and commits; returns false on any exception, with
        /// nothing committed.
        /// </summary>
        public bool ExcluirContasItem(int IdContaMesaItens, ContaMesaItens model, string NomeForm, int IdLogin)
        {
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmContaMesaDAO = new ContaMesaDAO(conn_TRAN);
                    rmContaMesaItensDAO = new ContaMesaItensDAO(conn_TRAN);
                    rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                    // Order matters: the deletions come before AtualizaSubTotal so the removed
                    // item and its children no longer count in the new subtotal.
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);
                    //*************************************************************************
                    // ORIGEM MESA 
                    rmContaMesaItensDAO.ExcluirRegistro(model, tran);
                    // filhos
                    rmContaMesaItensDAO.ExcluirRegistroFilhos(model, tran);
                    string Descricao = "Exc. item - Conta:" + model.conta_mesa_id.ToString() + " Mesa: " + model.nome_mesa
                        + " IdProduto:" + model.cardapio_id + "-" + model.nome_cardapio + " qte.:" + model.quantidade.ToString();
                    Auditoria(IdLogin, "Exclusão Item", Descricao, NomeForm, tran, rmAuditoriaDAO);
                    // The subtotal is recalculated for the item's own account id taken from the
                    // model.
                    AtualizaSubTotal(model.conta_mesa_id.ToString());
                    tran.Commit();

                    //*************************************************************************
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        #endregion Operações da Mesa

        #region Imprimir conta

        /// <summary>
        /// Loads the bill rows of an account into LeitorItens: only items with pizza_mista = 'N',
        /// joined to product and unit, with valor_total computed in SQL (3 x 4.50 gives 13.50). On
        /// error a message box is shown and LeitorItens keeps its earlier value.
        /// </summary>
        private void DadosItens(int IdNota)
        {
            string strSql = " SELECT p.produto_id, I.quantidade , I.preco_venda , (I.quantidade * I.preco_venda)  as valor_total , "
                + " i.valor_desconto, i.valor_taxa_servico, P.EAN_PRINCIPAL, P.nome_produto, U.sigla_saida, i.observacoes "
                + "    FROM conta_mesa_itens I(NOLOCK) "
                + " INNER JOIN produto P (NOLOCK)ON(P.produto_id = I.cardapio_id) "
                + " INNER JOIN unidade_medida U (NOLOCK)ON(U.unidade_medida_id = P.unidade_medida_id) "
                + " WHERE I.pizza_mista = 'N' AND I.conta_mesa_id =  " + IdNota;
            try
            {
                LeitorItens = UteisForms.getDataTable(strSql);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Prints one order slip per printer: first loads the account for the slip header, then
        /// sorts the caller's list and rebinds the grid, then collects the printer names from the
        /// grid, and prints each printer's rows. The grid must be sorted before the names are
        /// collected, since they are read from its rows.
        /// </summary>
        public void SetaDadosImpressao(int idConta, List<ImprimeComanda> ListaImprimeComanda, DataGridView _gridCardapioImpressora)
        {
            // Seta no model da Conta Mesa as informações sobre a mesa
            SetaContaMesa(idConta);
            // Ordena a Grid pelo nome da impressora
            OrdenaGridImpressao(ListaImprimeComanda, _gridCardapioImpressora);
            // Monta o uma lista com as impressoras existentes na Grid
            List<string> ListaImpressoras = MontaListaImpressora(_gridCardapioImpressora);
            // A print failure for one printer is logged inside ImprimeComanda, so the loop
            // continues with the next printer.
            foreach (var impressora in ListaImpressoras)
            {
                DadosImpressao(impressora, _gridCardapioImpressora);
            }
        }

        /// <summary>
        /// Reads the printer name from column 0 of each grid row and removes duplicates, giving one
        /// entry per printer.
        /// </summary>
        private List<string> MontaListaImpressora(DataGridView _gridCardapioImpressora)
        {
            List<string> ListaImpressoras = new List<string>();
            for (int i = 0; i < _gridCardapioImpressora.Rows.Count; i++)
            {
                string strImpressoras = _gridCardapioImpressora.Rows[i].Cells[0].Value.ToString();
                ListaImpressoras.Add(strImpressoras);
            }
            return ListaImpressoras.Distinct<string>().ToList();
        }

        /// <summary>
        /// Copies the grid rows whose column 0 equals this printer into ListaImpressao (column 1
        /// item name, column 2 quantity, column 3 note) and prints only if at least one row
        /// matched. A new PrintDocument and zeroed counters make each printer's job start on page
        /// 1.
        /// </summary>
        private void DadosImpressao(string impressora, DataGridView gridCardapioImpressora)
        {
            bool ImprimeConta = false;
            ListaImpressao = new ArrayList();
            rmListaImpressaoComanda = new ListaImpressaoComanda();
            for (int i = 0; i < gridCardapioImpressora.Rows.Count; i++)
            {
                if (gridCardapioImpressora.RowCount > 0)
                {
                    if (i == 0)
                    {
                        ListaImpressao = new ArrayList();
                    }

                    if (gridCardapioImpressora.Rows[i].Cells[0].Value.ToString() == impressora)
                    {
                        rmListaImpressaoComanda = new ListaImpressaoComanda();
                        rmListaImpressaoComanda.nome_impressora = gridCardapioImpressora.Rows[i].Cells[0].Value.ToString();
                        rmListaImpressaoComanda.nome_cardapio = gridCardapioImpressora.Rows[i].Cells[1].Value.ToString();
                        // The quantity is converted from the cell's text with Convert.ToDecimal,
                        // so the text must be a number in the current culture's format.
                        rmListaImpressaoComanda.quantidade = Convert.ToDecimal(gridCardapioImpressora.Rows[i].Cells[2].Value.ToString());
                        rmListaImpressaoComanda.observacao = gridCardapioImpressora.Rows[i].Cells[3].Value.ToString();
                        ListaImpressao.Add(rmListaImpressaoComanda);
                        ImprimeConta = true;
                    }
                }   
            }
            if (ImprimeConta)
            {
                oPrintDocument = new PrintDocument();
                PaginaAtual = 0;
                NovaImpressao = 0;
                ImprimeComanda(impressora);
            }
        }

        /// <summary>
        /// lista refers to the same object as ListaImprimeComanda, so the caller's list is sorted
        /// in place. Null printer names come first, then names by string comparison; for example
        /// "Cozinha", null, "Bar" becomes null, "Bar", "Cozinha".
        /// </summary>
        private DataGridView OrdenaGridImpressao(List<ImprimeComanda> ListaImprimeComanda, DataGridView gridCardapioImpressora)
        {
            List<ImprimeComanda> lista = new List<ImprimeComanda>();
            lista = ListaImprimeComanda;
            lista.Sort((x, y) =>
            {
                if (x.nome_impressora == null && y.nome_impressora == null)
                    return 0;
                else if (x.nome_impressora == null)
                    return -1;
                else if (y.nome_impressora == null)
                    return 1;
                else
                    return x.nome_impressora.CompareTo(y.nome_impressora);
            });
            // Clearing DataSource first makes the grid rebind even when the sorted list is the
            // instance already bound.
            gridCardapioImpressora.DataSource = null;
            gridCardapioImpressora.DataSource = lista;
            return gridCardapioImpressora;
        }

        /// <summary>
        /// IdContaMesa is zeroed first so a failed or empty lookup leaves 0. The lookup is by
        /// account id (tipoCampo 1), so the "N" status argument is not used; errors appear in a
        /// message box.
        /// </summary>
        private void SetaContaMesa(int idConta)
        {
            IdContaMesa = 0;
            try
            {
                rmContaMesa = LocalizarRegistroContaMesa(idConta.ToString(), 1, "N");
                if (rmContaMesa != null)
                {
                    IdContaMesa = rmContaMesa.conta_mesa_id;
                    Status_mesa = rmContaMesa.status_mesa;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Caminho is used as the printer name; Print raises PrintPage once per page before
        /// returning, and the document is disposed afterwards. Errors are written to the log file
        /// rather than thrown.
        /// </summary>
        private void ImprimeComanda(string Caminho)
        {
            try
            {
                oPrintDocument.PrinterSettings.PrinterName = Caminho;
                oPrintDocument.PrintPage += new PrintPageEventHandler(this.pdImprimeComanda);
                oPrintDocument.Print();
                oPrintDocument.Dispose();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "ImprimeComanda() - Erro: " + ex.Message);
            }
        }

        /// <summary>
        /// Draws one page of an order slip: page 1 starts with company data, table, account, waiter
        /// and date, then each entry of ListaImpressao is drawn with its name, quantity and
        /// optional notes, moving down 15 units per line while linhasUtilizadas counts the lines.
        /// </summary>
        private void pdImprimeComanda(object sender, PrintPageEventArgs e)
        {
            float nroLinhasPagina = 0;
            float linha = 0;
            int linhasUtilizadas = 0;
            float coluna = 5F;

            Pen caneta = new Pen(Color.Black, 1);
            Font fonteArial20NegritoSublinadoNota = null;
            Font fonteArial20NegritoSublinado = new Font("Consolas", (float)12, FontStyle.Bold);
            Font fonteArial24Negrito = new Font("Consolas", (float)13.0, FontStyle.Bold);
            Font fonteArial16Negrito = new Font("Consolas", (float)12, FontStyle.Bold);
            Font fonteArial9 = new Font("Consolas", 8);
            Font fonteArial09 = new Font("Consolas", (float)9);

            StringFormat alinhadoDireita = new StringFormat();
            alinhadoDireita.Alignment = StringAlignment.Far;
            alinhadoDireita.LineAlignment = StringAlignment.Far;

            StringFormat alinhadoCentro = new StringFormat();
            alinhadoCentro.Alignment = StringAlignment.Center;
            alinhadoCentro.LineAlignment = StringAlignment.Center;

            linhasUtilizadas = 0;
            PaginaAtual++;
            if (PaginaAtual == 1)
            {
                linha = 15;

                e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, fonteArial20NegritoSublinado, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15; linhasUtilizadas++;

                e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, fonteArial09, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;

                e.Graphics.DrawString(UteisEmpresa.Bairro, fonteArial09, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;

                e.Graphics.DrawString(UteisEmpresa.Cidade, fonteArial09, Brushes.Black, coluna + 4, linha, new StringFormat());
                e.Graphics.DrawString(UteisEmpresa.Telefone, fonteArial09, Brushes.Black, coluna + 100, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;

                e.Graphics.DrawString(new string('-', 47), fonteArial09, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;

                e.Graphics.DrawString("MESA......: " + rmContaMesa.nome_mesa, fonteArial20NegritoSublinado, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;

                // The account number is padded with zeros to seven digits; id 42 prints as
                // 0000042.
                e.Graphics.DrawString("CONTA....... : " + rmContaMesa.conta_mesa_id.ToString().PadLeft(7,'0'),
                    fonteArial09, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;

                e.Graphics.DrawString("GARÇON...... : " + rmContaMesa.vendedor_id.ToString() + "-" + rmContaMesa.nome_vendedor,
                    fonteArial09, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;

                e.Graphics.DrawString("Data..... : " + UteisForms.DataServidor().ToString(), 
                    fonteArial09, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;

                e.Graphics.DrawString(new string('-', 47), fonteArial09, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;
                e.Graphics.DrawString("***** COMANDA ***** ", fonteArial20NegritoSublinado, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;
                e.Graphics.DrawString(new string('-', 47), fonteArial09, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;
            }
            else
            {
                linhasUtilizadas++;
            }

            // Page capacity in lines is the margin height divided by the 9-point line height,
            // rounded; with a margin height of 900 and a line height of 15 the page holds 60
            // lines.
            nroLinhasPagina = Convert.ToInt32(e.MarginBounds.Height / fonteArial09.GetHeight(e.Graphics));

            if (PaginaAtual > 1)
            {
                // Pages after the first have no header, so they start 30 units down from the top.
                linha = linha + 30;
            }

            // Aqui começa os itens da Conta
            int i = 0;
            foreach (ListaImpressaoComanda rm in ListaImpressao)
            {
                string nomeProduto = rm.nome_cardapio;
                decimal quantidade = rm.quantidade;
                string observacao = rm.observacao;

                string lbl1="", lbl2 = "", lbl3 = "", lbl4 = "", lbl5 = "";

                // Notes are split into 38-character lines, up to five; a 100-character note prints
                // as 38, 38 and 24 characters. Notes of 38 characters or fewer, and notes of 190
                // or more, fall to the else branch and are drawn as a single string.
                if (observacao.Length > 38 && observacao.Length <= 76)
                {
                    lbl1 = observacao.Substring(0, 38);
                    lbl2 = observacao.Substring(38, observacao.Length - 38);
                }
                else if (observacao.Length > 76 && observacao.Length <= 114)
                {
                    lbl1 = observacao.Substring(0, 38);
                    lbl2 = observacao.Substring(38, 38);
                    lbl3 = observacao.Substring(76, observacao.Length - 76);
                }
                else if (observacao.Length > 114 && observacao.Length <= 152)
                {
                    lbl1 = observacao.Substring(0, 38);
                    lbl2 = observacao.Substring(38, 38);
                    lbl3 = observacao.Substring(76, 38);
                    lbl4 = observacao.Substring(114, observacao.Length - 114);
                }
                else if (observacao.Length > 152 && observacao.Length < 190)
                {
                    lbl1 = observacao.Substring(0, 38);
                    lbl2 = observacao.Substring(38, 38);
                    lbl3 = observacao.Substring(76, 38);
                    lbl4 = observacao.Substring(114, 38);
                    lbl5 = observacao.Substring(152, observacao.Length - 152);
                }
                else
                {
                    lbl1 = observacao;
                }

                e.Graphics.DrawString(nomeProduto, fonteArial20NegritoSublinado, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha+=15;
                linhasUtilizadas++;
                e.Graphics.DrawString("Quantidade :" + quantidade.ToString("###,##0.00"), fonteArial20NegritoSublinado, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha += 15;
                linhasUtilizadas++;

                // The notes block, with its heading and closing dashes, is drawn only for a
                // non-empty note.
                if (observacao != "")
                {
                    e.Graphics.DrawString("--------- OBSERVACOES --------- :", fonteArial09, Brushes.Black, coluna + 4, linha, new StringFormat());
                    linha += 15;
                    linhasUtilizadas++;
                    e.Graphics.DrawString(lbl1, fonteArial09, Brushes.Black, coluna + 4, linha, new StringFormat());
                    if (lbl2 != "")
                    {
                        linha += 15;
                        linhasUtilizadas++;
                        e.Graphics.DrawString(lbl2, fonteArial09, Brushes.Black, coluna + 4, linha, new StringFormat());
                    }
                    if(lbl3 != "")
                    {
                        linha += 15;
                        linhasUtilizadas++;
                        e.Graphics.DrawString(lbl3, fonteArial09, Brushes.Black, coluna + 4, linha, new StringFormat());
                    }
                    if (lbl4 != "")
                    {
                        linha += 15;
                        linhasUtilizadas++;
                        e.Graphics.DrawString(lbl4, fonteArial09, Brushes.Black, coluna + 4, linha, new StringFormat());
                    }
                    if (lbl5 != "")
                    {
                        linha += 15;
                        linhasUtilizadas++;
                        e.Graphics.DrawString(lbl5, fonteArial09, Brushes.Black, coluna + 4, linha, new StringFormat());
                    }
                    
                    linha += 15;
                    linhasUtilizadas++;
                    e.Graphics.DrawString(new string('-', 47), fonteArial09, Brushes.Black, coluna + 4, linha, new StringFormat());
                }
                
                linha += 15;
                linhasUtilizadas++;
                e.Graphics.DrawString(new string('-', 47), fonteArial09, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha += 15;
                linhasUtilizadas++;
                i++;
            }
            // Another page is requested when the lines used plus two exceed the page capacity;
            // otherwise the job ends only while NovaImpressao is 0.
            if (linhasUtilizadas + 2 > nroLinhasPagina)
            {
                e.HasMorePages = true;
            }
            else
            {
                if (NovaImpressao == 0)
                {
                    e.HasMorePages = false;
                }
            }
        }

        /// <summary>The account printed Vias times, as the bill-closing, account-search and POS screens ask.</summary>
        public void ImprimeConta(int IdContaMesa, string mesa, string status, int Vias, bool Reimpressao, int IdNota)
        {
            // Each copy is a separate print job through the two-argument overload, so the account
            // and its items are read again for every copy; Vias of 0 or less prints nothing.
            for (int i = 0; i < Vias; i++) ImprimeConta(mesa, status);
        }

        /// <summary>
        /// Finds the open account by table name and status, loads its person and its item rows,
        /// resets the page and row counters and prints the bill on
        /// ConfigFrenteCaixa.ImpressoraPadrao. When no account matches, reading pessoa_id throws
        /// and the exception reaches the caller.
        /// </summary>
        public void ImprimeConta(string mesa, string status)
        {
            try
            {
                rmContaMesa = LocalizarRegistroContaMesa(mesa, 0, status);
                rmPessoa = LocalizaPessoa(rmContaMesa.pessoa_id);
                DadosItens(rmContaMesa.conta_mesa_id);
                UltimoItem = 0;
                PaginaAtual = 0;
                NovaImpressao = 0;
                // Starting at row 0 makes the first page begin with the first item even after an
                // earlier job.
                registro_atual = 0;
                oPrintDocument = new PrintDocument();
                // The handler is attached to the new document only, so a single job raises
                // pdImpressaoConta and nothing else.
                oPrintDocument.PrintPage += new PrintPageEventHandler(this.pdImpressaoConta);
                oPrintDocument.PrinterSettings.PrinterName = ConfigFrenteCaixa.ImpressoraPadrao;
                oPrintDocument.Print();
                oPrintDocument.Dispose();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Draws one page of the bill: page 1 carries the header, customer or waiter data and
        /// column headings, then item rows fill the page from registro_atual, and the totals are
        /// drawn on the page where the rows end with room left.
        /// </summary>
        private void pdImpressaoConta(object sender, PrintPageEventArgs e)
        {
            float nroLinhasPagina = 0;
            float linha = 0;
            int linhasUtilizadas = 0;
            float coluna = 5F;

            Pen caneta = new Pen(Color.Black, 1);
            Font fonteArial09NegritoSublinado = null;
            Font fonteArial20NegritoSublinado = null;
            Font fonteArial24Negrito = null;
            fonteArial09NegritoSublinado = new Font("Consolas", (float)9, FontStyle.Bold);
            fonteArial20NegritoSublinado = new Font("Consolas", (float)13, FontStyle.Bold);
            fonteArial24Negrito = new Font("Consolas", (float)12, FontStyle.Bold);
            Font fonteArial16Negrito = new Font("Consolas", (float)12, FontStyle.Bold);

            Font fonteLegenda = new Font("Consolas", 8);
            Font fonteReguColuna = new Font("Consolas", (float)9);

            StringFormat alinhadoDireita = new StringFormat();
            alinhadoDireita.Alignment = StringAlignment.Far;
            alinhadoDireita.LineAlignment = StringAlignment.Far;

            StringFormat alinhadoCentro = new StringFormat();
            alinhadoCentro.Alignment = StringAlignment.Center;
            alinhadoCentro.LineAlignment = StringAlignment.Center;

            linhasUtilizadas = 0;
            PaginaAtual++;

            if (PaginaAtual == 1)
            {
                linha = 15;
                e.Graphics.DrawString("***NÃO É VALIDO COMO DOCUMENTO FISCAL****", fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15; linhasUtilizadas++;
                // Table type "D" adds a delivery banner here and, further down, customer address
                // lines and the delivery fee in place of the service fee.
                if (rmContaMesa.tipo_mesa == "D")
                {
                    e.Graphics.DrawString("*** NOTA DE ENTREGA ****", fonteArial24Negrito, Brushes.Black, coluna + 4, linha, new StringFormat());
                    linha = linha + 15; linhasUtilizadas++;
                }
                e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, fonteArial24Negrito, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15; linhasUtilizadas++;

                e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;

                e.Graphics.DrawString(UteisEmpresa.Bairro, fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;

                e.Graphics.DrawString(UteisEmpresa.Cidade, fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                e.Graphics.DrawString(UteisEmpresa.Telefone, fonteReguColuna, Brushes.Black, coluna + 100, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;

                e.Graphics.DrawString(new string('-', 47), fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;
                // Takes the first 10 characters of the server date text and the first 8 of the
                // server time text.
                e.Graphics.DrawString("IMPRESSÃO......: " + UteisForms.DataServidor().ToString().Substring(0, 10) +
                    "/" + UteisForms.HoraServidor().ToString().Substring(0, 8), fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;

                // With a shift set, the movement date, shift and operator come from
                // ConfigFrenteCaixa; otherwise only the server date is shown as movement date.
                if (ConfigFrenteCaixa.Turno != null)
                {
                    e.Graphics.DrawString("DATA MOVIMENTO :" + UteisForms.formataData(ConfigFrenteCaixa.DataMovimento.ToString()), fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                    linha = linha + 15;
                    linhasUtilizadas++;
                    e.Graphics.DrawString("TURNO......... : " + ConfigFrenteCaixa.Turno, fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                    linha = linha + 15;
                    linhasUtilizadas++;
                    e.Graphics.DrawString("OPERADOR..... .: " + ConfigFrenteCaixa.IdOperador.ToString() + " - " + ConfigFrenteCaixa.NomeOperador.ToString(), fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                    linha = linha + 15;
                    linhasUtilizadas++;

                }
                else
                {
                    e.Graphics.DrawString("DATA MOVIMENTO :" + UteisForms.formataData(UteisForms.DataServidor().ToString()), fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                    linha = linha + 15;
                    linhasUtilizadas++;
                }

                e.Graphics.DrawString("CONTA ....... .: " + rmContaMesa.conta_mesa_id.ToString(), fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;
                e.Graphics.DrawString("MESA. ....... .: " + rmContaMesa.nome_mesa.ToString(), fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;
                // tempo em que ficou na mesa
                string hora = "";
                // Time at the table is the current server clock time minus the account's creation
                // clock time. Hours, minutes and seconds are parsed from positions 0, 3 and 6, so
                // both texts must be in a two-digit hh:mm:ss layout. Dates are ignored: opened
                // 20:15:00 and printed 21:40:30 gives 01:25:30, while opened 23:50:00 and printed
                // 00:10:00 gives -23:40:00.
                string hora_a = UteisForms.HoraServidor().ToString().Substring(0, 8);
                string hora_c = Convert.ToDateTime(rmContaMesa.data_cadastro).ToLongTimeString();
                TimeSpan tempo1 = new TimeSpan(Convert.ToInt32(hora_c.Substring(0, 2)), Convert.ToInt32(hora_c.Substring(3, 2)), Convert.ToInt32(hora_c.Substring(6, 2)));
                TimeSpan tempo2 = new TimeSpan(Convert.ToInt32(hora_a.Substring(0, 2)), Convert.ToInt32(hora_a.Substring(3, 2)), Convert.ToInt32(hora_a.Substring(6, 2)));
                TimeSpan tempo3 = tempo2 - tempo1;
                e.Graphics.DrawString("Tempo Permanencia: " + tempo3.ToString(), fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;

                if (rmContaMesa.tipo_mesa == "D")
                {
                    // The hora variable is reused here to hold the customer id and name.
                    hora = rmPessoa.pessoa_id.ToString() + " - " + rmPessoa.nome_pessoa.ToString();
                    e.Graphics.DrawString("CLIENTE ....... .: " + hora, fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                    linha = linha + 15;
                    linhasUtilizadas++;
                    e.Graphics.DrawString("ENDEREÇO : " + rmPessoa.EnderecoPessoa.logradouro + " " + rmPessoa.EnderecoPessoa.numero, fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                    linha = linha + 15;
                    linhasUtilizadas++;
                    e.Graphics.DrawString("Bairro : " + rmPessoa.EnderecoPessoa.bairro, fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                    linha = linha + 15;
                    linhasUtilizadas++;
                    // A complement longer than 25 characters is split into the first 25 and the
                    // rest on a second line; a 40-character complement prints as 25 and then 15
                    // characters. The remainder is not split further.
                    if (rmPessoa.EnderecoPessoa.complemento.Trim() != "")
                    {
                        string compl1 = "";
                        string compl2 = "";
                        if (rmPessoa.EnderecoPessoa.complemento.Length > 25)
                        {
                            compl1 = rmPessoa.EnderecoPessoa.complemento.Substring(0, 25);
                            compl2 = rmPessoa.EnderecoPessoa.complemento.Substring(25, rmPessoa.EnderecoPessoa.complemento.Length - 25);
                        }
                        else
                        {
                            compl1 = rmPessoa.EnderecoPessoa.complemento;
                        }
                        e.Graphics.DrawString("Complem. : " + compl1, fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                        linha = linha + 15;
                        linhasUtilizadas++;
                        if (compl2 != "")
                        {
                            e.Graphics.DrawString(compl2, fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                            linha = linha + 15;
                            linhasUtilizadas++;
                        }
                    }
                    // The reference text follows the same 25-character split as the complement.
                    if (rmPessoa.EnderecoPessoa.referencia.Trim() != "")
                    {
                        string ref1 = "";
                        string ref2 = "";
                        if (rmPessoa.EnderecoPessoa.referencia.Length > 25)
                        {
                            ref1 = rmPessoa.EnderecoPessoa.referencia.Substring(0, 25);
                            ref2 = rmPessoa.EnderecoPessoa.referencia.Substring(25, rmPessoa.EnderecoPessoa.referencia.Length - 25);
                        }
                        else
                        {
                            ref1 = rmPessoa.EnderecoPessoa.referencia;
                        }
                        e.Graphics.DrawString("Referencia : " + ref1, fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                        linha = linha + 15;
                        linhasUtilizadas++;
                        if (ref2 != "")
                        {
                            e.Graphics.DrawString(ref2, fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                            linha = linha + 15;
                            linhasUtilizadas++;
                        }
                    }
                    // The phone line is drawn only when the mobile number is not blank.
                    if (rmPessoa.ContatoPessoa.telefone_celular.Trim() != "")
                    {
                        e.Graphics.DrawString("TELEFONE : " + rmPessoa.ContatoPessoa.telefone_celular, fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                        linha = linha + 15;
                        linhasUtilizadas++;
                    }
                }
                else
                {
                    // Tables of any other type show the waiter instead of the customer data.
                    e.Graphics.DrawString("GARÇON....... .: " + rmContaMesa.vendedor_id.ToString() + " - " + rmContaMesa.nome_vendedor.ToString(), fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                    linha = linha + 15;
                    linhasUtilizadas++;
                }

                e.Graphics.DrawString(new string('=', 47), fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;
                e.Graphics.DrawString(new string('-', 47), fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;
                e.Graphics.DrawString("Item", fonteArial09NegritoSublinado, Brushes.Black, coluna + 4, linha, new StringFormat());
                e.Graphics.DrawString("Codigo", fonteArial09NegritoSublinado, Brushes.Black, coluna + 38, linha, new StringFormat());
                e.Graphics.DrawString("Descrição", fonteArial09NegritoSublinado, Brushes.Black, coluna + 125, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;
                e.Graphics.DrawString("Qtde", fonteArial09NegritoSublinado, Brushes.Black, coluna + 4, linha, new StringFormat());
                e.Graphics.DrawString("Pr.Venda", fonteArial09NegritoSublinado, Brushes.Black, coluna + 100, linha, new StringFormat());
                e.Graphics.DrawString("Desc.", fonteArial09NegritoSublinado, Brushes.Black, coluna + 180, linha, new StringFormat());
                e.Graphics.DrawString("Total", fonteArial09NegritoSublinado, Brushes.Black, coluna + 230, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;
                e.Graphics.DrawString(new string('-', 47), fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                linha = linha + 15;
                linhasUtilizadas++;
            }
            else
            {
                linhasUtilizadas++;
            }

            // Capacity is the margin height over the 9-point line height, as in the order slip.
            nroLinhasPagina = Convert.ToInt32(e.MarginBounds.Height / fonteReguColuna.GetHeight(e.Graphics));

            if (PaginaAtual > 1)
            {
                linha = linha + 30;
            }

            // Aqui começa os itens da Conta
            int i = 0;
            // Rows are drawn until the page holds as many lines as it fits or the rows run out.
            // Each row takes two lines, three with a note, and the row index lives in
            // registro_atual so the next page continues from the next row.
            while (linhasUtilizadas < nroLinhasPagina && LeitorItens.Rows.Count > registro_atual)
            {
                i++;
                // The item number comes from the local counter i, so numbering starts again at 1
                // on each page.
                int item = i;
                int produto_id = Convert.ToInt32(LeitorItens.Rows[registro_atual]["produto_id"].ToString());
                string nomeProduto = LeitorItens.Rows[registro_atual]["nome_produto"].ToString();
                decimal quantidade = Convert.ToDecimal(LeitorItens.Rows[registro_atual]["quantidade"].ToString());
                decimal preco_venda = Convert.ToDecimal(LeitorItens.Rows[registro_atual]["preco_venda"].ToString());
                decimal valor_total = Convert.ToDecimal(LeitorItens.Rows[registro_atual]["valor_total"].ToString());
                decimal valor_desconto = Convert.ToDecimal(LeitorItens.Rows[registro_atual]["valor_desconto"].ToString());
                string observacoes = LeitorItens.Rows[registro_atual]["observacoes"].ToString();
                e.Graphics.DrawString(item.ToString(), fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                e.Graphics.DrawString(produto_id.ToString(), fonteReguColuna, Brushes.Black, coluna + 28, linha, new StringFormat());
                e.Graphics.DrawString(nomeProduto, fonteReguColuna, Brushes.Black, coluna + 82, linha, new StringFormat());
                if(observacoes != "")
                {
                    linha = linha + 15;
                    linhasUtilizadas++;
                    e.Graphics.DrawString(observacoes, fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                }
                linha = linha + 15;
                linhasUtilizadas++;
                e.Graphics.DrawString(Convert.ToDouble(quantidade).ToString("###,##0.00"), fonteArial09NegritoSublinado, Brushes.Black, coluna + 14, linha, new StringFormat());
                e.Graphics.DrawString(Convert.ToDouble(preco_venda).ToString("###,##0.00"), fonteArial09NegritoSublinado, Brushes.Black, coluna + 90, linha, new StringFormat());
                e.Graphics.DrawString(Convert.ToDouble(valor_desconto).ToString("###,##0.00"), fonteArial09NegritoSublinado, Brushes.Black, coluna + 160, linha, new StringFormat());
                e.Graphics.DrawString(Convert.ToDouble(valor_total).ToString("###,##0.00"), fonteArial09NegritoSublinado, Brushes.Black, coluna + 230, linha, new StringFormat());

                linha = linha + 15;
                linhasUtilizadas++;
                UltimoItem++;
                registro_atual++;
            }

            // Two lines of room are needed after the rows; with less, another page is requested
            // and the totals wait for it.
            if (linhasUtilizadas + 2 > nroLinhasPagina)
            {
                e.HasMorePages = true;
            }
            else
            {
                if (NovaImpressao == 0)
                {
                    // Resetting the row index here means the next job starts from the first item.
                    registro_atual = 0;
                    // Pega os valores da Conta Mesa
                    decimal subtotal = rmContaMesa.subtotal;
                    // The fee is chosen by table type: delivery uses the account's taxa_entrega,
                    // others use subtotal * TaxaServico / 100. Subtotal 80.00 with TaxaServico 10
                    // gives 8.00 and a total of 88.00; a delivery with taxa_entrega 5.00 gives
                    // 85.00.
                    decimal valor_taxa = rmContaMesa.valor_taxa_servico;
                    if (rmContaMesa.tipo_mesa == "D")
                    {
                        valor_taxa = rmContaMesa.taxa_entrega;
                    }
                    else
                    {
                        valor_taxa = subtotal * ConfiguracaoSistema.TaxaServico / 100;
                    }                    
                    decimal total = subtotal + valor_taxa;

                    e.Graphics.DrawString(new string('-', 47), fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                    linha = linha + 15;
                    linhasUtilizadas++;

                    e.Graphics.DrawString("SUB-TOTAL : ", fonteArial09NegritoSublinado, Brushes.Black, coluna + 4, linha, new StringFormat());
                    e.Graphics.DrawString(subtotal.ToString("###,##0.00"), fonteArial09NegritoSublinado, Brushes.Black, coluna + 190, linha, new StringFormat());
                    linha = linha + 15;
                    linhasUtilizadas++;
                    if (rmContaMesa.tipo_mesa == "D")
                    {
                        e.Graphics.DrawString("Tx Entrega: ", fonteArial09NegritoSublinado, Brushes.Black, coluna + 4, linha, new StringFormat());
                        e.Graphics.DrawString(valor_taxa.ToString("###,##0.00"), fonteArial09NegritoSublinado, Brushes.Black, coluna + 190, linha, new StringFormat());
                        linha = linha + 15;
                        linhasUtilizadas++;
                    }
                    else
                    {
                        e.Graphics.DrawString("Tx Serv.  : ", fonteArial09NegritoSublinado, Brushes.Black, coluna + 4, linha, new StringFormat());
                        e.Graphics.DrawString(valor_taxa.ToString("###,##0.00"), fonteArial09NegritoSublinado, Brushes.Black, coluna + 190, linha, new StringFormat());
                        linha = linha + 15;
                        linhasUtilizadas++;
                    }
                    
                    e.Graphics.DrawString("TOTAL R$: ", fonteArial09NegritoSublinado, Brushes.Black, coluna + 4, linha, new StringFormat());
                    e.Graphics.DrawString(total.ToString("###,##0.00"), fonteArial09NegritoSublinado, Brushes.Black, coluna + 190, linha, new StringFormat());
                    linha = linha + 15; linhasUtilizadas++;
                    e.Graphics.DrawString(new string('-', 47), fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                    linha = linha + 15;
                    linhasUtilizadas++;

                    // The per-person amount is shown only for more than one person; 88.00 over 4
                    // people prints 22.00, and 100.00 over 3 prints 33.33 because the format keeps
                    // two decimals.
                    if (rmContaMesa.quantidade_pessoas > 1)
                    {
                        decimal totalPessoa = total / rmContaMesa.quantidade_pessoas;
                        e.Graphics.DrawString("TOTAL p/ Pessoa R$:", fonteArial09NegritoSublinado, Brushes.Black, coluna + 4, linha, new StringFormat());
                        e.Graphics.DrawString(totalPessoa.ToString("###,##0.00"), fonteArial09NegritoSublinado, Brushes.Black, coluna + 190, linha, new StringFormat());
                        linha = linha + 15;
                        linhasUtilizadas++;
                    }
                    
                    e.Graphics.DrawString("NÃO É VALIDO COMO DOCUMENTO FISCAL", fonteReguColuna, Brushes.Black, coluna + 4, linha, new StringFormat());
                    linha = linha + 15;
                    linhasUtilizadas++;

                    e.HasMorePages = false;

                    UltimoItem = 0;
                }
            }
        }

        #endregion Imprimir conta

        /// <summary>
        /// Sets a table's status in a transaction of its own; returns true after the commit and
        /// false on any exception, with nothing committed.
        /// </summary>
        public bool StatusMesaConta(string status, string mesa)
        {
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmMesaDAO = new MesaDAO(conn_TRAN);
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);
                    AtualizaStatusMesa(status, mesa);
                    tran.Commit();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Sector of the table, which picks the kitchen printers; 0 when the table is not found.
        /// </summary>
        public int RetornaSetorMesa(string nomeMesa)
        {
            // LocalizarRegistroMesa passes lookup errors on, so exceptions still reach the caller;
            // only a missing table maps to 0.
            Mesa rmMesa = LocalizarRegistroMesa(nomeMesa);
            return rmMesa != null ? rmMesa.setor_id : 0;
        }

        /// <summary>
        /// Id of the person whose mobile phone is the one given; 0 when there is none.
        /// </summary>
        public int BuscaPessoaPorTelefone(string Telefone)
        {
            // There is no try/catch here, so connection or DAO errors reach the caller; the return
            // sits inside the using block, so the connection is disposed once the id has been
            // read.
            using (var cn = new ConexaoSql().Open())
            {
                Pessoa rmPessoa = new PessoaDAO(cn).LocalizarRegistroTelefone(Telefone);
                return rmPessoa != null ? rmPessoa.pessoa_id : 0;
            }
        }


    }
}
