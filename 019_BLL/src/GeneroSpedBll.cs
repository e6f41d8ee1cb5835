/*
 * Business layer for the genero_sped records edited on a Windows Forms screen. Each operation
 * checks the logged-in user's permission through UteisForms.Permissoes, opens its own
 * SqlConnection from ConexaoSql, hands the database work to GeneroSpedDAO, writes an AuditoriaDAO
 * entry and reports the outcome in a MessageBox. No state is kept between calls, so Dispose has
 * nothing to release.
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
    public class GeneroSpedBll : IBLL<GeneroSped>, IDisposable
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// The "D" permission is checked before any connection is opened; without it the user sees
        /// a message and gets false. The audit row has operation code "2" and is credited to
        /// model.usuario_alteracao_id, so the caller must fill that field. The audit row and the
        /// success message come right after the DAO call, and retorno hands back the DAO's result.
        /// </summary>
        public bool ExcluirRegistro(GeneroSped model, string NomeForm)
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
                    GeneroSpedDAO spedDAO = new GeneroSpedDAO(vConn);

                    retorno = spedDAO.ExcluirRegistro(model);
                    //gravar log de exclusão
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Gênero Sped", "Excluir o registro : " + model.genero_sped_id.ToString() + " com descrição : " + model.nome_genero_sped, NomeForm, "2", UteisEmpresa.IdEmpresa,null);
                    MessageBox.Show("Registro : " + model.genero_sped_id.ToString() + " com descrição : " + model.nome_genero_sped + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Returns null without a database call when Id is empty or when
        /// UteisForms.ValidaConvertStringTOInt rejects it. For example, "abc" yields null rather
        /// than an exception, while "15" reaches int.Parse and is looked up as 15.
        /// </summary>
        public GeneroSped LocalizarRegistro(string Id)
        {
            GeneroSped bean = null;
            if (Id == "")
                return bean;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conn = new ConexaoSql();
                    using (SqlConnection vConn = conn.Open())
                    {
                        GeneroSpedDAO spedDAO = new GeneroSpedDAO(vConn);
                        bean = spedDAO.LocalizarRegistro(int.Parse(Id));
                        // Closes through the ConexaoSql wrapper; the using block then disposes
                        // vConn as well.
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
        /// Runs in a fixed order: required fields on Form, then the duplicate-name check, then a
        /// connection, then the permission for the chosen branch, then DAO, audit and message. It
        /// returns false at the first check that fails.
        /// </summary>
        public bool SalvarRegistro(GeneroSped model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
                return false;

            // The check receives the id column and this record's id along with the name column,
            // table and name; a true result stops the save.
            if (UteisForms.ValidarDuplicidade("genero_sped_id", model.genero_sped_id.ToString(), "nome_genero_sped", "genero_sped", model.nome_genero_sped))
            {
                MessageBox.Show("Gênero Sped : " + model.nome_genero_sped + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            bool retorno = false;
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection vConn = conn.Open())
                {
                    GeneroSpedDAO spedDAO = new GeneroSpedDAO(vConn);
                    // Only the exact string "alterar" updates. Any other _acao value goes to the
                    // insert branch and needs the "I" permission.
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Returning here leaves the using block, which disposes the connection
                            // even though conn.Close below is skipped.
                            return false;
                        }
                        spedDAO.AtualizarRegistro(model);                       
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Gênero Sped ", "Alterou o registro : " + model.genero_sped_id.ToString() + " com descrição : " + model.nome_genero_sped, NomeForm, "1", UteisEmpresa.IdEmpresa,null);
                        //alertar na tela                        
                        MessageBox.Show("Registro : " + model.genero_sped_id.ToString()+" com descrição : "+model.nome_genero_sped + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        spedDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Gênero Sped ", "Inseriu o registro : " + model.genero_sped_id.ToString() + " com descrição : " + model.nome_genero_sped, NomeForm, "0", UteisEmpresa.IdEmpresa,null);
                        //alertar na tela
                        MessageBox.Show("Registro : " + model.genero_sped_id.ToString() + " com descrição : " + model.nome_genero_sped + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Records the method name and error text through MsgErroException, then rethrows
                // so the caller still sees the exception.
                MsgErroException.GeraMsgException("Metodo : GeneroSpedBll.SalvarRegistro" + "\n Erro :" + ex.Message);
                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// The result depends only on the form, not on model: a null form or a failed
        /// UteisForms.campoObrigatorio check gives false.
        /// </summary>
        public bool ValidaSalvar(GeneroSped model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;
        }
    }
}
