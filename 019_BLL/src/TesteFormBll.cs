/*
 * Handles insert, update, delete and lookup of TesteForm records for a Windows Forms screen. Each
 * method opens a short-lived SqlConnection through ConexaoSql and works through a TesteFormDAO
 * built on it. A save runs in a fixed order: form validation, a duplicate check, a permission
 * check for the chosen branch, the DAO call, an audit row, then a confirmation message. Deletes
 * follow the same permission, audit and message pattern. Exceptions are rethrown, not reported as
 * false.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAO;
using POJOS;
using DB;
using UTEIS;


namespace BLL
{
    /// <summary>
    /// Dispose is empty because each method owns and disposes its own connection; IDisposable only
    /// allows use in a using block.
    /// </summary>
    public class TesteFormBll : IBLL<TesteForm>, IDisposable
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns false without touching the database if the login lacks the "D" permission for
        /// NomeForm. Otherwise it returns the DAO delete result.
        /// </summary>
        public bool ExcluirRegistro(TesteForm model, string NomeForm)
        {
            bool ret = false;
            try
            {




                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    TesteFormDAO daoTemp = new TesteFormDAO(conn);
                    ret = daoTemp.ExcluirRegistro(model);

                    // The audit text and the message are built from teste_form_id and
                    // teste_form_nome. Action code "2" marks the delete, and the user comes from
                    // ConfigRetaguarda.IdUsuario.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "TesteForm", "Excluir o registro : " + model.teste_form_id.ToString() + " com descrição : " + model.teste_form_nome, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.teste_form_id.ToString() + " com descrição : " + model.teste_form_nome + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Returns null when Id is "" or not accepted by UteisForms.ValidaConvertStringTOInt. A
        /// numeric string such as "7" is parsed and passed to the DAO as 7.
        /// </summary>
        public TesteForm LocalizarRegistro(string Id)
        {

            TesteForm model = null;
            if (Id == "")
                return model;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql con = new ConexaoSql();
                    using (SqlConnection conn = con.Open())
                    {
                        TesteFormDAO daoTemp = new TesteFormDAO(conn);
                        model = daoTemp.LocalizarRegistro(int.Parse(Id));

                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// _acao "alterar" (exact, case-sensitive) updates; every other value inserts. Validation
        /// and the duplicate check both run before any connection is opened.
        /// </summary>
        public bool SalvarRegistro(TesteForm model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            // ValidarDuplicidade receives the id column, the id value, the name column, table
            // "teste_form" and the name. A true result means a clash: the save stops with false,
            // and a Stop-icon message names the id.
            if (UteisForms.ValidarDuplicidade("teste_form_id", model.teste_form_id.ToString(), "teste_form_nome", "teste_form", model.teste_form_nome))
            {
                MessageBox.Show("teste_form_id : " + model.teste_form_id.ToString() + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            bool ret = false;
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection conn = con.Open())
                {
                    var dao = new TesteFormDAO(conn);

                    if (_acao == "alterar")
                    {
                        // The update branch needs the "A" permission and the insert branch needs
                        // "I". Because both checks run inside the using block, a refusal still
                        // disposes the connection.
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }







                        dao.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "TesteForm", "Alterou o registro : " + model.teste_form_id.ToString() + " com descrição : " + model.teste_form_nome, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.teste_form_id.ToString() + " com descrição : " + model.teste_form_nome + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }






                        dao.InserirRegistro(model);
                        // Audit code "0" marks an insert, and "1" above marks an update.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "TesteForm", "Inseriu o registro : " + model.teste_form_id.ToString() + " com descrição : " + model.teste_form_nome, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.teste_form_id.ToString() + " com descrição : " + model.teste_form_nome + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                // Logs the error under "TesteFormBll.SalvarRegistro" and then rethrows it to the
                // caller.
                MsgErroException.GeraMsgException("Metodo : TesteFormBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// A null form returns false. Otherwise the result is UteisForms.campoObrigatorio for that
        /// form.
        /// </summary>
        public bool ValidaSalvar(TesteForm model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;
            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;
            return true;

        }
    }
}
