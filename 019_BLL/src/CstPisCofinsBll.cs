/*
 * Applies the business rules for CST PIS COFINS records between a Windows Forms screen and
 * CstPisCofinsDAO. Each write first checks a user permission through UteisForms.Permissoes. It
 * then opens its own SqlConnection via ConexaoSql, calls the DAO, writes an audit row through
 * AuditoriaDAO and reports the outcome in a MessageBox. SalvarRegistro runs ValidaSalvar and the
 * description duplicate check before any connection is opened, and picks update or insert from the
 * _acao string. The class keeps no state between calls.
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
    public class CstPisCofinsBll : IBLL<CstPisCofins>, IDisposable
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
        public bool ExcluirRegistro(POJOS.CstPisCofins model, string NomeForm)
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
                    ret = new CstPisCofinsDAO(conn).ExcluirRegistro(model);
                    // Action code "2" marks a deletion in the audit trail, alongside "1" for
                    // update and "0" for insert in SalvarRegistro. The user id comes from the
                    // model's usuario_alteracao_id.
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "CST PIS COFINS", "Excluir o registro : " + model.cst_piscofins_id.ToString() + " com descrição : " + model.descricao_cst, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.cst_piscofins_id.ToString() + " com descrição : " + model.descricao_cst + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception erro)
            {

                throw erro;
            }
            return ret;
        }

        public CstPisCofins LocalizarRegistro(string Id)
        {
            POJOS.CstPisCofins model = null;
            // An empty Id returns null without touching the database. A value that fails
            // ValidaConvertStringTOInt also yields null, so null covers both "not found" and
            // "invalid id".
            if (Id == "")
            {
                return model;
            }
            try
            {
                // This guards int.Parse: "12" is looked up as 12, while "12a" skips the query and
                // returns null.
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    DB.ConexaoSql con = new DB.ConexaoSql();
                    using (SqlConnection conn = con.Open())
                    {
                        model = new CstPisCofinsDAO(conn).LocalizarRegistro(int.Parse(Id));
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
        /// duplicate or permission failure shows a message and returns false, and exceptions are
        /// reported and then rethrown.
        /// </summary>
        public bool SalvarRegistro(CstPisCofins model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            // ValidarDuplicidade receives the id column and value, the description column, the
            // table name and the description. A true result means the description is already
            // taken, so the save stops before a connection is opened.
            if (UteisForms.ValidarDuplicidade("cst_piscofins_id", model.cst_piscofins_id.ToString(),
                        "descricao_cst", "cst_piscofins", model.descricao_cst))
            {
                MessageBox.Show("CST PIS COFINS : " + model.descricao_cst + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            bool ret = false;
            try
            {
                DB.ConexaoSql con = new DB.ConexaoSql();
                using (SqlConnection conn = con.Open())
                {
                    POJOS.CstPisCofins parm = model;
                    CstPisCofinsDAO funcDAO = new CstPisCofinsDAO(conn);
                    // Any _acao other than exactly "alterar", including different casing, falls
                    // through to the insert branch.
                    if (_acao == "alterar")
                    {
                        //Validar permissão
                        bool PermissaoAlterar = UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R");
                        // Returning here leaves the using block, so the connection opened above is
                        // disposed although nothing was written.
                        if (!PermissaoAlterar)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false; ;
                        }

                        funcDAO.AtualizarRegistro(parm);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "CST PIS COFINS", "Alterou o registro : " + model.cst_piscofins_id.ToString() + " com descrição : " + model.descricao_cst, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.cst_piscofins_id.ToString() + " com descrição : " + model.descricao_cst + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    else//Inserir
                    {
                        //Validar permissão
                        bool PermissaoInserir = UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R");
                        // Inserting needs the separate "I" permission, so a user may be allowed to
                        // update but not insert, or the reverse.
                        if (!PermissaoInserir)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false; ;
                        }

                        funcDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "CST PIS COFINS", "Inseriu o registro : " + model.cst_piscofins_id.ToString() + " com descrição : " + model.descricao_cst, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.cst_piscofins_id.ToString() + " com descrição : " + model.descricao_cst + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    con.Close();
                }

            }
            catch (Exception erro)
            {
                // The error is reported through MsgErroException with the method name before it is
                // rethrown to the caller.
                MsgErroException.GeraMsgException("Metodo : CstPisCofins.SalvarRegistro\n Erro :" + erro.Message);
                throw erro;
            }
            return ret;
        }


        /// <summary>
        /// The model is not inspected. The result depends only on the form being non-null and on
        /// UteisForms.campoObrigatorio accepting its required fields.
        /// </summary>
        public bool ValidaSalvar(POJOS.CstPisCofins model, Form NomeForm)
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
