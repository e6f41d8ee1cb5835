/*
 * Business layer for the NFe payment-method records: delete, lookup, and insert or update. Each
 * operation opens its own connection through DB.ConexaoSql and hands it to a FormaPagamentoNFeDAO.
 * The delete and save paths also check UteisForms.Permissoes, audit through AuditoriaDAO and
 * confirm with a MessageBox.
 */
using DAO;
using POJOS;
using System;
using System.Windows.Forms;
using UTEIS;

namespace BLL
{
    public class FormaPagamentoNFeBll
    {
        /// <summary>
        /// The class does not implement IDisposable, so this empty method is reached only by direct
        /// calls and never by a using statement.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes after a "D" permission check and audits with action code "2"; the audit logs the
        /// record's forma_pagamento_id, while the message shows its name. Returns the DAO's
        /// boolean, or false when permission is denied.
        /// </summary>
        public bool ExcluirRegistro(FormaPagamentoNFe model, string NomeForm)
        {
            bool blDado = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (var db = new DB.ConexaoSql().Open())
                {
                    var FormaPagamentoNFeDAO = new FormaPagamentoNFeDAO(db);

                    blDado = FormaPagamentoNFeDAO.ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "FormaPagamentoNFe", "Excluir o registro : " + model.forma_pagamento_id, NomeForm, "2",UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.nome_forma_pagamento + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blDado;
        }

        /// <summary>
        /// Only an empty Id short-circuits to null. Any other string goes to the DAO unchanged,
        /// with no integer check, so the DAO's lookup decides how it is matched.
        /// </summary>
        public FormaPagamentoNFe LocalizarRegistro(string Id)
        {
            FormaPagamentoNFe FormaPagamentoNFe_ = null;
            if (Id == "")
            {
                return FormaPagamentoNFe_;
            }
            try
            {
                using (var db = new DB.ConexaoSql().Open())
                {
                    var FormaPagamentoNFeDAO = new FormaPagamentoNFeDAO(db);

                    FormaPagamentoNFe_ = FormaPagamentoNFeDAO.LocalizarRegistro(Id);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return FormaPagamentoNFe_;
        }

        /// <summary>
        /// No field validation or duplicate check runs before saving. "alterar" updates under an
        /// "A" permission and any other _acao inserts under "I"; the audit entries name the record
        /// by nome_forma_pagamento, with codes "1" and "0".
        /// </summary>
        public bool SalvarRegistro(FormaPagamentoNFe model, string _acao, Form Form, string NomeForm)
        {
            bool blDado = false;

            try
            {
                var db = new DB.ConexaoSql();

                using (var c = db.Open())
                {
                    var FormaPagamentoNFeDAO = new FormaPagamentoNFeDAO(c);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        FormaPagamentoNFeDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "FormaPagamentoNFe", "Alterou o registro : " + model.nome_forma_pagamento, NomeForm, "1",UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.nome_forma_pagamento + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        blDado = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        FormaPagamentoNFeDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "FormaPagamentoNFe", "Inseriu o registro : " + model.nome_forma_pagamento, NomeForm, "0",UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.nome_forma_pagamento + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        blDado = true;
                    }
                    db.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are first reported through MsgErroException.GeraMsgException with the
                // exception message and then rethrown, so the caller still sees the failure.
                DAO.MsgErroException.GeraMsgException("Metodo : CfopBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return blDado;
        }
    }
}
