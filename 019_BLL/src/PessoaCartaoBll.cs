/*
 * Business rules for PessoaCartao records, sitting between Windows Forms screens and
 * PessoaCartaoDAO. Each method opens its own SqlConnection through ConexaoSql. Writes are gated by
 * UteisForms.Permissoes for the current login and form name. Successful writes add an AuditoriaDAO
 * entry credited to ConfigRetaguarda.IdUsuario and show a MessageBox. Lookups exist by numeric id,
 * by card code and by the string passed to LocalizarRegistrocpf. RetornaUltimoCodigo proposes the
 * next card code, and CartaoExistePorCodigo tests whether a digit-only code is already stored.
 */
using DAO;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using UTEIS;
using DB;
using POJOS;

namespace BLL
{
    public class PessoaCartaoBll : IBLL<PessoaCartao>
    {
        /// <summary>
        /// Empty because the class keeps no fields; each method opens and disposes its own
        /// connection.
        /// </summary>
        public void Dispose()
        {
        }

        public bool ExcluirRegistro(PessoaCartao model, string NomeForm)
        {
            bool resultado = false;

            try
            {
                #region[Excluir Registro]
                // Delete permission "D" is checked before any connection opens, so a refused user
                // gets a message and false with no database work.
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                using (SqlConnection Conexao = new ConexaoSql().Open())
                {
                    resultado = new PessoaCartaoDAO(Conexao).ExcluirRegistro(model);
                    #region[Auditoria]
                    // The audit user is the session's ConfigRetaguarda.IdUsuario, not a field of
                    // the model. Operation code "2" marks the deletion, and the text records
                    // pessoa_id with codigo_cartao.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "PessoaCartao", "Excluir o registro : " + model.pessoa_id + " com descrição : " + model.codigo_cartao, NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    #endregion
                    MessageBox.Show("Registro : " + model.pessoa_id + " com descrição : " + model.codigo_cartao + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                #endregion
            }
            catch (Exception)
            {
                throw;
            }

            return resultado;
        }

        /// <summary>
        /// Returns null for an empty Id or one that ValidaConvertStringTOInt rejects; otherwise the
        /// parsed integer goes to the DAO.
        /// </summary>
        public PessoaCartao LocalizarRegistro(string Id)
        {
            PessoaCartao item = null;
            if (Id == "")
                return item;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conn = new ConexaoSql();
                    using (SqlConnection Conexao = conn.Open())
                    {
                        item = (PessoaCartao)new PessoaCartaoDAO(Conexao).LocalizarRegistro(int.Parse(Id));
                        conn.Close();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return item;
        }

        /// <summary>
        /// Id must pass the integer check, but the DAO receives the original string, so "0042" is
        /// searched as "0042" by LocalizarRegistroCodigoCartao.
        /// </summary>
        public PessoaCartao LocalizarRegistroCodigo(string Id)
        {
            PessoaCartao item = null;
            if (Id == "")
                return item;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conn = new ConexaoSql();
                    using (SqlConnection Conexao = conn.Open())
                    {
                        item = (PessoaCartao)new PessoaCartaoDAO(Conexao).LocalizarRegistroCodigoCartao(Id);
                        conn.Close();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return item;
        }
        /// <summary>
        /// Proposes the next card code as the DAO's last code plus one: "41" gives 42, and an empty
        /// string gives 1. An exception from opening the connection, from the DAO or from the
        /// conversion returns 1 instead of propagating, because return_ is still at its initial
        /// value then.
        /// </summary>
        public double RetornaUltimoCodigo()
        {
            double return_ = 1;
            try
            {
                using (SqlConnection Conexao = new ConexaoSql().Open())
                {
                    string Val = new PessoaCartaoDAO(Conexao).RetornaUltimoCodigo();
                    if (Val == "")
                    {
                        return_ = 0;
                    }
                    else
                    {
                        return_ = Convert.ToDouble(Val);
                    }
                    return_ = return_ + 1;
                }
                return return_;
            }
            catch (Exception)
            {
                return return_;
            }
        }
        /// <summary>
        /// No numeric check here, unlike the id lookups: any non-empty string is passed to
        /// LocalizarRegistrocpf unchanged.
        /// </summary>
        public PessoaCartao LocalizarRegistroCpf(string Id)
        {
            PessoaCartao item = null;
            if (Id == "")
                return item;

            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection Conexao = conn.Open())
                {
                    item = (PessoaCartao)new PessoaCartaoDAO(Conexao).LocalizarRegistrocpf(Id);
                    conn.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
            return item;
        }

        /// <summary>
        /// When _acao equals "alterar" the record is updated; any other value, including null,
        /// inserts it.
        /// </summary>
        public bool SalvarRegistro(PessoaCartao model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
                return false;

            #region[Verificar se existe na base de dados]
            // pessoa_id is passed as the key column and value, and codigo_cartao as the checked
            // column in table pessoa_cartao. A true result names the pessoa_id in the message and
            // stops before any connection opens.
            if (UteisForms.ValidarDuplicidade("pessoa_id", model.pessoa_id.ToString(), "codigo_cartao", "pessoa_cartao", model.codigo_cartao))
            {
                MessageBox.Show("pessoa_id : " + model.pessoa_id + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            #endregion
            bool ret = false;
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection Conexao = conn.Open())
                {
                    PessoaCartaoDAO dao = new PessoaCartaoDAO(Conexao);
                    if (_acao == "alterar")
                    {
                        #region[Verifica se tem alterar]
                        // Update permission "A" is checked only on this branch. Returning here
                        // still disposes the open connection through the using block.
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        #endregion

                        dao.AtualizarRegistro(model);
                        #region[Auditoria]
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "PessoaCartao", "Alterou o registro : " + model.pessoa_id + " com descrição : " + model.codigo_cartao, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        #endregion
                        MessageBox.Show("Registro : " + model.pessoa_id + " com descrição : " + model.codigo_cartao + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        ret = true;
                    }
                    else
                    {
                        #region[verifica se tem incluir]
                        // Insert permission "I" is checked only when the action is not "alterar".
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        #endregion
                        dao.InserirRegistro(model);
                        #region[Auditoria]
                        // Operation code "0" marks inserts in the audit log, "1" updates.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "PessoaCartao", "Inseriu o registro : " + model.pessoa_id + " com descrição : " + model.codigo_cartao, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        #endregion
                        MessageBox.Show("Registro : " + model.pessoa_id + " com descrição : " + model.codigo_cartao + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        ret = true;
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures are shown through GeraMsgException and then thrown again, so callers
                // still receive the exception.
                MsgErroException.GeraMsgException("Metodo : PessoaCartaoBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Returns true only when at least one stored row has this card code. Null is treated as
        /// empty and leading or trailing spaces are trimmed, so " 0123 " is checked as 0123. Blank
        /// input, or input with any non-digit character such as "12a", returns false without a
        /// query.
        /// </summary>
        public bool CartaoExistePorCodigo(string codigo)
        {
            bool resultado = false;
            string codigoNumerico = (codigo ?? "").Trim();
            if (codigoNumerico == "" || !codigoNumerico.All(c => c >= '0' && c <= '9'))
                return resultado;
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection Conexao = conn.Open())
                {
                    PessoaCartaoDAO dao = new PessoaCartaoDAO(Conexao);
                    string sql = " WHERE PC.codigo_cartao = " + codigoNumerico;
                    resultado = dao.TodosRegistros(sql).Any();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are shown through GeraMsgException and then swallowed, so a failed query
                // reads as false; the message names the method CartaoExiste.
                MsgErroException.GeraMsgException("Metodo : PessoaCartaoBll.CartaoExiste\n Erro :" + ex.Message);
            }
            return resultado;
        }


        /// <summary>
        /// Returns false for a null form and otherwise returns UteisForms.campoObrigatorio's
        /// verdict on that form; the model argument is not read.
        /// </summary>
        public bool ValidaSalvar(PessoaCartao model, Form NomeForm)
        {
            #region[Verifica form null]
            if (NomeForm == null)
                return false;
            #endregion
            #region[campo obrigatorio]
            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;
            #endregion
            return true;
        }

    }
}
