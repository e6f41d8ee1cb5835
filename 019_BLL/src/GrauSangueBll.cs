/*
 * Business layer for grau_sangue records. Each call checks a permission, opens a fresh
 * SqlConnection, delegates to GrauSangueDAO, audits the change and shows a message. Saves go
 * through required-field validation and a duplicate-name check first. The audit user comes from
 * ConfigRetaguarda.IdUsuario rather than from the model.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace BLL
{
    public class GrauSangueBll : IBLL<GrauSangue>, IDisposable
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Without the "D" permission it shows a message and returns false before connecting.
        /// Otherwise the audit row has operation code "2", the success message follows the DAO
        /// call, and retorno carries the DAO's result.
        /// </summary>
        public bool ExcluirRegistro(GrauSangue model, string NomeForm)
        {
            bool retorno = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (SqlConnection vConn = (new ConexaoSql()).Open())
                {
                    GrauSangueDAO grauSangueDAO = new GrauSangueDAO(vConn);

                    retorno = grauSangueDAO.ExcluirRegistro(model);
                    //gravar log de exclusão
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "GrauSangue", "Excluir o registro : " + model.grau_sangue_id.ToString() + " com descrição : " + model.nome_grau_sangue, NomeForm, "2", UteisEmpresa.IdEmpresa,null);
                    MessageBox.Show("Registro : " + model.grau_sangue_id.ToString() + " com descrição : " + model.nome_grau_sangue + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Empty or non-numeric Id values return null without touching the database. Only an Id
        /// accepted by ValidaConvertStringTOInt is parsed; for example, "7" is looked up as 7.
        /// </summary>
        public GrauSangue LocalizarRegistro(string Id)
        {
            GrauSangue bean = null;
            if (Id == "")
                return bean;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conn = new ConexaoSql();
                    using (SqlConnection vConn = conn.Open())
                    {
                        GrauSangueDAO grauSangueDAO = new GrauSangueDAO(vConn);
                        bean = grauSangueDAO.LocalizarRegistro(int.Parse(Id));
                        // Closes through the wrapper; the enclosing using still disposes vConn
                        // afterwards.
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bean;
        }

        /// <summary>
        /// Validation and the duplicate check run before a connection is opened; the permission
        /// checks run inside it. Returns true only after the DAO call and the audit row succeed,
        /// and false on any refused check.
        /// </summary>
        public bool SalvarRegistro(GrauSangue model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
                return false;

            // Duplicates are detected by name in table grau_sangue, with the record's own id also
            // passed. The warning text shows the id, not the name.
            if (UteisForms.ValidarDuplicidade("grau_sangue_id", model.grau_sangue_id.ToString(), "nome_grau_sangue", "grau_sangue", model.nome_grau_sangue))
            {
                MessageBox.Show("grau_sangue_id : " + model.grau_sangue_id.ToString() + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            bool retorno = false;
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection vConn = conn.Open())
                {
                    GrauSangueDAO grauSangueDAO = new GrauSangueDAO(vConn);
                    // Any _acao other than "alterar" is treated as an insert.
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // The early return exits the using block, so the connection is
                            // disposed although conn.Close is not reached.
                            return false;
                        }
                        grauSangueDAO.AtualizarRegistro(model);                       
                        // Audit operation codes follow the branch: "1" for update here, "0" for
                        // insert below.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "GrauSangue", "Alterou o registro : " + model.grau_sangue_id.ToString() + " com descrição : " + model.nome_grau_sangue, NomeForm, "1", UteisEmpresa.IdEmpresa,null);
                        //alertar na tela
                        MessageBox.Show("Registro : " + model.grau_sangue_id.ToString()+" com descrição : "+model.nome_grau_sangue + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        grauSangueDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "GrauSangue", "Inseriu o registro : " + model.grau_sangue_id.ToString() + " com descrição : " + model.nome_grau_sangue, NomeForm, "0", UteisEmpresa.IdEmpresa,null);
                        //alertar na tela
                        MessageBox.Show("Registro : " + model.grau_sangue_id.ToString() + " com descrição : " + model.nome_grau_sangue + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Sends the method name and message to MsgErroException and then rethrows.
                MsgErroException.GeraMsgException("Metodo : GrauSangueBll.SalvarRegistro" + "\n Erro :" + ex.Message);
                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// model is not read; only a null form or a form whose required fields fail
        /// UteisForms.campoObrigatorio returns false.
        /// </summary>
        public bool ValidaSalvar(GrauSangue model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;
        }
    }
}
