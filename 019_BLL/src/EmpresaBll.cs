/*
 * Saves, finds and deletes companies. Inserting a new company also seeds it from existing data
 * inside one transaction. For an insert, SalvarRegistro opens the conn field and starts Tran. The
 * helpers it calls read other companies on their own connections but write through this.conn with
 * Tran, so the copied product costs, system settings, stock location and stock rows commit
 * together with the company. Ids pass between the steps through the static IdEmpresa and the
 * IdLocalEstoque field.
 */
using System;
using System.Data.SqlClient;
using DAO;
using System.Windows.Forms;
using DB;
using UTEIS;

namespace BLL
{
    public  class EmpresaBll
    {
        /// <summary>
        /// Set only by SalvarRegistro's insert branch. The insert helpers hand it to their DAOs, so
        /// they work only while that transaction is open.
        /// </summary>
        SqlTransaction Tran = null;
        ConexaoSql conexaoSQL = new ConexaoSql();
        /// <summary>
        /// Id of the company just inserted. It is static, so every instance shares it, and
        /// InsereLocalEstoque reads it.
        /// </summary>
        public static int IdEmpresa { get; set; }
        /// <summary>
        /// Opened by SalvarRegistro. The insert helpers bind their DAOs to it because it holds the
        /// open transaction.
        /// </summary>
        private SqlConnection conn = null;
        /// <summary>
        /// Id of the location made by InsereLocalEstoque; it is reset to 0 after commit.
        /// </summary>
        private int IdLocalEstoque;

        public static string Mensagem { get; set; }

        /// <summary>
        /// Requires delete permission ("D"), or returns false with a message. The delete, an audit
        /// row with code 2 and the success message run on one connection. Errors are rethrown.
        /// </summary>
        public Boolean ExcluirRegistro(POJOS.Empresa model, String NomeForm)
        {
            Boolean _retorno = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, POJOS.ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                using (SqlConnection connSQL = new ConexaoSql().Open())
                {
                    _retorno = new EmpresaDAO(connSQL).ExcluirRegistro(model);

                    AuditoriaDAO.InsereRegistro(POJOS.ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Empresa", "Excluir o registro : " + model.empresa_id + " com descrição : " + model.nome_empresa, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.empresa_id + " com descrição : " + model.nome_empresa + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception er)
            {
                
                throw er;
            }
            
            return _retorno;

        }

        /// <summary>
        /// An empty or non-numeric Id returns null without a query; a numeric Id is loaded through
        /// EmpresaDAO.
        /// </summary>
        public POJOS.Empresa LocalizarRegistro(string Id)
        {
            POJOS.Empresa rm = null;

            if (Id == "")
            {
                return rm;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSQL = new ConexaoSql();

                    using (SqlConnection connSQL = conexaoSQL.Open())
                    {
                        rm = new EmpresaDAO(connSQL).LocalizarRegistro(int.Parse(Id));

                    }
                    conexaoSQL.Close();
                     
                }
            }
            catch (Exception er)
            {
                throw er;
            }

            return rm;
        }

        /// <summary>
        /// Validates the form and stops on a duplicate CNPJ. "alterar" updates the company and its
        /// accounting row with no transaction. Any other _acao, null included, inserts inside Tran
        /// and seeds the new company. A permission refusal returns from inside the using block, so
        /// the connection is still disposed. Errors are rethrown.
        /// </summary>
        public bool SalvarRegistro(POJOS.Empresa model, POJOS.EmpresaContabilidade model2, String _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }

            // A true result from ValidarDuplicidade for this cnpj stops the save.
            if (UteisForms.ValidarDuplicidade("empresa_id", model.empresa_id.ToString(), "cnpj", "empresa", model.cnpj))
            {
                MessageBox.Show("CNPJ : " + model.cnpj + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


            bool _retorno = false;

            try
            {
                this.conexaoSQL = new ConexaoSql();
                using (this.conn = this.conexaoSQL.Open())
                {

                    EmpresaDAO rmDAO = new EmpresaDAO(this.conn);
                    EmpresaContabilidadeDAO rmContabilidade = new EmpresaContabilidadeDAO(this.conn);

                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, POJOS.ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;

                        }



                        rmDAO.AtualizarRegistro(model);
                        rmContabilidade.AtualizarRegistro(model2);

                        AuditoriaDAO.InsereRegistro(POJOS.ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Empresa", "Alterou o registro : " + model.empresa_id + " com descrição : " + model.nome_empresa, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.empresa_id + " com descrição : " + model.nome_empresa + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _retorno = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, POJOS.ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;

                        }
                        Tran = conn.BeginTransaction();
                        rmDAO.InserirRegistro(model, Tran);
                        // model.empresa_id is read after the company insert and copied to the
                        // accounting row, so these inserts must keep this order.
                        model2.empresa_id = model.empresa_id;
                        rmContabilidade.InserirRegistro(model2, Tran);
                        // Must be set before InsereLocalEstoque, which names and links the
                        // location from it.
                        IdEmpresa = model.empresa_id;

                        // The seeding order is product costs, settings, location, then stock rows,
                        // which need IdLocalEstoque. Every seeding helper except
                        // gerarLocalEstoqueProdutos catches its own errors.
                        // gerarLocalEstoqueProdutos rethrows, which skips the commit.
                        CorrigirProdutoCusto(model.empresa_id);
                        insereConfig(model.empresa_id);

                        InsereLocalEstoque();
                        gerarLocalEstoqueProdutos(IdLocalEstoque);

                        Tran.Commit();
                        IdLocalEstoque = 0;

                        AuditoriaDAO.InsereRegistro(POJOS.ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Empresa", "Inseriu o registro : " + model.empresa_id + " com descrição : " + model.nome_empresa, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.empresa_id + " com descrição : " + model.nome_empresa + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _retorno = true;

                    }
                    conexaoSQL.Close();

                }
            }
            catch (Exception err)
            {

                throw err;
            }


            return _retorno;

        }

        /// <summary>
        /// Copies each product-cost row of the first company into idEmpresa where that product has
        /// none yet. Errors go to the error log file, so the save carries on without them.
        /// </summary>
        private void CorrigirProdutoCusto(int idEmpresa)
        {
            int t = 0;

            try
            {
                // PrimeiraEmpresa returns 0 after an error message, and the filter then becomes
                // empresa_id = 0.
                int idGerarCusto = this.PrimeiraEmpresa();
                int reg = TotalRegistrosProdutoCusto(idGerarCusto);

                using (SqlConnection connSQL = new ConexaoSql().Open())
                {
                    ProdutoDAO rmProdutoDAO = new ProdutoDAO(connSQL);
                    string Filtro = " where pc.empresa_id = " + idGerarCusto;
                    foreach (POJOS.ProdutoCusto rm in rmProdutoDAO.TodosProdutosCusto(Filtro))
                    {



                        this.VerificaProdutoCusto(rm, idEmpresa, reg);

                        t++;

                    }

                }

            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);

            }
        }

        /// <summary>
        /// Checks on its own connection for a cost row for IdEmpresa. If there is none, it changes
        /// the passed row's empresa_id to IdEmpresa and inserts it in the transaction.
        /// </summary>
        private void VerificaProdutoCusto(POJOS.ProdutoCusto rm, int IdEmpresa, int _TotReg)
        {


            try
            {


                using (SqlConnection connSQL = new ConexaoSql().Open())
                {

                    ProdutoDAO rmProdutopBAO = new ProdutoDAO(connSQL);
                    POJOS.ProdutoCusto rmProdutoPreco = new POJOS.ProdutoCusto();

                    int empr_id = IdEmpresa;



                    if (rmProdutopBAO.LocalizarProdutoCusto(rm.produto_id, empr_id) == null)
                    {
                        rm.empresa_id = empr_id;

                        this.InsereProdutoCusto(rm);

                    }
                }

            }
            catch (Exception er)
            {
                UTEIS.UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", er.Message);
            }
        }

        /// <summary>
        /// Bound to this.conn and Tran, so it only works during SalvarRegistro's insert. A failure
        /// is logged and skipped.
        /// </summary>
        private void InsereProdutoCusto(POJOS.ProdutoCusto rm1)
        {
            try
            {

                ProdutoDAO rm = new ProdutoDAO(conn);
                rm.InserirRegistroProdutoCusto(rm1, Tran);

            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }

        private int TotaldeEmpresas()
        {

            int _retorno = 0;

            try
            {

                using (SqlConnection connSQL = new ConexaoSql().Open())
                {


                    _retorno = new EmpresaDAO(connSQL).TotalEmpresas();
                }

            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            return _retorno;
        }

        private int PrimeiraEmpresa()
        {

            int _retorno = 0;

            try
            {

                using (SqlConnection connSQL = new ConexaoSql().Open())
                {


                    _retorno = new EmpresaDAO(connSQL).PrimeiraEmprsa();
                }

            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            return _retorno;
        }

        /// <summary>
        /// Counts product-cost rows for IdEmpresa; it returns 0 after an error message.
        /// </summary>
        public int TotalRegistrosProdutoCusto(int IdEmpresa)
        {

            int _retorno = 0;

            try
            {

                using (SqlConnection connSQL = new ConexaoSql().Open())
                {


                    _retorno = new ProdutoDAO(connSQL).TotalRegistrosProdutoCusto(IdEmpresa);
                }

            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            return _retorno;
        }





        /// <summary>
        /// Creates the new company's location, named "LOJA " plus EmpresaBll.IdEmpresa (id 7 gives
        /// LOJA 7). It keeps the local_estoque_id read after the insert. An error is shown and
        /// leaves IdLocalEstoque unchanged.
        /// </summary>
        private void InsereLocalEstoque()
        {
            try
            {
                    DAO.LocalEstoqueDAO rmDAO = new DAO.LocalEstoqueDAO(conn);
                    POJOS.LocalEstoque rm = new POJOS.LocalEstoque();


                    rm.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                    rm.empresa_id = EmpresaBll.IdEmpresa;
                    rm.nome = "LOJA " + EmpresaBll.IdEmpresa;

                    rmDAO.InserirRegistro(rm, Tran);

                    IdLocalEstoque = rm.local_estoque_id;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Ensures every product from buscaIdProdutos("") has a stock row for IdLocalEstoque.
        /// Mensagem is updated with the EAN and a count starting at 1. The parameter hides the
        /// field of the same name, and the local conn is a ConexaoSql, not the field.
        /// </summary>
        public void gerarLocalEstoqueProdutos(int IdLocalEstoque)
        {
            try
            {
                DB.ConexaoSql conn = new ConexaoSql();
                using (SqlConnection connSQL = conn.Open())
                {
                    DAO.ProdutoDAO rm = new ProdutoDAO(connSQL);
                    int cont = 1;
                    foreach (POJOS.Produto prod in rm.buscaIdProdutos(""))
                    {

                        EmpresaBll.Mensagem = "Inserindo Estoque par Produto : " + prod.ean_principal + "   " + cont;
                        atualizarProdutos(prod.produto_id, IdLocalEstoque);
                        cont++;
                    }
                    conn.Close();
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }

        /// <summary>
        /// Reads any existing stock row on a new connection. Only if none exists does it insert one
        /// through this.conn in Tran, named explicitly because the local conn hides the field. The
        /// insert needs SalvarRegistro's open transaction.
        /// </summary>
        public void atualizarProdutos(int IdProduto, int IdLocalEstoque)
        {
            try
            {
                DB.ConexaoSql conn = new ConexaoSql();
                using (SqlConnection connSQL = conn.Open())
                {
                    DAO.ProdutoEstoqueDAO rmDAO = new DAO.ProdutoEstoqueDAO(connSQL);
                    POJOS.ProdutoEstoque rm = new POJOS.ProdutoEstoque();

                    rm = rmDAO.LocalizarEstoque(IdProduto, IdLocalEstoque);


                    if (rm == null)
                    {
                        DAO.ProdutoEstoqueDAO rmDAO1 = new DAO.ProdutoEstoqueDAO(this.conn);
                        POJOS.ProdutoEstoque rm1 = new POJOS.ProdutoEstoque();

                        rm1.IdLocalEstoque = IdLocalEstoque;
                        rm1.IdProduto = IdProduto;

                        rmDAO1.InserirRegistro(rm1, Tran);
                    }
                }
                conn.Close();
            }
            catch (Exception er)
            {
                throw er;
            }
        }


        /// <summary>
        /// Returns false if there is no form or if campoObrigatorio rejects it.
        /// </summary>
        public bool ValidaSalvar(POJOS.Empresa model, Form NomeForm)
        {
            if (NomeForm == null)
            {
                return false;
            }


            if (!UteisForms.campoObrigatorio(NomeForm))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies each system setting of the active company (UteisEmpresa.IdEmpresa) to the new
        /// IdEmpresa. Settings are read on their own connection and inserted in Tran. Errors show
        /// the full exception text and are not thrown.
        /// </summary>
        private void insereConfig(int IdEmpresa)
        {
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();


                using (SqlConnection connSQLSELECT = conexaoSQL.Open())
                {
                    ConfiguracaoSistemaDAO _config = new ConfiguracaoSistemaDAO(connSQLSELECT);

                    foreach (POJOS.ConfiguracaoSistema configuracoes in _config.TodosRegistros(UteisEmpresa.IdEmpresa))
                    {
                        this.inserirConfiguracoesSistema(IdEmpresa, configuracoes.ValorParametro, configuracoes.Parametro);

                    }

                    conexaoSQL.Close();
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.ToString(), "Diamante Sistema", MessageBoxButtons.OK, MessageBoxIcon.Error);
             }
        }


        /// <summary>
        /// Inserts one parameter/value row for IdEmpresa through this.conn in Tran. A failure is
        /// shown, and the remaining settings are still tried.
        /// </summary>
        private void inserirConfiguracoesSistema(int IdEmpresa, string ValorParametro, string Parametro)
        {
            try
            {
                    ConfiguracaoSistemaDAO rmDAO = new ConfiguracaoSistemaDAO(this.conn);
                    POJOS.ConfiguracaoSistema rm = new POJOS.ConfiguracaoSistema();

                    rm.IdEmpresa = IdEmpresa;
                    rm.ValorParametro = ValorParametro;
                    rm.Parametro = Parametro;

                    rmDAO.InserirRegistro(rm, Tran);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(" Erro :: " + ex.Message);
            }
        }
               
     


    }
}
