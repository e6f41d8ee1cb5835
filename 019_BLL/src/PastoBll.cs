/*
 * Pasture business logic: it checks user permissions, calls PastoDAO on a fresh SQL connection,
 * writes an audit entry through AuditoriaDAO, and reports results with message boxes.
 * SalvarRegistro validates the form and the uniqueness of the name before choosing update or
 * insert, and ExcluirRegistro and LocalizarRegistro wrap the DAO delete and lookup.
 */
using System;
using DB;
using POJOS;
using DAO;
using UTEIS;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace BLL
{
   public class PastoBll : IBLL<POJOS.Pasto>, IDisposable
    {
        /// <summary>
        /// Empty, because every method disposes its own connection.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes after the "D" permission check for the form; a denied check shows a message and
        /// returns false. The audit entry is attributed to model.usuario_alteracao_id with action
        /// code "2".
        /// </summary>
        public bool ExcluirRegistro(Pasto model,string NomeForm)
        {
            bool Excluir = false;
            try
            {
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }


                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    Excluir = new PastoDAO(conn).ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Pasto", "Excluir o registro : " + model.pasto_id.ToString() + " com descrição : " + model.nome_pasto, NomeForm, "2",UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.pasto_id.ToString() + " com descrição : " + model.nome_pasto + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    
                }
            }
            catch (Exception ex)
            {
                
                throw ex;
            }


            return Excluir;
        }

        /// <summary>
        /// Returns null for an empty Id or one that UteisForms.ValidaConvertStringTOInt rejects;
        /// otherwise it loads by the parsed integer.
        /// </summary>
        public Pasto LocalizarRegistro(string Id)
        {
            Pasto rmPasto = null;
            if (Id == "")
            {
                return rmPasto;
            }

           
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSQL = new ConexaoSql();
                    using (SqlConnection conn = conexaoSQL.Open())
                    {
                        rmPasto = new PastoDAO(conn).LocalizarRegistro(int.Parse(Id));
                        conexaoSQL.Close();
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return rmPasto;
        }

        /// <summary>
        /// Checks run in order: required fields on the form, then a duplicate name, then the
        /// permission for the chosen action, so a user without rights still sees the validation
        /// messages first.
        /// </summary>
        public bool SalvarRegistro(Pasto model, string _acao, System.Windows.Forms.Form Form, string NomeForm)
        {
            if (ValidaSalvar(model, Form) == false)
            {
                return false;
            }
            // Asks UteisForms.ValidarDuplicidade whether nome_pasto already exists in table pasto,
            // passing pasto_id as well; a duplicate aborts with an error message.
            if (UteisForms.ValidarDuplicidade("pasto_id", model.pasto_id.ToString(), "nome_pasto", "pasto", model.nome_pasto) == true)
            {
                MessageBox.Show("Pasto : " + model.nome_pasto + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            bool retorno = false;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    PastoDAO rmPastoDAO = new PastoDAO(conn);
                    // Only the exact lowercase "alterar" updates; any other _acao inserts,
                    // checking permission "A" or "I" and writing audit code "1" or "0"
                    // respectively.
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        rmPastoDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Pasto", "Alterou o registro : " + model.pasto_id.ToString() + " com descrição : " + model.nome_pasto, NomeForm, "1",UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.pasto_id.ToString() + " com descrição : " + model.nome_pasto + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        rmPastoDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Pasto", "Inseriu o registro : " + model.pasto_id.ToString() + " com descrição : " + model.nome_pasto, NomeForm, "0",UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.pasto_id.ToString() + " com descrição : " + model.nome_pasto + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;               

                    }

                    conexaoSQL.Close();
                }
            }
            catch (Exception ex)
            {
                // The error text goes to MsgErroException.GeraMsgException before the exception is
                // rethrown.
                MsgErroException.GeraMsgException("Metodo : LoteBll.SalvarRegistro\n Erro :" + ex.Message);                
                throw ex;
            }

            return retorno;

        }

        /// <summary>
        /// Returns false for a null form or when UteisForms.campoObrigatorio fails; the model is
        /// not inspected.
        /// </summary>
        public bool ValidaSalvar(Pasto model, Form NomeForm)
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
