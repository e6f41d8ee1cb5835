/*
 * Business rules for inventory counts (balanço) and their product lines, backed by the Balanco,
 * BalancoProduto and BalancoEstoque DAOs. CRUD methods open their own connection for each call,
 * check user permissions through UteisForms.Permissoes, write audit rows and show result messages.
 * zerarEstoqueBalanco and EntradaBalanco open a connection and a transaction and store them in
 * fields. They then walk stock or count rows and post one movement per row through
 * atualizaEstoque, which reads those fields. Saving a new count also copies the current stock of
 * the exit location into BalancoEstoque.
 */
using System;
using DAO;
using POJOS;
using DB;
using System.Data;
using System.Collections;
using UTEIS;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace BLL
{
    /// <summary>
    /// Instance state is shared between calls; the transactional methods reset it each time, so one
    /// instance should not run two of them at once.
    /// </summary>
    public class BalancoBll : IBLL<Balanco>
    {
        /// <summary>
        /// Connection, helpers and transaction set up by zerarEstoqueBalanco and EntradaBalanco;
        /// atualizaEstoque depends on rmUteisEstoque and tran being assigned before it runs.
        /// </summary>
        ConexaoSql conexaoSQL_TRAN;
        SqlConnection conn_TRAN;
        MovimentaEstoque rmMovimentaEstoque;
        UteisEstoque rmUteisEstoque;
        ProdutoEstoqueDAO rmProdutoEstoqueDao;
        MovimentaEstoqueDAO rmMovimentaEstoqueDao;
        SqlTransaction tran;

        public void Dispose()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Requires delete ("D") permission. The DAO result is returned, the audit row and the
        /// success message follow the DAO call whatever it returned, and exceptions are rethrown to
        /// the caller.
        /// </summary>
        public bool ExcluirRegistro(Balanco model, string NomeForm)
        {
            bool flagRetorno = false;
			try
			{            
				if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R")==false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                using (SqlConnection conn = new ConexaoSql().Open())
                {
					flagRetorno = new BalancoDAO(conn).ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(),"Balanco","Excluir o registro : "+ model.balanco_id.ToString() + " com data : "+ model.data_balanco.ToString() ,NomeForm,"2",UteisEmpresa.IdEmpresa,null);                    
                    MessageBox.Show("Registro : " + model.balanco_id + " com data : " + model.data_balanco.ToString() + " excluído com sucesso!","Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return flagRetorno ;
        }

        /// <summary>
        /// Returns null for an empty id or one that does not convert to int, without touching the
        /// database.
        /// </summary>
        public Produto LocalizarRegistroProduto(string IdProduto)
        {
            POJOS.Produto rm = null;
			if(IdProduto == "")
			{
				return rm;
			}

			try
			{
				if(UteisForms.ValidaConvertStringTOInt(IdProduto))
				{
					ConexaoSql conexao = new ConexaoSql();
					using(SqlConnection conn = conexao.Open())
					{
                        rm = new ProdutoDAO(conn).LocalizarRegistro(IdProduto, "produto_id",null,UteisEmpresa.IdEmpresa, false);
							conexao.Close();
					}

				}
			}
			catch	(Exception ex)
			{
				throw ex;
			}
			return rm;
        }

        /// <summary>
        /// Counts the lines of a count through its own short-lived connection; exceptions are
        /// rethrown.
        /// </summary>
        public int TotalItens(int IdBalanco)
        {
            int flagRetorno = 0;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    flagRetorno = new BalancoProdutoDAO(conn).TotalItens(IdBalanco);
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flagRetorno;
        }


        /// <summary>
        /// Value total of a count as computed by BalancoProdutoDAO; returns 0 only if the DAO does.
        /// </summary>
        public decimal TotalBalanco(int IdBalanco)
        {
            decimal flagRetorno=0;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    flagRetorno = new BalancoProdutoDAO(conn).TotalBalanco(IdBalanco);
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flagRetorno;
        }

        /// <summary>
        /// "alterar" updates the line; any other action value inserts it. No permission check is
        /// made here, and true is returned once the DAO call completes without throwing.
        /// </summary>
        public bool SalvarRegistroProduto(BalancoProduto model,string _acao, string NomeForm)
        {
            bool flagRetorno = false;
            try
            {
                ConexaoSql conexao= new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    BalancoProdutoDAO dao = new BalancoProdutoDAO(conn);
                    if (_acao == "alterar")
                    {
                        dao.AtualizarRegistro(model);                        
                        flagRetorno = true;
                    }
                    else
                    {
                        dao.InserirRegistro(model);
                        flagRetorno = true;
                    }
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flagRetorno;
        }
        /// <summary>
        /// Same flow as ExcluirRegistro but for a single product line.
        /// </summary>
        public bool ExcluirRegistroProduto(BalancoProduto model, string NomeForm)
        {
            bool flagRetorno = false;
            try
            {
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    flagRetorno = new BalancoProdutoDAO(conn).ExcluirRegistro(model);
                    // The audit row uses the line's usuario_cadastro_id, not the logged-in user,
                    // and records the product id, while the message shows balanco_produto_id.
                    AuditoriaDAO.InsereRegistro(model.usuario_cadastro_id, UteisForms.DataServidor(), "Balanco - Produto", "Excluir o registro : " + model.produto_id.ToString() , NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.balanco_produto_id.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return flagRetorno;
        }

        /// <summary>
        /// Builds a list of the count's products whose counted quantity differs from the value
        /// returned by UteisForms.BalancoProduto. Products with equal quantities are left out.
        /// </summary>
        public ArrayList GeraCritica(int Id, string tipoCritica)
        {

            BalancoCritica rmBalancoCritica = null;
            ArrayList Lista = new ArrayList();
            decimal qtdEstoque=0;
            decimal saldo = 0;
            using (SqlConnection conn = new ConexaoSql().Open())
            {

                foreach (BalancoProduto item in new BalancoProdutoDAO(conn).GeraCritica(Id))
                {
                    // One call per product of the count, each with its own lookup.
                    qtdEstoque = UteisForms.BalancoProduto(item.produto_id,  Id );
                    if (item.quantidade != qtdEstoque)
                    {
                        // For a non-positive item quantity the two values are added, otherwise the
                        // item quantity is subtracted. For example, item 10 and qtdEstoque 7 give
                        // -3, while item -2 and qtdEstoque 5 give 3.
                        if (item.quantidade <= 0)
                        {
                            saldo = item.quantidade + qtdEstoque;
                        }
                        else {
                            saldo = qtdEstoque - item.quantidade;
                        }
                        rmBalancoCritica = new BalancoCritica();
                        rmBalancoCritica.produto_id = item.produto_id;
                        rmBalancoCritica.NomeProduto = item.NomeProduto;
                        rmBalancoCritica.Ean = item.Ean ;
                        // quantidadeBalanco receives the looked-up value and quantidadeEstoque
                        // receives the item's quantity, as assigned here.
                        rmBalancoCritica.quantidadeBalanco= qtdEstoque;
                        rmBalancoCritica.quantidadeEstoque = item.quantidade;
                        rmBalancoCritica.Saldo = saldo;
                        // "0" keeps every difference, and "1" keeps only those whose
                        // quantidadeBalanco is not zero. Any other value yields an empty list.
                        if (tipoCritica=="0") {
                            Lista.Add(rmBalancoCritica);
                        }
                        else if (rmBalancoCritica.quantidadeBalanco != 0 && (tipoCritica == "1")) {
                            Lista.Add(rmBalancoCritica);
                        } 
                        
                        
                    }
                }
            }
            return Lista;

        }


        /// <summary>
        /// Posts one movement per stock row of the exit location to bring it to zero, using the
        /// transaction opened by zerarEstoqueBalanco. The rows are read through a separate
        /// connection.
        /// </summary>
        private Boolean AcertaEstoque(int IdBalanco)
        {
            try
            {
                decimal Quantidade = 0;
                int Operacao = 0;
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    // The filter is built by string concatenation from the configured exit
                    // location id.
                    foreach (ProdutoEstoque rm in new ProdutoEstoqueDAO(conn).TodosRegistros(" WHERE pe.local_estoqueid = " + ConfiguracaoSistema.IdLocalEstoqueSaida))
                    {
                        if (rm != null)
                        {
                            String Cfop = "";
                            // Negative stock is posted as its absolute value with CFOP "1102", and
                            // positive stock as-is with "5102". Both use operation 14, so a
                            // balance of -4 posts 4 with "1102".
                            if (rm.Quantidade < 0)
                            {
                                Quantidade = rm.Quantidade * -1;
                                Operacao = 14;
                                Cfop = "1102";
                            }
                            else {
                                Quantidade = rm.Quantidade;
                                Operacao = 14;
                                Cfop = "5102";
                            }
                            int IdNfItens = 0;
                            int IdProduto = rm.IdProduto;
                            int IdLocalEstoque = ConfiguracaoSistema.IdLocalEstoqueSaida;
                            decimal QuantidadeOriginal = Quantidade;
                            decimal QuantidadeAnterior = 0;
                            decimal PrecoCusto = 0;
                            string Historico = "";
                            int IdOperacaoEstorno = 0;
                            decimal PrecoVenda = 0;
                            Historico = "Zerar Estoque Balanço  id: " + IdBalanco;
                            // Zero balances post nothing.
                            if (QuantidadeOriginal != 0)
                            {
                                // Arguments are matched by position; the zero-valued IdNfItens and
                                // IdOperacaoEstorno locals land in each other's parameter slots,
                                // and both are 0.
                                atualizaEstoque(IdProduto, IdLocalEstoque, QuantidadeOriginal, PrecoVenda, Historico, IdOperacaoEstorno, QuantidadeAnterior, Operacao, IdNfItens, Cfop, PrecoCusto);
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception in the loop is logged and turns into false, which makes
                // zerarEstoqueBalanco roll back.
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Posts the counted quantity of each BalancoEstoque row of the count as operation 13 with
        /// CFOP "1102" and the row's cost price, into the given location. Zero quantities are
        /// skipped.
        /// </summary>
        private Boolean EntradaEstoqueBalanco(int IdBalanco, int LocalEstoqueid)
        {
            try
            {
                int Operacao = 0;
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    foreach (BalancoEstoque rm in new BalancoEstoqueDAO(conn).ListaProdutosBalanco(IdBalanco))
                    {
                        if (rm != null)
                        {
                            String Cfop = "";
                            decimal Quantidade = rm.quantidade;
                            Operacao = 13;
                            Cfop = "1102";
                            int IdNfItens = 0;
                            int IdProduto = rm.produto_id;
                            int IdLocalEstoque = LocalEstoqueid;
                            decimal QuantidadeOriginal = Quantidade;
                            decimal QuantidadeAnterior = 0;
                            decimal PrecoCusto = rm.preco_custo;
                            string Historico = "";
                            int IdOperacaoEstorno = 0;
                            decimal PrecoVenda = 0;
                            Historico = "Balanço  id: " + IdBalanco;
                            if (QuantidadeOriginal != 0)
                            {
                                atualizaEstoque(IdProduto, IdLocalEstoque, QuantidadeOriginal, PrecoVenda, Historico, IdOperacaoEstorno, QuantidadeAnterior, Operacao, IdNfItens, Cfop, PrecoCusto);
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "AceertaEstoque", ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Fills a MovimentaEstoque from the arguments, the current company, the logged-in user and
        /// the server date, and hands it to rmUteisEstoque with the shared transaction. Exceptions
        /// are logged and shown but not rethrown, so the calling loop goes on and still reports
        /// success.
        /// </summary>
        private void atualizaEstoque(int IdProduto,int IdLocalEstoque,decimal Quantidade,decimal PrecoVenda,string Historico,int IdNfItens, decimal QuantidadeAnterior, int Operacao, int IdOperacaoEstorno, string Cfop,decimal PrecoCusto)
        {
            try
            {
                

                rmMovimentaEstoque = new MovimentaEstoque();

                rmMovimentaEstoque.IdEmpresa = UteisEmpresa.IdEmpresa;
                rmMovimentaEstoque.IdLocalEstoque = IdLocalEstoque;
                rmMovimentaEstoque.IdProduto = IdProduto;
                rmMovimentaEstoque.IdOperacaoMovimentaEstoque = Operacao;
                rmMovimentaEstoque.Quantidade = Quantidade;
                rmMovimentaEstoque.PrecoCusto= PrecoCusto;
                rmMovimentaEstoque.Historico = Historico;

                rmMovimentaEstoque.IdUsuarioCadastro = POJOS.ConfigRetaguarda.IdLogin;
                rmMovimentaEstoque.IdNfItens = IdNfItens;
                rmMovimentaEstoque.QuantidadeAnterior = QuantidadeAnterior;
                rmMovimentaEstoque.IdOperacaoEstorno = IdOperacaoEstorno;
                rmMovimentaEstoque.CFOP = Cfop;
                rmMovimentaEstoque.data_movimento = UteisForms.DataServidor();

                rmUteisEstoque.atualizaEstoque(rmMovimentaEstoque, tran);

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "atualizaestoque", ex.Message);
                MessageBox.Show(" Erro :: " + ex.Message);

            }
        }


        /// <summary>
        /// Opens the transactional connection, creates the helpers on it and starts a ReadCommitted
        /// transaction before AcertaEstoque runs. The transaction commits only if AcertaEstoque
        /// returns true; any exception, including one from opening the connection, returns false.
        /// </summary>
        public Boolean zerarEstoqueBalanco(int IdBalanco)
        {
            try
            {
                this.conexaoSQL_TRAN = new ConexaoSql();
                using (this.conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    this.rmUteisEstoque = new UteisEstoque(conn_TRAN);
                    this.rmMovimentaEstoqueDao = new MovimentaEstoqueDAO(conn_TRAN); ;
                    this.rmProdutoEstoqueDao = new ProdutoEstoqueDAO(conn_TRAN);
                    // The transaction must exist before AcertaEstoque, because every posted
                    // movement reads tran.
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                    if (AcertaEstoque(IdBalanco) == false)
                    {
                        tran.Rollback();
                        return false;
                    }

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
        /// Same setup as zerarEstoqueBalanco, but posts the counted quantities into LocalEstoqueId
        /// through EntradaEstoqueBalanco.
        /// </summary>
        public Boolean EntradaBalanco(int IdBalanco, int LocalEstoqueId)
        {
            try
            {
                this.conexaoSQL_TRAN = new ConexaoSql();
                using (this.conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    this.rmUteisEstoque = new UteisEstoque(conn_TRAN);
                    this.rmMovimentaEstoqueDao = new MovimentaEstoqueDAO(conn_TRAN); ;
                    this.rmProdutoEstoqueDao = new ProdutoEstoqueDAO(conn_TRAN);

                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);



                    if (EntradaEstoqueBalanco(IdBalanco,LocalEstoqueId)== false)
                    {
                        tran.Rollback();
                        return false;
                    }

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
        /// Rows are grouped by product and cost price, so a product counted at two costs appears
        /// twice. For instance, lines of 3 and 2 units at cost 5 give Quantidade 5 and total 25.
        /// </summary>
        public DataTable carregaDadosProduto(int Id)
        {            
            string sql = "SELECT  p.produto_id, p.ean_principal, p.nome_produto, U.nome_unidade_medida,  b.preco_custo,  SUM(b.quantidade) as Quantidade , Sum(b.quantidade* b.preco_custo) as total from balanco_produto b  (NOLOCK)  inner join produto p (nolock) on p.produto_id = b.produto_id  INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id)  WHERE b.balanco_id=" + Id + " GROUP BY p.produto_id, p.ean_principal, p.nome_produto, U.nome_unidade_medida, b.preco_custo  ORDER BY p.nome_produto ";
            DataTable tabela = null;
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                tabela = new BalancoDAO(conn).getDataTable(sql);
            }
            return tabela;
           
        }

        /// <summary>
        /// Empty or non-numeric ids return null; otherwise the id is parsed and passed to the DAO
        /// as a one-element key array.
        /// </summary>
        public Balanco LocalizarRegistro(string Id)
        {
			Balanco rm=null;
			if(Id == "")
			{
				return rm;
			}
			try
			{   
				if(UteisForms.ValidaConvertStringTOInt(Id))
				{			
					ConexaoSql conexao = new ConexaoSql();
					using(SqlConnection conn = conexao.Open())
					{
                        rm = new BalancoDAO(conn).LocalizarRegistro(new object[] { int.Parse(Id) });
						conexao.Close();
					}

				}
			}
			catch	(Exception ex)
			{
				throw ex;
			}
			return rm;
        }

        /// <summary>
        /// IdBalanco is cleared first, so after the call it is non-zero only when a new count was
        /// inserted. The order is required fields, then duplicity on balanco_id/nome_balanco, then
        /// "A" or "I" permission depending on the action. Exceptions are reported through
        /// MsgErroException and rethrown.
        /// </summary>
        public Boolean SalvarRegistro(Balanco model, string _acao, Form Form, string NomeForm)
        {
            ConfigRetaguarda.IdBalanco = 0;
            if (ValidaSalvar(model,Form)==false)
            {
                return false;
            }
            if (UteisForms.ValidarDuplicidade("balanco_id", model.balanco_id.ToString(), "nome_balanco", "balanco", model.nome_balanco.ToString()))
            {
                MessageBox.Show("balanco_id : " + model.balanco_id.ToString() + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            bool flagRetorno = false;
			try
            {
                ConexaoSql conexao= new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {                    
                    BalancoDAO dao = new BalancoDAO(conn);
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        dao.AtualizarRegistro(model);                        
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(),"Balanço","Alterou o registro : "+ model.balanco_id.ToString() + " com data : " + model.data_balanco.ToString(), NomeForm,"1",UteisEmpresa.IdEmpresa,null);                        
                        MessageBox.Show("Registro : " + model.balanco_id + " com data : "+ model.data_balanco.ToString()+" alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flagRetorno = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        // The inserted model is taken from the DAO so that the generated
                        // balanco_id is used by the audit row, the stock snapshot and IdBalanco.
                        model = dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Balanço", "Inseriu o registro : " + model.balanco_id.ToString() + " com data : "+ model.data_balanco.ToString(), NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        // Copies the current stock snapshot under the new count id; this runs
                        // after the insert because it needs that id.
                        InsereBalancoEstoque(model.balanco_id);
                        POJOS.ConfigRetaguarda.IdBalanco = model.balanco_id;
                        MessageBox.Show("Registro : " + model.balanco_id + " com data : "+ model.data_balanco.ToString()+" inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flagRetorno = true;
                    }

                    conexao.Close();
                }
				return flagRetorno;
            }
			catch(Exception ex)
			{   
				DAO.MsgErroException.GeraMsgException("Metodo : CargoBll.SalvarRegistro\n Erro :"+ex.Message);                        
				throw ex;
			}
        }

        /// <summary>
        /// Each snapshot row is inserted through InserirBalancoEstoque on a separate connection, so
        /// rows are written one by one rather than as a single unit.
        /// </summary>
        private void InsereBalancoEstoque(int Id)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                foreach (POJOS.BalancoEstoque rm in new DAO.BalancoEstoqueDAO(conn).GeraBalancoEstoque(POJOS.ConfiguracaoSistema.IdLocalEstoqueSaida))
                {
                    InserirBalancoEstoque(Id, rm);
                }                
            }
        }

        private void InserirBalancoEstoque(int Id, POJOS.BalancoEstoque rm)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                BalancoEstoqueDAO dao = new BalancoEstoqueDAO(conn);
                rm.balanco_id = Id;
                dao.InserirRegistro(rm);

            }
        }

        /// <summary>
        /// A null form fails validation; otherwise the result depends only on
        /// UteisForms.campoObrigatorio, and the model is not inspected.
        /// </summary>
        public Boolean ValidaSalvar(Balanco model, Form NomeForm)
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
    }
}
