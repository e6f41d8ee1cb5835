/*
 * Connects the forms to AjusteApuracaoDAO for AjusteApuracao records, and adds two calls that work
 * with Ajuste objects. Each method opens its own SQL connection in a using block, so nothing is
 * shared between calls. Record deletes and saves are gated by UteisForms.Permissoes, audited
 * through AuditoriaDAO under the label "Ajuste de Apuração (ICMS)" with id and descricao, and
 * confirmed by a MessageBox. Saving here validates the form and then goes straight to the
 * permission check and write, with no duplicate-name check. ApagaTabelaAjuste and
 * InsereTabelaAjuste skip permissions, auditing and messages and simply hand off to the DAO.
 */
using System;
using DAO;
using System.Data.SqlClient;
using System.Windows.Forms;
using POJOS;
using DB;
using UTEIS;

namespace BLL
{
    /// <summary>
    /// Holds no fields, so calls are independent apart from the global login, user and company
    /// values they read.
    /// </summary>
    public class AjusteApuracaoBll : IBLL<AjusteApuracao>
    {
        #region IBLL<AjusteApuracao> Members

        #region IDisposable Members

        /// <summary>
        /// Has nothing to release, since each method disposes its own connection.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        #endregion
        #region Metodos
        #region Excluir
        /// <summary>
        /// Returns the DAO's delete result. A denied user is shown a message and gets false before
        /// any connection is opened.
        /// </summary>
        public bool ExcluirRegistro(AjusteApuracao model, string NomeForm)
        {
            bool conf = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                using (SqlConnection _Con = new ConexaoSql().Open())
                {
                    AjusteApuracaoDAO _Dao = new AjusteApuracaoDAO(_Con);
                    conf = _Dao.ExcluirRegistro(model);

                    // Audit and confirmation follow the DAO call whatever it returned; only an
                    // exception skips them. Operation code "2" marks deletes, against "1" for
                    // updates and "0" for inserts in SalvarRegistro.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Ajuste de Apuração (ICMS)", "Excluir o registro : " + model.ajuste_apuracao_id + " com descrição : " + model.descricao, NomeForm, "2", UteisEmpresa.IdEmpresa, null);

                    MessageBox.Show("Registro : " + model.ajuste_apuracao_id + " com descrição : " + model.descricao + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                // The exception reaches the caller after the using block has disposed the
                // connection.
                throw ex;
            }
            return conf;
        }
        #endregion
        #region Localizar

        /// <summary>
        /// Returns null for an empty Id or one that is not a valid integer, without opening a
        /// connection. For example, "3" is parsed to 3 and passed to the DAO as its only key value.
        /// </summary>
        public AjusteApuracao LocalizarRegistro(string Id)
        {
            AjusteApuracao model = null;

            if (Id == "")
            {
                return model;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql _Conexao = new ConexaoSql();
                    using (SqlConnection _Con = _Conexao.Open())
                    {
                        AjusteApuracaoDAO _Dao = new AjusteApuracaoDAO(_Con);

                        model = _Dao.LocalizarRegistro(new object[] { int.Parse(Id) });
                        _Conexao.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        #endregion
        #region Salvar

        /// <summary>
        /// An _acao of exactly "alterar" updates the record and any other value inserts it. Unlike
        /// the other BLL classes here, no duplicate check runs, so two rows may share a descricao
        /// unless the DAO or database refuses it. The result is true only after write, audit and
        /// message.
        /// </summary>
        public bool SalvarRegistro(AjusteApuracao model, string _acao, Form Form, string NomeForm)
        {
            if (ValidaSalvar(model, Form) == false)
                return false;

            bool conf = false;
            try
            {
                ConexaoSql _Conexao = new ConexaoSql();
                using (SqlConnection _Con = _Conexao.Open())
                {
                    AjusteApuracaoDAO _Dao = new AjusteApuracaoDAO(_Con);

                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // Returning inside the using block still disposes the connection.
                            return false;
                        }
                        _Dao.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Ajuste de Apuração (ICMS)", "Alterou o registro : " + model.ajuste_apuracao_id + " com descrição : " + model.descricao, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.ajuste_apuracao_id + " com descrição : " + model.descricao + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        conf = true;

                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        _Dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Ajuste de Apuração (ICMS)", "Inseriu o registro : " + model.ajuste_apuracao_id + " com descrição : " + model.descricao, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.ajuste_apuracao_id + " com descrição : " + model.descricao + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        conf = true;
                    }
                    // The explicit Close is followed by disposal when the using block ends.
                    _Conexao.Close();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : AliquotaEcfBll.SalvarRegistro\n Erro :" + ex.Message);
                // The failure is reported through MsgErroException and then rethrown to the
                // caller.
                throw ex;
            }
            return conf;
        }
        #endregion
        #region Validacoes

        /// <summary>
        /// Only the form is checked: false when it is null, otherwise the result of
        /// campoObrigatorio.
        /// </summary>
        public bool ValidaSalvar(AjusteApuracao model, Form NomeForm)
        {
            if (NomeForm == null) return false;
            if (UteisForms.campoObrigatorio(NomeForm) == false) return false;
            return true;
        }

        /// <summary>
        /// Runs the DAO's ApagaTabelaAjuste on a fresh connection and returns its boolean. It has
        /// no permission check, audit or message, so the caller decides whether the user may
        /// trigger it.
        /// </summary>
        public bool ApagaTabelaAjuste()
        {
            bool conf = false;
            try
            {
                using (SqlConnection _Con = new ConexaoSql().Open())
                {
                    AjusteApuracaoDAO _DAo = new AjusteApuracaoDAO(_Con);
                    conf = _DAo.ApagaTabelaAjuste();
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return conf;
        }
        #endregion

        /// <summary>
        /// Passes one Ajuste to the DAO on a new connection. ApagaTabelaAjuste and this method each
        /// open a separate connection and no transaction spans them, so a clear followed by many
        /// inserts is a series of independent database calls.
        /// </summary>
        public bool InsereTabelaAjuste(Ajuste model)
        {
            bool conf = false;
            try
            {
                ConexaoSql _Conexao = new ConexaoSql();
                using (SqlConnection _Con = _Conexao.Open())
                {
                    AjusteApuracaoDAO _Dao = new AjusteApuracaoDAO(_Con);
                    _Dao.InsereTabelaAjuste(model);
                }
                _Conexao.Close();
            }
            catch (Exception ex)
            {
                // Errors are reported through MsgErroException and rethrown, so a failed insert
                // surfaces only as an exception.
                MsgErroException.GeraMsgException("Metodo : AliquotaEcfBll.InsereTabelaAjuste\n Erro :" + ex.Message);
                throw ex;
            }
            return conf;
        }
        #endregion
    }
}
