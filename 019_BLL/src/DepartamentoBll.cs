/*
 * Applies the business rules for departments between a Windows Forms screen and DepartamentoDAO.
 * ExcluirRegistro and SalvarRegistro check a user permission, open a SqlConnection through
 * ConexaoSql, call the DAO, record an audit row under the "Departamento" module and confirm the
 * outcome in a MessageBox. SalvarRegistro validates the form's required fields and rejects a
 * department name already present in the departamento table before any connection is opened.
 * LocalizarRegistro returns null for an empty or non-numeric id instead of querying.
 */
using System;
using POJOS;
using UTEIS;
using DAO;
using DB;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace BLL
{
    public class DepartamentoBll : IBLL<POJOS.Departamento>, IDisposable
    {
        /// <summary>
        /// Holds no resources; the empty body only lets callers place the object in a using block.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns the DAO's result, or false when the user lacks the "D" permission. Database
        /// errors propagate to the caller after the connection is disposed.
        /// </summary>
        public bool ExcluirRegistro(POJOS.Departamento model, string NomeForm)
        {
            bool ret = false;

            try
            {
                //Válida Excluir
                bool excluirVal = UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R");
                // The permission is checked before the connection is opened, so a refused user
                // causes no database work.
                if (!excluirVal)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ret = new DepartamentoDAO(conn).ExcluirRegistro(model);
                    // Action code "2" marks a deletion, matching "1" for update and "0" for insert
                    // in SalvarRegistro. The user id comes from model.usuario_alteracao_id.
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Departamento", "Excluir o registro : " + model.departamento_id.ToString() + " com descrição : " + model.nome_departamento, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.departamento_id.ToString() + " com descrição : " + model.nome_departamento + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception erro)
            {

                throw erro;
            }
            return ret;
        }

        public Departamento LocalizarRegistro(string Id)
        {
            POJOS.Departamento model = null;
            // An empty Id returns null without a query.
            if (Id == "")
            {
                return model;
            }
            try
            {
                // This guards int.Parse: "7" is looked up as 7, while "abc" skips the query and
                // returns null.
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    DB.ConexaoSql con = new DB.ConexaoSql();
                    using (SqlConnection conn = con.Open())
                    {
                        model = new DepartamentoDAO(conn).LocalizarRegistro(int.Parse(Id));
                        con.Close();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return model;
        }
        /// <summary>
        /// Returns true only after the DAO call, audit and message complete. A validation,
        /// duplicate or permission failure shows a message and returns false.
        /// </summary>
        public bool SalvarRegistro(Departamento model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            // The arguments are the id column and value (converted to text), the name column, the
            // table and the name. A true result means the name already exists, so the save stops
            // before a connection is opened.
            if (UteisForms.ValidarDuplicidade("departamento_id", Convert.ToString(model.departamento_id), "nome_departamento", "departamento", model.nome_departamento))
            {
                MessageBox.Show("Departamento : " + model.nome_departamento + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            bool ret = false;
            try
            {


                DB.ConexaoSql con = new DB.ConexaoSql();
                using (SqlConnection conn = con.Open())
                {
                    POJOS.Departamento parm = model;
                    DepartamentoDAO funcDAO = new DepartamentoDAO(conn);
                    // Any _acao other than exactly "alterar" falls through to the insert branch.
                    if (_acao == "alterar")
                    {
                        //Validar permissão
                        bool PermissaoAlterar = UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R");
                        // Returning here leaves the using block, so the connection is disposed
                        // although nothing was written.
                        if (!PermissaoAlterar)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false; ;
                        }

                        funcDAO.AtualizarRegistro(parm);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Departamento", "Alterou o registro : " + model.departamento_id.ToString() + " com descrição : " + model.nome_departamento, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.departamento_id.ToString() + " com descrição : " + model.nome_departamento + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    else//Inserir
                    {
                        //Validar permissão
                        bool PermissaoInserir = UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R");
                        // Inserting needs the separate "I" permission, independent of the "A"
                        // permission used for updates.
                        if (!PermissaoInserir)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false; ;
                        }

                        funcDAO.InserirRegistro(model);
                        // The logged id is whatever model.departamento_id holds after
                        // InserirRegistro returns.
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Departamento", "Inseriu o registro : " + model.departamento_id.ToString() + " com descrição : " + model.nome_departamento, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.departamento_id.ToString() + " com descrição : " + model.nome_departamento + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }

                    con.Close();
                }

            }
            catch (Exception erro)
            {

                // No MsgErroException report is made here; the exception goes straight back to the
                // caller.
                throw erro;
            }
            return ret;
        }


        /// <summary>
        /// The model is not inspected. The result depends only on the form being non-null and on
        /// UteisForms.campoObrigatorio accepting its required fields.
        /// </summary>
        public bool ValidaSalvar(POJOS.Departamento model, Form NomeForm)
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

    }
}
