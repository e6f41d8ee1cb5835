/*
 * Business layer for Rota records. It checks permissions, the name and the form's fields, then
 * opens one ConexaoSql connection per call, runs RotaDAO, writes an audit entry and shows a
 * confirmation message. SalvarRegistro runs form validation and then the duplicate-name check
 * before any connection is opened, and checks the update or insert permission only once the
 * connection is open. Audit entries use model.usuario_alteracao_id as the user, so the audit user
 * is whatever the model holds in that field. Exceptions from the data layer are rethrown without a
 * message.
 */
using System;
using POJOS;
using DAO;
using DB;
using UTEIS;

namespace BLL
{
    public class RotaBll : IBLL<Rota>
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Without the "D" permission the user gets a message and false, and no connection is
        /// opened. Otherwise the DAO's result is returned, and the audit and success message follow
        /// whatever it reported.
        /// </summary>
        public bool ExcluirRegistro(Rota model, String NomeForm)
        {
            Boolean retorno = false;
            try
            {

                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    System.Windows.Forms.MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return false;
                }
                ConexaoSql conSQL = new ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conexao = conSQL.Open())
                {
                    RotaDAO dao = new RotaDAO(conexao);
                    retorno = dao.ExcluirRegistro(model);
                    // Action code "2" marks deletes, against "1" for updates and "0" for inserts
                    // in SalvarRegistro.
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Rota", "Excluir o registro : " + model.rota_id.ToString() + " com descrição : " + model.nome_rota, NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    System.Windows.Forms.MessageBox.Show("Registro : " + model.rota_id.ToString() + " com descrição : " + model.nome_rota + " excluído com sucesso!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;

        }

        /// <summary>
        /// An empty Id, or one ValidaConvertStringTOInt rejects, returns null with no database
        /// access. A numeric string such as "7" is parsed to 7 and passed to the DAO.
        /// </summary>
        public Rota LocalizarRegistro(String Id)
        {
            Rota retorno = null;
            if (Id == "")
            {
                return retorno;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conSQL = new ConexaoSql();
                    using (System.Data.SqlClient.SqlConnection conexao = conSQL.Open())
                    {
                        RotaDAO dao = new RotaDAO(conexao);

                        retorno = dao.LocalizarRegistro(int.Parse(Id));

                        conSQL.Close();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return retorno;
        }

        /// <summary>
        /// Returns false without a message when form validation fails, and with an error message
        /// when the name already exists. Otherwise the result is true once the DAO call and audit
        /// complete.
        /// </summary>
        public bool SalvarRegistro(Rota model, string _acao, System.Windows.Forms.Form Form, String NomeForm)
        {
            if (ValidaSalvar(model, Form) == false)
            {
                return false;
            }

            // ValidarDuplicidade is given the id column with the current rota_id, plus the name
            // column, table and nome_rota. A true result stops the save before any connection is
            // opened.
            if (UteisForms.ValidarDuplicidade("rota_id", model.rota_id.ToString(), "nome_rota", "rota", model.nome_rota))
            {
                System.Windows.Forms.MessageBox.Show("Rota : " + model.nome_rota + " já existe!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }

            Boolean retorno = false;
            try
            {
                ConexaoSql conSQL = new ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conexao = conSQL.Open())
                {
                    RotaDAO dao = new RotaDAO(conexao);
                    // Only the exact, case-sensitive string "alterar" updates; any other value,
                    // including null, inserts.
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            System.Windows.Forms.MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            return false;
                        }

                        dao.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Rota", "Alterou o registro : " + model.rota_id.ToString() + " com descrição : " + model.nome_rota, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        System.Windows.Forms.MessageBox.Show("Registro : " + model.rota_id.ToString() + " com descrição : " + model.nome_rota + " alterado com sucesso!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        retorno = true;

                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            System.Windows.Forms.MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            return false;
                        }

                        dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Rota", "Inseriu o registro : " + model.rota_id.ToString() + " com descrição : " + model.nome_rota, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        System.Windows.Forms.MessageBox.Show("Registro : " + model.rota_id.ToString() + " com descrição : " + model.nome_rota + " inserido com sucesso!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        retorno = true;
                    }
                    // The wrapper's Close is called before the using block disposes the
                    // connection.
                    conSQL.Close();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return retorno;
        }

        /// <summary>
        /// Fails only for a null form or when campoObrigatorio rejects the form; the Rota model
        /// itself is not inspected.
        /// </summary>
        public bool ValidaSalvar(Rota model, System.Windows.Forms.Form NomeForm)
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
