/*
 * Maintains payment locations through the IBLL<LocalPagamento> members: delete, find by string id,
 * and save, each opening its own connection for a LocalPagamentoDAO. Writes pass through a
 * permission check, an AuditoriaDAO entry that uses model.usuario_alteracao_id as the user, and a
 * confirmation message box, while reads only screen the id. Exceptions are rethrown to the caller.
 */
using System;
using POJOS;
using DAO;
using DB;
using System.Data.SqlClient;
using System.Windows.Forms;
using POS.UTIL;
using UTEIS;

namespace BLL
{
    public class LocalPagamentoBll :IBLL<POJOS.LocalPagamento>
    {
        public void Dispose() { }
        #region IBLL<LocalPagamento> Members

        /// <summary>
        /// A denied "D" permission returns false before any connection opens. Otherwise the result
        /// is the DAO's, and the audit entry (code "2") and message follow once the DAO call
        /// returns.
        /// </summary>
        public bool ExcluirRegistro(LocalPagamento model, string NomeForm)
        {
            bool Ret = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }


                using (SqlConnection con = new ConexaoSql().Open())
                {
                    Ret = new LocalPagamentoDAO(con).ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Local de Pagamento",
                        "Excluir o registro : " + model.local_pagamento_id.ToString() + " com descrição : " + model.nome_local_pagamento, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.local_pagamento_id.ToString() + " com descrição : " + model.nome_local_pagamento + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);


                }

            }
            catch (System.Exception x)
            {
                throw x;

            }
            return Ret;
        }

        /// <summary>
        /// An empty or non-integer id yields null without a database call; valid ids are parsed and
        /// looked up.
        /// </summary>
        public LocalPagamento LocalizarRegistro(string Id)
        {
            LocalPagamento Ret = null;

            if (Id == "")
                return Ret;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql c = new ConexaoSql();
                    using (SqlConnection con = c.Open())
                    {
                        Ret = new LocalPagamentoDAO(con).LocalizarRegistro(int.Parse(Id));
                        c.Close();
                    }
                }

            }
            catch (Exception x)
            { throw x; }
            return Ret;
        }

        /// <summary>
        /// Checks run in order: required fields, then a duplicate nome_local_pagamento in
        /// local_pagamento, then the "A" or "I" permission. Only the exact string "alterar"
        /// updates, and anything else inserts. The audit codes are "1" for update and "0" for
        /// insert.
        /// </summary>
        public bool SalvarRegistro(LocalPagamento model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
                return false;

            if (UteisForms.ValidarDuplicidade("local_pagamento_id", model.local_pagamento_id.ToString(), "nome_local_pagamento", "local_pagamento", model.nome_local_pagamento))
            {
                MessageBox.Show("Local de Pagamento : " + model.nome_local_pagamento + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            bool Ret = false;
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection openCon = con.Open())
                {
                    LocalPagamentoDAO bDao = new LocalPagamentoDAO(openCon);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        bDao.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Local de Pagamento", "Alterou o registro : " + model.local_pagamento_id.ToString() + " com descrição : " + model.nome_local_pagamento, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.local_pagamento_id.ToString() + " com descrição : " + model.nome_local_pagamento + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Ret = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        bDao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Local de Pagamento", "Inseriu o registro : " + model.local_pagamento_id.ToString() + " com descrição : " + model.nome_local_pagamento, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.local_pagamento_id.ToString() + " com descrição : " + model.nome_local_pagamento + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Ret = true;
                    }
                    con.Close();
                }
            }
            catch (Exception x)
            {
                // No MsgErroException log is written here before the rethrow, unlike the
                // stock-location save.
                throw x;
            }
            return Ret;
        }

        /// <summary>
        /// Valid only when a form is given and UteisForms.campoObrigatorio accepts its fields.
        /// </summary>
        public bool ValidaSalvar(LocalPagamento model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;

        }

        #endregion
    }
}
