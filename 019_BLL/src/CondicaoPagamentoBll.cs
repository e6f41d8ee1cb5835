/*
 * Business layer for payment conditions and their terms (prazos), sitting between Windows Forms
 * screens and the DAO classes. Each public method opens a new connection through ConexaoSql,
 * builds the matching DAO on it, and disposes the connection when its using block ends, so no
 * state is kept between calls. Deletes check the "D" permission first. Saves validate input first,
 * and for the condition itself also check for a duplicate name, before checking the "A" or "I"
 * permission. They then call the DAO, write an audit row through AuditoriaDAO and show a
 * MessageBox. Lookups take the id as text and return null when it is empty or not numeric, and DAO
 * exceptions are rethrown to the caller.
 */
using System;
using POJOS;
using System.Windows.Forms;
using DB;
using DAO;
using UTEIS;
using System.Data;

namespace BLL
{
   /// <summary>
   /// Implements IBLL for CondicaoPagamento; the terms methods take CondicaoPagamentoPrazo models
   /// and work through CondicaoPagamentoPrazoDAO instead.
   /// </summary>
   public class CondicaoPagamentoBll : IBLL<CondicaoPagamento>
    {
        /// <summary>
        /// Nothing to release here, since no field holds a connection and each method opens and
        /// disposes its own.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes a payment condition after checking the "D" permission for NomeForm and the
        /// logged-in id. It returns false with a message when that check fails, and otherwise
        /// returns what the DAO delete reports.
        /// </summary>
        public bool ExcluirRegistro(CondicaoPagamento model, string NomeForm)
        {
            try
            {
                bool _retorno = false;
                // The permission is checked before any connection is opened, so a refused user
                // never reaches the DAO.
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                DB.ConexaoSql _conexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection _conn = _conexao.Open())
                {
                    DAO.CondicaoPagamentoDAO _dao = new DAO.CondicaoPagamentoDAO(_conn);
                    // The audit row and the success message below follow this call without looking
                    // at _retorno; the DAO result reaches the caller only through the return
                    // value.
                    _retorno = _dao.ExcluirRegistro(model);

                    // Action code "2" is what this class passes on deletes, "1" on updates and "0"
                    // on inserts. The audit user comes from the model's usuario_alteracao_id, and
                    // the description records both id and name.
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Condição de Pagamento", "Excluir o registro : " + model.condicao_pagamento_id.ToString() + " com descrição : " + model.nome_condicao_pagamento, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.condicao_pagamento_id.ToString() + " com descrição : " + model.nome_condicao_pagamento + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return _retorno;
            }
            catch (Exception _e)
            {
                throw _e;
            }
        }

        /// <summary>
        /// Returns the terms rows for one payment condition as produced by
        /// CondicaoPagamentoPrazoDAO.getDataTable. Unlike the delete and save methods, it checks no
        /// permission and shows no message.
        /// </summary>
        public DataTable carregaDadosPrazo(int IdCondicaoPagamento)
        {
            DataTable _dt = null;
            try
            {
                DB.ConexaoSql _conexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection _conn = _conexao.Open())
                {
                    CondicaoPagamentoPrazoDAO _dao = new CondicaoPagamentoPrazoDAO(_conn);
                    _dt = _dao.getDataTable(IdCondicaoPagamento);
                }

                return _dt;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Deletes a single term with the same flow as ExcluirRegistro: the "D" permission check,
        /// the DAO delete, an audit row with code "2", a success message, and the DAO result
        /// returned.
        /// </summary>
        public bool ExcluirRegistroPrazo(CondicaoPagamentoPrazo model, string NomeForm)
        {
            try
            {
                bool _retorno = false;
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                DB.ConexaoSql _conexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection _conn = _conexao.Open())
                {
                    CondicaoPagamentoPrazoDAO _dao = new CondicaoPagamentoPrazoDAO(_conn);
                    _retorno = _dao.ExcluirRegistro(model);

                    // The description names only condicao_pagamento_prazo_id, not the prazo value
                    // or the parent condition.
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Promoção", "Excluir o registro : " + model.condicao_pagamento_prazo_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.condicao_pagamento_prazo_id.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return _retorno;
            }
            catch (Exception _e)
            {
                throw _e;
            }
        }

        /// <summary>
        /// Loads one term by an id given as text. For example, "" returns null at once, and "abc"
        /// fails ValidaConvertStringTOInt and returns null without touching the database. "7" is
        /// parsed to 7 and passed to the DAO, whose result is returned as is.
        /// </summary>
        public CondicaoPagamentoPrazo LocalizarPrazo(string IdCondicaoPagamentoPrazo)
        {
            CondicaoPagamentoPrazo _dados = null;
            if (IdCondicaoPagamentoPrazo == "")
            {
                return _dados;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(IdCondicaoPagamentoPrazo))
                {
                    ConexaoSql _conexao = new ConexaoSql();
                    using (System.Data.SqlClient.SqlConnection _conn = _conexao.Open())
                    {
                        CondicaoPagamentoPrazoDAO _dao = new CondicaoPagamentoPrazoDAO(_conn);
                        _dados = _dao.LocalizarRegistro(int.Parse(IdCondicaoPagamentoPrazo));
                        // Close on the wrapper comes before _conn is disposed at the end of the
                        // using block. The using block still releases the connection when the DAO
                        // throws and Close is skipped.
                        _conexao.Close();
                    }
                }
                return _dados;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Uses the same lookup steps as LocalizarPrazo, but goes through CondicaoPagamentoDAO and
        /// returns the payment condition itself.
        /// </summary>
        public CondicaoPagamento LocalizarRegistro(string Id)
        {
            CondicaoPagamento _dados = null;
            if (Id == "")
            {
                return _dados;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql _conexao = new ConexaoSql();
                    using (System.Data.SqlClient.SqlConnection _conn = _conexao.Open())
                    {
                        CondicaoPagamentoDAO _dao = new CondicaoPagamentoDAO(_conn);
                        _dados = _dao.LocalizarRegistro(int.Parse(Id));
                        _conexao.Close();
                    }
                }
                return _dados;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Saves a payment condition: an _acao equal to "alterar" updates, and any other value
        /// inserts. It returns false without saving when required fields on Form fail, when the
        /// name is reported as a duplicate, or when the user lacks the "A" or "I" permission for
        /// the chosen branch. It returns true after the DAO call, the audit row and the message.
        /// </summary>
        public bool SalvarRegistro(CondicaoPagamento model, string _acao, Form Form, string NomeForm)
        {
            // Validation and the duplicate check run before the connection is opened and before
            // permissions are checked, so a user without rights still sees field or duplicate
            // messages first.
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            // The arguments are the id column and current id, the name column, the table and the
            // name. A true result is treated as an existing name, and the save stops with an error
            // message.
            if (UteisForms.ValidarDuplicidade("condicao_pagamento_id", model.condicao_pagamento_id.ToString(), "nome_condicao_pagamento", "condicao_pagamento", model.nome_condicao_pagamento))
            {
                MessageBox.Show("Condição de Pagamento : " + model.nome_condicao_pagamento + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            bool _retorno = false;
            try
            {
                DB.ConexaoSql _conexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection _conn = _conexao.Open())
                {
                    DAO.CondicaoPagamentoDAO _dao = new DAO.CondicaoPagamentoDAO(_conn);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Returning here leaves the using block, which still disposes the
                            // connection even though _conexao.Close below is never reached.
                            return false;
                        }
                        _dao.AtualizarRegistro(model);
                        //grava no processo de auditoria
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Condição de Pagamento", "Alterou o registro : " + model.condicao_pagamento_id.ToString() + " com descrição : " + model.nome_condicao_pagamento, NomeForm, "1", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.condicao_pagamento_id.ToString() + " com descrição : " + model.nome_condicao_pagamento + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        _retorno = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        _dao.InserirRegistro(model);
                        // On insert, the audit row and message read model.condicao_pagamento_id as
                        // it stands after InserirRegistro, so they show whatever id the DAO left
                        // on the model.
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Condição de Pagamento", "Inseriu o registro : " + model.condicao_pagamento_id.ToString() + " com descrição : " + model.nome_condicao_pagamento, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.condicao_pagamento_id.ToString() + " com descrição : " + model.nome_condicao_pagamento + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _retorno = true;
                    }
                    _conexao.Close();
                }
            }
            catch (Exception _e)
            {
                // The error is first shown through MsgErroException and then rethrown, so callers
                // still have to handle the exception.
                MsgErroException.GeraMsgException("Metodo : CondicaoPagamentoBll.SalvarRegistro\n Erro :" + _e.Message);
                throw _e;
            }

            return _retorno;
        }

        /// <summary>
        /// Saves one term using the same _acao rule and the same "A"/"I" permission checks as
        /// SalvarRegistro. The only input check is ValidaSalvarPrazo, with no form-field or
        /// duplicate check, and errors are rethrown without a message.
        /// </summary>
        public bool SalvarRegistroPrazo(CondicaoPagamentoPrazo model, string _acao, string NomeForm)
        {
           if (!ValidaSalvarPrazo(model))
            {
                return false;
            }
            bool _retorno = false;
            try
            {
                DB.ConexaoSql _conexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection _conn = _conexao.Open())
                {
                    DAO.CondicaoPagamentoPrazoDAO _dao = new DAO.CondicaoPagamentoPrazoDAO(_conn);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        _dao.AtualizarRegistro(model);
                        //grava no processo de auditoria
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Condição de Pagamento : Prazo", "Alterou o registro : " + model.condicao_pagamento_id.ToString() + " com prazo : " + model.prazo.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.condicao_pagamento_id.ToString() + " com prazo : " + model.prazo.ToString() + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        _retorno = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        _dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Condição de Pagamento : Prazo", "Inseriu o registro : " + model.condicao_pagamento_id.ToString() + " com prazo : " + model.prazo.ToString(), NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.condicao_pagamento_id.ToString() + " com prazo : " + model.prazo.ToString() + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _retorno = true;
                    }
                    _conexao.Close();
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return _retorno;
        }

        /// <summary>
        /// Returns false silently when no form is given; otherwise it returns the result of
        /// UteisForms.campoObrigatorio for that form.
        /// </summary>
        public bool ValidaSalvar(CondicaoPagamento model, System.Windows.Forms.Form NomeForm)
        {
            if (NomeForm == null)
            {
                return false;
            }
            else if (!(UteisForms.campoObrigatorio(NomeForm)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rejects a term whose condition id or prazo is -1, and then any prazo not above zero,
        /// each with its own message. For example, prazo -1 hits the second check, while prazo 0 or
        /// -5 hits the third. Prazo 30 with condition id 4 passes all three checks.
        /// </summary>
        public bool ValidaSalvarPrazo(CondicaoPagamentoPrazo rm)
        {
            if (rm.condicao_pagamento_id == -1)
            {
                MessageBox.Show("Necessário existir uma Condição de Pagamento!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (rm.prazo == -1)
            {
                MessageBox.Show("Necessário existir um prazo!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (rm.prazo <= 0)
            {
                MessageBox.Show("Prazo tem que ser maior que 0 (zero)!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
    }
}
