/*
 * Business layer for user logins in a Windows Forms app: it checks action rights, calls the login
 * and permission DAOs, writes an audit record and shows a MessageBox for each outcome. The
 * CarregaGrade methods fill permission grids from the database, showing "S" flags as checkboxes.
 * The private grid helpers read those grids back and turn each row into a permission record.
 * SalvarRegistro opens one connection and transaction and keeps them, with three DAOs, in instance
 * fields. The grid helpers and the public AtualizaPermissoesRetaguarda and AtualizaPermissoesNfce
 * write through those fields, so they only work while SalvarRegistro is running; other database
 * methods open their own connection in a using block. ClonarUsuario copies another person's login,
 * its Permissoes rows and a password-history row to a new login, passing the new id through the
 * IdLogin field.
 */
using System;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using DAO;
using System.Data.SqlClient;
using System.Data;
using DB;

namespace BLL
{
    /// <summary>
    /// Because conn, tran, the three DAOs and IdLogin are instance fields, overlapping calls on one
    /// instance would share them.
    /// </summary>
    public class LoginBll
    {
        /// <summary>
        /// Connection opened by SalvarRegistro and disposed when its using block ends, so it is
        /// only open during that call.
        /// </summary>
        private SqlConnection conn;
        /// <summary>
        /// Transaction begun on conn in SalvarRegistro and committed at its end; every grid helper
        /// passes it to its DAO, so all permission writes belong to the same save as the login row.
        /// </summary>
        private SqlTransaction tran;
        /// <summary>
        /// Login DAO bound to conn; only SalvarRegistro uses it, to insert or update the login
        /// inside tran.
        /// </summary>
        private LoginDAO rmLoginDao;
        /// <summary>
        /// Permissoes DAO bound to conn; InserePermissoesNfecPDV and AtualizaPermissoesNfce write
        /// the NFCe, PDV and REST permission rows through it inside tran.
        /// </summary>
        private PermissoesDAO rmPermissaoDAO;
        /// <summary>
        /// MenuPermissao DAO bound to conn; the retaguarda grid helpers insert and update menu
        /// permission rows through it inside tran.
        /// </summary>
        private MenuPermissaoDAO rmMenuPermissaoDAO;
        /// <summary>
        /// Id of the login created by ClonarUsuario; clonarPermissoes reads it as the owner of the
        /// copied rows. Parameters named IdLogin in other methods hide this field.
        /// </summary>
        private int IdLogin;

        /// <summary>
        /// Replaced by a fresh ConexaoSql at the start of each SalvarRegistro call before Open is
        /// used.
        /// </summary>
        private ConexaoSql conexaoSQL = new ConexaoSql();

        /// <summary>
        /// Has no body; connections are closed by the using blocks in each method, not here.
        /// </summary>
        public void Dispose()
        {
        }
        /// <summary>
        ///     Exclui um registro da tabela
        /// </summary>
        /// <param name="model">Objeto do formulário</param>
        public bool ExcluirRegistro(Login model, String NomeForm)
        {
            // Stays false when the rights check fails; otherwise it takes the DAO's result.
            bool sucesso = false;

            try
            {
                // Checks the "D" right for NomeForm and the current login before any database
                // work; a denial shows a message and returns false without opening a connection.
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return false;
                }
                using (var c = new ConexaoSql().Open())
                {
                    // Deletes through a LoginDAO bound to the connection just opened; no
                    // transaction is used here.
                    sucesso = new LoginDAO(c).ExcluirRegistro(model);
                    // Audit type "2" is the code this file uses for deletions, "1" for changes and
                    // "0" for inserts.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(),
                        "Login", "Excluir o registro : " + model.login_id + " com descrição : " + model.nome_login, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.login_id + " com descrição : " +
                                   model.nome_login + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Returns false on a denial, otherwise the DAO's result; failures reach the caller as
            // exceptions.
            return sucesso;
        }

        /// <summary>
        ///     Localiza um registro na tabela
        /// </summary>
        /// <param name="id">Id do registro</param>
        /// <returns>Retorna um objeto</returns>
        public Login LocalizarRegistro(String Id)
        {
            // Returns null for an empty Id and for any Id that UteisForms.ValidaConvertStringTOInt
            // rejects, such as "12a"; only accepted text reaches int.Parse.
            Login login = null;
            if (Id == "") return login;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    using (var c = new ConexaoSql().Open())
                    {
                        // The lookup runs on its own connection, closed by the using block before
                        // the login is returned.
                        login = new LoginDAO(c).LocalizarRegistro(int.Parse(Id));
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return login;
        }


        /// <summary>
        ///     Salva um registro no banco
        /// </summary>
        /// <param name="model">Objeto do formulário</param>
        /// <param name="_acao">Ação da tela, inserir ou atualizar</param>
        /// <param name="form">Form onde será acionado o método</param>
        public bool SalvarRegistro(Login model, String _acao, Form Form, String NomeForm, DataGridView gridCadastro,
            DataGridView gridTabelas, DataGridView gridMovimento, DataGridView gridFinanceiro, DataGridView gridCTE,
            DataGridView gridFarmacia, DataGridView gridFiscal, DataGridView gridFerramentas, DataGridView gridRelatorios, DataGridView gridOutros,
            DataGridView gridPermissoesNfce, DataGridView gridPermissoesPDV, DataGridView gridPermissoesRESTAURANTE)
        {
            // Checks run in this order: required form fields, unique nome_login, unique pessoa_id,
            // then the right for the chosen action. The first failure shows a message and returns
            // false.
            var sucesso = false;
            // ValidaSalvar fails for a null form or when UteisForms.campoObrigatorio rejects it;
            // this method shows no message of its own for these cases.
            if (!ValidaSalvar(model, Form))
                return false;
            // Looks in the login table for a row with the same nome_login, passing the login_id
            // column and the model's id with it; a hit stops the save.
            if (UteisForms.ValidarDuplicidade("login_id",
                    model.login_id.ToString(), "nome_login", "login",
                     model.nome_login))
            {
                MessageBox.Show("Login : " + model.nome_login + " já existe!", "Atenção", MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return false;
            }
            // Same test for pessoa_id, so one person can hold only one login.
            if (UteisForms.ValidarDuplicidade("login_id",
                   model.login_id.ToString(), "pessoa_id", "login",
                    model.pessoa_id.ToString()))
            {
                MessageBox.Show("Pessoa : " + model.pessoa_id + " já existe!", "Atenção", MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return false;
            }
            try
            {
                // Each save gets a new ConexaoSql. The conn, tran and three DAO fields are then
                // shared with the private grid helpers for the rest of this call.
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    // Every write below, both the login and its permissions, goes through this
                    // transaction and becomes permanent only at tran.Commit.
                    tran = conn.BeginTransaction();
                    rmLoginDao = new LoginDAO(conn);
                    rmPermissaoDAO = new PermissoesDAO(conn);
                    rmMenuPermissaoDAO = new MenuPermissaoDAO(conn);
                    // Only the exact text "alterar" selects an update; any other _acao, including
                    // null, takes the insert branch.
                    if (_acao == "alterar")
                    {
                        // The "A" right is checked before any write, so returning here disposes
                        // conn with nothing written in tran.
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                            return false;
                        }
                        rmLoginDao.AtualizarRegistro(model, tran);

                        var permissaoExiste = new MenuPermissao();
                        // LocalizarRegistroRetaguarda opens a separate connection that is not
                        // given tran. A non-null result means this login already has menu
                        // permission rows, and that decides between update and insert below.
                        permissaoExiste = LocalizarRegistroRetaguarda(model.login_id.ToString());
                        // Retaguarda grids are saved only when a retaguarda user group is set,
                        // that is when its id is greater than 0.
                        if (model.grupo_usuario_retaguarda_id > 0)
                        {
                            if (permissaoExiste != null)
                            {
                                // Existing rows are updated one by one, keyed by each grid row's
                                // Id column.
                                AtualizaPermissoesRetaguardaGrid(gridCadastro);
                                AtualizaPermissoesRetaguardaGrid(gridMovimento);
                                AtualizaPermissoesRetaguardaGrid(gridTabelas);
                                AtualizaPermissoesRetaguardaGrid(gridCTE);
                                AtualizaPermissoesRetaguardaGrid(gridFinanceiro);
                                AtualizaPermissoesRetaguardaGrid(gridOutros);
                                AtualizaPermissoesRetaguardaGrid(gridRelatorios);
                                AtualizaPermissoesRetaguardaGrid(gridFerramentas);
                                AtualizaPermissoesRetaguardaGrid(gridFiscal);
                                AtualizaPermissoesRetaguardaGrid(gridFarmacia);
                            }
                            else
                            {
                                // With no rows yet, each grid is inserted under its menu key.
                                // These keys are the values CarregaGrade filters on, so a grid
                                // saved as "cadastro" is reloaded with menu "cadastro".
                                InserePermissoesRetaguarda(gridCadastro, model.login_id, "cadastro");
                                InserePermissoesRetaguarda(gridMovimento, model.login_id, "movimento");
                                InserePermissoesRetaguarda(gridTabelas, model.login_id, "tabelas");
                                InserePermissoesRetaguarda(gridCTE, model.login_id, "cte");
                                InserePermissoesRetaguarda(gridFinanceiro, model.login_id, "financeiro");
                                InserePermissoesRetaguarda(gridOutros, model.login_id, "outros");
                                InserePermissoesRetaguarda(gridRelatorios, model.login_id, "relatorios");
                                InserePermissoesRetaguarda(gridFerramentas, model.login_id, "ferramentas");
                                InserePermissoesRetaguarda(gridFiscal, model.login_id, "fiscal");
                                InserePermissoesRetaguarda(gridFarmacia, model.login_id, "farmacia");
                            }
                        }

                        
                        var permissaoNfceExiste = new Permissoes();
                        // Existing NFCe, PDV and REST permission rows are looked up per module,
                        // each on its own connection, before any of them is written.
                        permissaoNfceExiste = LocalizarRegistroPermissoes(model.login_id.ToString(), "NFCe");
                        var permissaoPDVExiste = new Permissoes();
                        permissaoPDVExiste = LocalizarRegistroPermissoes(model.login_id.ToString(), "PDV");
                        var permissaoREST = new Permissoes();
                        permissaoREST = LocalizarRegistroPermissoes(model.login_id.ToString(), "REST");

                        // All three modules follow the same rule. A module is skipped when its
                        // group id is 0 or less, updated by row Id when rows exist, and inserted
                        // under its module name otherwise.
                        if (model.grupo_usuario_nfce_id > 0)
                        {
                            if (permissaoNfceExiste != null)
                            { AtualizaPermissoesNfce_PDVGrid(gridPermissoesNfce); }
                            else
                            {
                                InserePermissoesNfecPDV(gridPermissoesNfce, model.login_id, "NFCe");
                            }
                        }
                        if (model.grupo_usuario_pdv_id > 0) {
                            if (permissaoPDVExiste != null)
                            { AtualizaPermissoesNfce_PDVGrid(gridPermissoesPDV); }
                            else { InserePermissoesNfecPDV(gridPermissoesPDV, model.login_id, "PDV"); }
                        }
                        if (model.grupo_usuario_restaurante_id > 0)
                        {
                            if (permissaoREST != null)
                            { AtualizaPermissoesNfce_PDVGrid(gridPermissoesRESTAURANTE); }
                            else { InserePermissoesNfecPDV(gridPermissoesRESTAURANTE, model.login_id, "REST"); }
                        }
                        // Audit type "1" marks a change; AuditoriaDAO is not given tran.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(),
                            "Login", "Alterou o registro : " + model.login_id + " com descrição : " + model.nome_login, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.login_id + " com descrição : " +
                                       model.nome_login + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        sucesso = true;
                    }
                    else
                    {
                        // An insert needs the "I" right, which is checked before the login row is
                        // written.
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                            return false;
                        }
                        // model.login_id is read after this insert as the owner of every
                        // permission row below.
                        rmLoginDao.InserirRegistro(model, tran);
                        // Retaguarda rows are inserted for all ten menus only when a retaguarda
                        // group is set. A new login has nothing to update, so there is no
                        // existence lookup in this branch.
                        if (model.grupo_usuario_retaguarda_id > 0 && model.grupo_usuario_retaguarda_id > 0)
                        {
                            InserePermissoesRetaguarda(gridCadastro, model.login_id, "cadastro");
                            InserePermissoesRetaguarda(gridMovimento, model.login_id, "movimento");
                            InserePermissoesRetaguarda(gridTabelas, model.login_id, "tabelas");
                            InserePermissoesRetaguarda(gridCTE, model.login_id, "cte");
                            InserePermissoesRetaguarda(gridFinanceiro, model.login_id, "financeiro");
                            InserePermissoesRetaguarda(gridOutros, model.login_id, "outros");
                            InserePermissoesRetaguarda(gridRelatorios, model.login_id, "relatorios");
                            InserePermissoesRetaguarda(gridFerramentas, model.login_id, "ferramentas");
                            InserePermissoesRetaguarda(gridFiscal, model.login_id, "fiscal");
                            InserePermissoesRetaguarda(gridFarmacia, model.login_id, "farmacia");
                        }
                        // Module rows are inserted for each module whose group id is positive,
                        // under the same module names the update branch looks up.
                        if (model.grupo_usuario_nfce_id > 0)
                            InserePermissoesNfecPDV(gridPermissoesNfce, model.login_id, "NFCe");
                        if (model.grupo_usuario_pdv_id > 0)
                            InserePermissoesNfecPDV(gridPermissoesPDV, model.login_id, "PDV");
                        if (model.grupo_usuario_restaurante_id > 0)
                            InserePermissoesNfecPDV(gridPermissoesRESTAURANTE, model.login_id, "REST");

                        // Audit type "0" marks an insert.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(),
                            "Login", "Inseriu o registro : " + model.login_id + " com descrição : " + model.nome_login,
                            NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.login_id + " com descrição : " +
                                       model.nome_login + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        sucesso = true;

                    }
                    // Commits the login and every permission row written above together; an
                    // exception before this point leaves the using block without committing.
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return sucesso;
        }

        /// <summary>
        /// Returns true only when the form is non-null and UteisForms.campoObrigatorio accepts it.
        /// </summary>
        public bool ValidaSalvar(Login model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;
            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;
            return true;
        }

        /// <summary>
        ///     Altera um registro no banco
        /// </summary>
        /// <param name="model">Objeto do formulário</param>
        public bool AlterarSenha(Login model, String NomeForm)
        {
            // Returns true on every path that completes; a failure in the DAO, the audit or the
            // message comes back as an exception instead of false.
            var sucesso = false;

            try
            {
                using (var c = new ConexaoSql().Open())
                {

                    // Runs on its own connection with no transaction; the audit below uses type
                    // "1", like other changes.
                    new LoginDAO(c).AlteraSenha(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(),
                        "Login", "Alterou a senha : " + model.login_id + " com descrição : " + model.nome_login, NomeForm, "1", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.login_id + " com descrição : " +
                                   model.nome_login + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    sucesso = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return sucesso;
        }

        /// <summary>
        /// Returns the new login id, or -1 when the person being cloned has no login.
        /// </summary>
        public int ClonarUsuario(Login model, String NomeForm, int IdPessoaClonada)
        {
            int sucesso = -1;
            try
            {
                using (var c = new ConexaoSql().Open())
                {
                    var rmLogin = new LoginDAO(c);
                    Login login = new Login();
                    // Finds the login of the person IdPessoaClonada; the new Login() created above
                    // is replaced by this result.
                    login = rmLogin.LocalizarLoginClonado(IdPessoaClonada);
                    if (login != null)
                    {
                        // Keeps the source login id, so its permission rows can be read once the
                        // new login exists.
                        int idLoginClonado = login.login_id;
                        
                        Login loginnovo = new Login();
                        // The clone starts with a fixed default password, encrypted by
                        // Criptografia.CriptografaTexto; InsereLoginSenha stores the same default
                        // for the new login.
                        loginnovo.senha_login = Criptografia.CriptografaTexto("123456");
                        // pessoa_id is taken from model.login_id, and nome_login from model.
                        loginnovo.pessoa_id = model.login_id;
                        loginnovo.nome_login = model.nome_login;
                        // Only these fields are copied from the source login: the retaguarda and
                        // NFCe group ids, and the supervisor, operador and administrador values.
                        // All other fields keep the defaults of a new Login.
                        loginnovo.grupo_usuario_retaguarda_id = login.grupo_usuario_retaguarda_id;
                        
                        loginnovo.grupo_usuario_nfce_id = login.grupo_usuario_nfce_id;
                        
                        loginnovo.supervisor = login.supervisor;
                        loginnovo.operador = login.operador;
                        loginnovo.administrador = login.administrador;
                        // This insert gets no transaction, and neither do the permission and
                        // password writes that follow on their own connections.
                        rmLogin.InserirRegistro(loginnovo);
                        // The id read back here goes into the IdLogin field. clonarPermissoes uses
                        // it as the owner of the copies, and the method also returns it.
                        IdLogin = loginnovo.login_id;
                        clonarPermissoes(idLoginClonado);

                        InsereLoginSenha(IdLogin);

                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(),
                            "Login", "Inseriu o registro : " + model.login_id + " com descrição : " + model.nome_login,
                            NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.login_id + " com descrição : " +
                                       model.nome_login + " clonado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        sucesso = IdLogin;
                        return sucesso;
                    }
                    else
                    {
                        // No copy is made, and -1 is returned.
                        MessageBox.Show("Usuário Clonado não tem login.", "Atenção");
                        return sucesso;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies every Permissoes row of IdLoginClonado, whatever its module, to the login held in
        /// the IdLogin field, so ClonarUsuario must set that field first.
        /// </summary>
        private void clonarPermissoes(int IdLoginClonado)
        {
            try
            {
                using (var c = new ConexaoSql().Open())
                {
                    var rmPermissaoDAO = new PermissoesDAO(c);

                    foreach (var Quemgravou in rmPermissaoDAO.TodosRegistros(" WHERE login_id =  " + IdLoginClonado))
                    {
                        try
                        {
                            // Each copy is inserted on a second connection opened per row, while
                            // the outer connection stays open for the loop.
                            using (var c2 = new ConexaoSql().Open())
                            {
                                     PermissoesDAO  rmPermissaoDAONovo = new PermissoesDAO(c2);
                                    Permissoes permissao = new Permissoes();
                                    // Seven fields are copied as they stand; IdUsuarioCadastro
                                    // becomes the current user and IdLogin becomes the new login.
                                    permissao.NomeForm = Quemgravou.NomeForm;
                                    permissao.Atualiza = Quemgravou.Atualiza;
                                    permissao.Insere = Quemgravou.Insere;
                                    permissao.Deleta = Quemgravou.Deleta;
                                    permissao.Consulta = Quemgravou.Consulta;
                                    permissao.Relatorio = Quemgravou.Relatorio;
                                    permissao.Permitir = Quemgravou.Permitir;
                                    permissao.IdUsuarioCadastro = ConfigRetaguarda.IdUsuario;
                                    permissao.IdLogin = IdLogin;
                                    rmPermissaoDAONovo.InserirRegistro(permissao);
                                
                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Adds one password-history row for IdFuncionario, with the default password and the
        /// server date; ClonarUsuario passes the new login id.
        /// </summary>
        public void InsereLoginSenha(int IdFuncionario)
        {
            try
            {
                using (var c = new ConexaoSql().Open())
                {
                    LoginSenhasDAO rmLoginSenha = new LoginSenhasDAO(c);
                    LoginSenhas loginSenha = new LoginSenhas();
                    loginSenha.Senha = Criptografia.CriptografaTexto("123456");
                    loginSenha.IdPessoa = IdFuncionario;
                    loginSenha.Data = UteisForms.DataServidor();
                    rmLoginSenha.InserirRegistro(loginSenha);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Updates one Permissoes row through PermissoesDAO.AtualizarNFEC on its own connection,
        /// unlike AtualizaPermissoesNfce, which needs SalvarRegistro's transaction.
        /// </summary>
        public void AtualizaPermissoes(Permissoes model, String NomeForm)
        {
            try
            {
                using (var c = new ConexaoSql().Open())
                {
                    var rmPermissaoDAO = new PermissoesDAO(c);
                    rmPermissaoDAO.AtualizarNFEC(model);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes through rmMenuPermissaoDAO and tran, so it only works while SalvarRegistro holds
        /// them; before the first save both fields are null.
        /// </summary>
        public void AtualizaPermissoesRetaguarda(MenuPermissao model)
        {
            try
            {
                rmMenuPermissaoDAO.AtualizarRegistro(model, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Deletes the menu permission rows for model after checking the "D" right, and audits the
        /// deletion with type "2".
        /// </summary>
        public bool ExcluirRegistroPermissaoRetaguarda(MenuPermissao model, String NomeForm)
        {
            bool sucesso = false;

            try
            {
                // "Detalhe" is removed from the name before the check, so a form named
                // "FrmLoginDetalhe" is checked as "FrmLogin"; the audit below still logs the full
                // name.
                if (!UteisForms.Permissoes("D", NomeForm.Replace("Detalhe", ""), ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return false;
                }
                using (var c = new ConexaoSql().Open())
                {
                    sucesso = new MenuPermissaoDAO(c).ExcluirRegistroPermissao(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(),
                        "Permissão - Retaguarda", "Excluir as permissões do Login : " + model.login_id, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.login_id+ " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return sucesso;
        }


        /// <summary>
        /// Deletes the Permissoes rows for model after the "D" right check; unlike the retaguarda
        /// version, the form name is used unchanged.
        /// </summary>
        public bool ExcluirRegistroPermissaoNfce(Permissoes model, String NomeForm)
        {
            bool sucesso = false;

            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return false;
                }
                using (var c = new ConexaoSql().Open())
                {
                    sucesso = new PermissoesDAO(c).ExcluirRegistroPermissoes(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(),
                        "Permissão - NFCe", "Excluir as permissões do Login : " + model.IdLogin, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.IdLogin + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return sucesso;
        }

        /// <summary>
        /// Inserts one Permissoes row per grid row under Modulo, inside SalvarRegistro's tran. Only
        /// the permitir checkbox is carried over, and the five other rights are stored as "N".
        /// </summary>
        private void InserePermissoesNfecPDV(DataGridView _gridPermissoes, int IdLogin, string Modulo)
        {
            // permitir is reset to "N" after each insert, so one checked row does not carry over
            // to the next.
            var permitir = "N";
            foreach (DataGridViewRow linha in _gridPermissoes.Rows)
            {
                // Reads the Id, Form and permitir columns that CarregaGradeNfce and
                // CarregaGradeNfce1 build; a grid without these column names fails here.
                var Id = linha.Cells["Id"].Value;
                var Form = linha.Cells["Form"].Value;
                var permi = linha.Cells["permitir"].Value;
                var idFormPermissao = Convert.ToInt32(Id);
                var Forma = Form.ToString();
                // Convert.ToBoolean turns a checked box into "S"; false or a null cell leaves "N".
                if (Convert.ToBoolean(permi))
                {
                    permitir = "S";
                }
                try
                {
                    var permissao = new Permissoes();
                    permissao.NomeForm = Forma;
                    permissao.Atualiza = "N";
                    permissao.Insere = "N";
                    permissao.Deleta = "N";
                    permissao.Consulta = "N";
                    permissao.Relatorio = "N";
                    permissao.Permitir = permitir;
                    // The IdLogin parameter is used here, not the field of the same name.
                    permissao.IdLogin = IdLogin;
                    permissao.IdUsuarioCadastro = ConfigRetaguarda.IdUsuario;
                    permissao.Modulo = Modulo;

                    rmPermissaoDAO.InserirRegistro(permissao, tran);
                    permitir = "N";
                }
                catch (Exception ex)
                {
                    // A failing row shows its message, and the loop continues with the next row.
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Updates the existing Permissoes row named by each grid row's Id. Permitir comes from the
        /// checkbox, the five rights are set to "N", and the server date, time and current user are
        /// stored as the last change.
        /// </summary>
        private void AtualizaPermissoesNfce_PDVGrid(DataGridView _gridPermissoesNfce)
        {
            var permitir = "N";
            foreach (DataGridViewRow linha in _gridPermissoesNfce.Rows)
            {
                var Id = linha.Cells["Id"].Value;
                var Form = linha.Cells["Form"].Value;
                var permi = linha.Cells["permitir"].Value;
                var idFormPermissao = Convert.ToInt32(Id);
                var Forma = Form.ToString();
                if (Convert.ToBoolean(permi))
                {
                    permitir = "S";
                }
                try
                {
                    var permissao = new Permissoes();
                    permissao.NomeForm = Forma;
                    permissao.Atualiza = "N";
                    permissao.Insere = "N";
                    permissao.Deleta = "N";
                    permissao.Consulta = "N";
                    permissao.Relatorio = "N";
                    permissao.Permitir = permitir;
                    // Id comes from CarregaGradeNfce, which fills it with IdPermissoes; rows
                    // loaded by CarregaGradeNfce1 carry 0 here.
                    permissao.IdPermissoes = idFormPermissao;
                    permissao.DataUltimaAlteracao = UteisForms.DataServidor();
                    permissao.HoraUltimaAlteracao = UteisForms.HoraServidor();
                    permissao.IdUsuarioAlteracao = ConfigRetaguarda.IdUsuario;
                    // Goes through AtualizaPermissoesNfce, which uses the rmPermissaoDAO and tran
                    // fields.
                    AtualizaPermissoesNfce(permissao);
                    permitir = "N";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Needs rmPermissaoDAO and tran from a running SalvarRegistro; called on its own before
        /// the first save, both are null.
        /// </summary>
        public void AtualizaPermissoesNfce(Permissoes model)
        {
            try
            {
                rmPermissaoDAO.AtualizarRegistro(model, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a three-column table (Id, Form, permitir) of this login's Permissoes rows for
        /// Modulo, binds it as the grid's DataSource and returns the same grid. These are the
        /// column names InserePermissoesNfecPDV and AtualizaPermissoesNfce_PDVGrid read back.
        /// </summary>
        public DataGridView CarregaGradeNfce(DataGridView gridPermissoesNfce, int IdLogin, String Modulo)
        {
            var songs = new DataTable();
            songs.Columns.Add("Id", typeof(int));
            songs.Columns.Add("Form", typeof(string));
            songs.Columns.Add("permitir", typeof(bool));
            try
            {
                using (var c = new ConexaoSql().Open())
                {
                    // Single quotes in Modulo are doubled before it goes into the SQL text, so O'X
                    // becomes 'O''X'. Rows come back ordered by nome_forma.
                    foreach (var Quemgravou in new PermissoesDAO(c).TodosRegistros(" WHERE login_id = " + IdLogin + " and modulo = '" + Modulo.Replace("'", "''") + "' ORDER BY nome_forma"))
                    {
                        var row = songs.NewRow();
                        row["Id"] = Quemgravou.IdPermissoes;
                        row["Form"] = Quemgravou.NomeForm;
                        // "S" shows as checked; any other value, including null, shows as
                        // unchecked.
                        if (Quemgravou.Permitir == "S") { row["permitir"] = true; }
                        else { row["permitir"] = false; }

                        songs.Rows.Add(row);
                    }
                    // Binding happens only after all rows are added, so on an exception the grid
                    // keeps its previous source.
                    gridPermissoesNfce.DataSource = songs;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return gridPermissoesNfce;
        }


        /// <summary>
        /// Fills the same three columns from the GrupoUsuarioPermissao template of IdGrupoUsuario,
        /// ordered by nome_form, binds the table and returns the grid.
        /// </summary>
        public DataGridView CarregaGradeNfce1(DataGridView gridGrupoUsuarioPermissao, int IdGrupoUsuario)
        {
            var songs = new DataTable();
            songs.Columns.Add("Id", typeof(int));
            songs.Columns.Add("Form", typeof(string));
            songs.Columns.Add("permitir", typeof(bool));
            try
            {
                using (var c = new ConexaoSql().Open())
                {
                    foreach (var Quemgravou in new GrupoUsuarioPermissaoDAO(c).TodosRegistros(" WHERE grupo_usuario_id = " + IdGrupoUsuario + " ORDER BY nome_form"))
                    {
                        var row = songs.NewRow();
                        // Template rows have no Permissoes id yet, so Id is set to 0.
                        row["Id"] = 0;
                        row["Form"] = Quemgravou.nome_form;
                        if (Quemgravou.permitir == "S") { row["permitir"] = true; }
                        else { row["permitir"] = false; }

                        songs.Rows.Add(row);
                    }
                    gridGrupoUsuarioPermissao.DataSource = songs;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return gridGrupoUsuarioPermissao;
        }


        /// <summary>
        /// Loads the MenuPermissao rows of one login for one menu into a nine-column table with six
        /// right checkboxes, binds it to the grid and returns the grid.
        /// </summary>
        public DataGridView CarregaGrade(DataGridView griPermissoesRetaguarda,int IdLogin, String menu)
        {
            var songs = new DataTable();
            songs.Columns.Add("Id", typeof(int));
            songs.Columns.Add("Form", typeof(string));
            songs.Columns.Add("insere", typeof(bool));
            songs.Columns.Add("atualiza", typeof(bool));
            songs.Columns.Add("deleta", typeof(bool));
            songs.Columns.Add("consulta", typeof(bool));
            songs.Columns.Add("relatorio", typeof(bool));
            songs.Columns.Add("auditoria", typeof(bool));

            songs.Columns.Add("nome", typeof(string));

            try
            {

                using (var c = new ConexaoSql().Open())
                {
                    // A null menu is treated as empty text and single quotes are doubled; rows are
                    // ordered by nome.
                    foreach (var Quemgravou in new MenuPermissaoDAO(c).TodosRegistros(" WHERE menu = '" + (menu ?? "").Replace("'", "''") + "' and login_id = " + IdLogin +" ORDER BY nome"))
                    {
                        var row = songs.NewRow();
                        // Id holds menu_permissao_id, the key AtualizaPermissoesRetaguardaGrid
                        // updates by.
                        row["Id"] = Quemgravou.menu_permissao_id;
                        row["Form"] = Quemgravou.nome_form;
                        // Each right stored as "S" becomes a checked box and anything else is
                        // unchecked; insere "S" and deleta "N" give insere true and deleta false.
                        if (Quemgravou.insere == "S") { row["insere"] = true; }
                        else { row["insere"] = false; }
                        if (Quemgravou.atualiza == "S") { row["atualiza"] = true; }
                        else { row["atualiza"] = false; }
                        if (Quemgravou.deleta == "S") { row["deleta"] = true; }
                        else { row["deleta"] = false; }
                        if (Quemgravou.consulta == "S") { row["consulta"] = true; }
                        else { row["consulta"] = false; }
                        if (Quemgravou.relatorio == "S") { row["relatorio"] = true; }
                        else { row["relatorio"] = false; }
                        if (Quemgravou.auditoria == "S") { row["auditoria"] = true; }
                        else { row["auditoria"] = false; }

                        row["nome"] = Quemgravou.nome;
                        songs.Rows.Add(row);
                    }
                    griPermissoesRetaguarda.DataSource = songs;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return griPermissoesRetaguarda;
        }

        /// <summary>
        /// Loads the group template rights of IdGrupoUsuario for one menu into the same columns,
        /// with Id 0 because no MenuPermissao row exists yet.
        /// </summary>
        public DataGridView CarregaGradeRetaguarda(DataGridView griPermissoesRetaguarda, int IdGrupoUsuario, String menu)
        {
            var songs = new DataTable();
            songs.Columns.Add("Id", typeof(int));
            songs.Columns.Add("nome", typeof(string));
            songs.Columns.Add("insere", typeof(bool));
            songs.Columns.Add("atualiza", typeof(bool));
            songs.Columns.Add("deleta", typeof(bool));
            songs.Columns.Add("consulta", typeof(bool));
            songs.Columns.Add("relatorio", typeof(bool));
            songs.Columns.Add("auditoria", typeof(bool));
            songs.Columns.Add("Form", typeof(string));

            try
            {

                using (var c = new ConexaoSql().Open())
                {
                    // Same quoting and null handling of menu as CarregaGrade, filtered by
                    // grupo_usuario_id instead of login_id.
                    foreach (var Quemgravou in new GrupoUsuarioPermissaoDAO(c).TodosRegistros(" WHERE menu = '" + (menu ?? "").Replace("'", "''") + "' and grupo_usuario_id = " + IdGrupoUsuario + " ORDER BY nome"))
                    {
                        var row = songs.NewRow();
                        row["Id"] = 0;
                        row["nome"] = Quemgravou.nome_form;
                        if (Quemgravou.insere == "S") { row["insere"] = true; }
                        else { row["insere"] = false; }
                        if (Quemgravou.atualiza == "S") { row["atualiza"] = true; }
                        else { row["atualiza"] = false; }
                        if (Quemgravou.deleta == "S") { row["deleta"] = true; }
                        else { row["deleta"] = false; }
                        if (Quemgravou.consulta == "S") { row["consulta"] = true; }
                        else { row["consulta"] = false; }
                        if (Quemgravou.relatorio == "S") { row["relatorio"] = true; }
                        else { row["relatorio"] = false; }
                        if (Quemgravou.auditoria == "S") { row["auditoria"] = true; }
                        else { row["auditoria"] = false; }
                        row["Form"] = Quemgravou.nome;
                        songs.Rows.Add(row);
                    }
                    griPermissoesRetaguarda.DataSource = songs;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return griPermissoesRetaguarda;
        }

        /// <summary>
        /// Updates each MenuPermissao row identified by the grid row's Id, using the six rights
        /// from its checkboxes, inside SalvarRegistro's tran.
        /// </summary>
        private void AtualizaPermissoesRetaguardaGrid(DataGridView griPermissoesRetaguarda)
        {
            var incluirRet = "N";
            var alterarRet = "N";
            var excluirRet = "N";
            var consultarRet = "N";
            var relatorioRet = "N";
            var auditoriaRet = "N";
            foreach (DataGridViewRow linha in griPermissoesRetaguarda.Rows)
            {
                var Id = linha.Cells["Id"].Value;
                var Form = linha.Cells["Form"].Value;
                var nome = linha.Cells["nome"].Value;
                var insereRet = linha.Cells["insere"].Value;
                var atualizaRet = linha.Cells["atualiza"].Value;
                var deletaRet = linha.Cells["deleta"].Value;
                var consultaRet = linha.Cells["consulta"].Value;
                var relatorioR = linha.Cells["relatorio"].Value;
                var auditoriaR = linha.Cells["auditoria"].Value;
                // Id must convert to int; a row loaded by CarregaGrade carries its
                // menu_permissao_id.
                var idForm = Convert.ToInt32(Id);
                var Forma = Form.ToString();
                var nomeForma = nome.ToString();
                // Each checkbox becomes "S" when true. For example, with only insere and consulta
                // checked, insere and consulta are stored as "S" and the other four as "N".
                var iR = Convert.ToBoolean(insereRet);
                var atR = Convert.ToBoolean(atualizaRet);
                var deR = Convert.ToBoolean(deletaRet);
                var coR = Convert.ToBoolean(consultaRet);
                var rR = Convert.ToBoolean(relatorioR);
                var aR = Convert.ToBoolean(auditoriaR);

                if (iR) { incluirRet = "S"; }
                if (atR) { alterarRet = "S"; }
                if (deR) { excluirRet = "S"; }
                if (coR) { consultarRet = "S"; }
                if (rR) { relatorioRet = "S"; }
                if (aR) { auditoriaRet = "S"; }

                try
                {
                    var permissaoRetaguarda = new MenuPermissao();
                    // nome_form is set from the grid's "nome" column here.
                    permissaoRetaguarda.nome_form = nomeForma;
                    permissaoRetaguarda.atualiza = alterarRet;
                    permissaoRetaguarda.insere = incluirRet;
                    permissaoRetaguarda.deleta = excluirRet;
                    permissaoRetaguarda.consulta = consultarRet;
                    permissaoRetaguarda.relatorio = relatorioRet;
                    permissaoRetaguarda.auditoria = auditoriaRet;
                    permissaoRetaguarda.menu_permissao_id = idForm;
                    AtualizaPermissoesRetaguarda(permissaoRetaguarda);
                    // All six flags are reset to "N" after each row, so the next row starts from
                    // "N".
                    incluirRet = "N";
                    alterarRet = "N";
                    excluirRet = "N";
                    consultarRet = "N";
                    relatorioRet = "N";
                    auditoriaRet = "N";
                }
                catch (Exception ex)
                {
                    // A failing row shows its message, and the remaining rows are still processed.
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Inserts one MenuPermissao row per grid row for IdLogin under the given menu key, with
        /// the six rights from the checkboxes, through rmMenuPermissaoDAO inside tran.
        /// </summary>
        private void InserePermissoesRetaguarda(DataGridView griPermissoesRetaguarda, int IdLogin, String menu)
        {
            var incluirRet = "N";
            var alterarRet = "N";
            var excluirRet = "N";
            var consultarRet = "N";
            var relatorioRet = "N";
            var auditoriaRet = "N";
            foreach (DataGridViewRow linha in griPermissoesRetaguarda.Rows)
            {

                var Id = linha.Cells["Id"].Value;
                var Form = linha.Cells["Form"].Value;
                var insereRet = linha.Cells["insere"].Value;
                var atualizaRet = linha.Cells["atualiza"].Value;
                var deletaRet = linha.Cells["deleta"].Value;
                var consultaRet = linha.Cells["consulta"].Value;
                var relatorioR = linha.Cells["relatorio"].Value;
                var auditoriaR = linha.Cells["auditoria"].Value;
                var nome = linha.Cells["nome"].Value;
                var idForm = Convert.ToInt32(Id);
                var Forma = Form.ToString();
                var iR = Convert.ToBoolean(insereRet);
                var atR = Convert.ToBoolean(atualizaRet);
                var deR = Convert.ToBoolean(deletaRet);
                var coR = Convert.ToBoolean(consultaRet);
                var rR = Convert.ToBoolean(relatorioR);
                var aR = Convert.ToBoolean(auditoriaR);
                var nomeForma = nome.ToString();
                if (iR) { incluirRet = "S"; }
                if (atR) { alterarRet = "S"; }
                if (deR) { excluirRet = "S"; }
                if (coR) { consultarRet = "S"; }
                if (rR) { relatorioRet = "S"; }
                if (aR) { auditoriaRet = "S"; }

                try
                {
                    var permissaoRetaguarda = new MenuPermissao();
                    // The Form column goes to nome_form and nome goes to nome; menu is the key the
                    // grid was saved under.
                    permissaoRetaguarda.nome_form = Forma;
                    permissaoRetaguarda.atualiza = alterarRet;
                    permissaoRetaguarda.insere = incluirRet;
                    permissaoRetaguarda.deleta = excluirRet;
                    permissaoRetaguarda.consulta = consultarRet;
                    permissaoRetaguarda.relatorio = relatorioRet;
                    permissaoRetaguarda.auditoria = auditoriaRet;
                    // The IdLogin parameter, not the field, owns the new rows.
                    permissaoRetaguarda.login_id = IdLogin;
                    permissaoRetaguarda.nome = nomeForma;
                    permissaoRetaguarda.menu = menu;
                    rmMenuPermissaoDAO.InserirRegistro(permissaoRetaguarda, tran);
                    incluirRet = "N";
                    alterarRet = "N";
                    excluirRet = "N";
                    consultarRet = "N";
                    relatorioRet = "N";
                    auditoriaRet = "N";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }


        /// <summary>
        /// Returns the Permissoes found for the login and module, or null for an empty Id or one
        /// that ValidaConvertStringTOInt rejects; SalvarRegistro treats null as a reason to insert
        /// rather than update.
        /// </summary>
        public Permissoes LocalizarRegistroPermissoes(String Id, String Modulo)
        {
            Permissoes permissoes = null;
            if (Id == "") return permissoes;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    var banco = new ConexaoSql();
                    using (var c = banco.Open())
                    {
                        permissoes = new PermissoesDAO(c).LocalizarRegistroPermissoes(int.Parse(Id), Modulo);
                        // banco.Close is called inside the using block, before c itself is
                        // disposed.
                        banco.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return permissoes;
        }

        /// <summary>
        /// Returns the menu permissions found for the login, or null for an empty or rejected Id;
        /// SalvarRegistro treats null as a reason to insert the ten retaguarda grids.
        /// </summary>
        public MenuPermissao LocalizarRegistroRetaguarda(String Id)
        {
            MenuPermissao permissoes = null;
            if (Id == "") return permissoes;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    var banco = new ConexaoSql();
                    using (var c = banco.Open())
                    {
                        permissoes = new MenuPermissaoDAO(c).LocalizarRegistroMenuPermissoes(int.Parse(Id));
                        banco.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return permissoes;
        }

    }
}
