/*
 * Business layer for substance records, with the same flow as the other BLL classes: permission
 * check, SubstanciaDAO call on a fresh connection, audit row, then a MessageBox. Saving first
 * validates the form and rejects a duplicate nome_substancia. It then inserts or updates depending
 * on the action string. Audit authorship comes from the model's usuario_alteracao_id, so callers
 * must fill that field before saving or deleting.
 */
using BLL;
using DAO;
using System;
using POJOS;
using UTEIS;
using System.Windows.Forms;

namespace BLL
{
    public class SubstanciaBll  : IBLL<Substancia>
    {
        /// <summary>
        /// Empty because no connection or DAO is kept between calls.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns false with no database call when the "D" permission fails. Otherwise it passes
        /// through the DAO's boolean, while the audit row (code "2") and the success message are
        /// written regardless of it.
        /// </summary>
        public bool ExcluirRegistro(Substancia model, string NomeForm)
        {
            bool result = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (System.Data.SqlClient.SqlConnection conn = new DB.ConexaoSql().Open())
                {
                    result = new SubstanciaDAO(conn).ExcluirRegistro(model);
                    // The author here is model.usuario_alteracao_id rather than the session user,
                    // so the audit records whatever value the caller set on the model.
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Substância", "Excluir o registro : "
                        + model.substancia_id.ToString()
                        + " com descrição : " + model.nome_substancia, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Registro : " + model.substancia_id.ToString()
                        + " com descrição : " + model.nome_substancia + " excluído com sucesso!"
                        , "Atenção"
                        , MessageBoxButtons.OK, MessageBoxIcon.Information);
                }


                    return result;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// An empty or non-numeric Id yields null. A valid number such as "7" is parsed, and the
        /// DAO result is cast to Substancia.
        /// </summary>
        public Substancia LocalizarRegistro(string Id)
        {
            Substancia model = null;
            if (Id == "")
                return model;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    DB.ConexaoSql _conexao = new DB.ConexaoSql();
                    using (System.Data.SqlClient.SqlConnection conn = _conexao.Open())
                    {
                        model = (Substancia)new SubstanciaDAO(conn).LocalizarRegistro(int.Parse(Id));
                        _conexao.Close();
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
        /// Validation and the duplicate-name check return false before a connection exists. The
        /// permission check for the chosen path comes after the connection opens but before any
        /// write. Any _acao other than exactly "alterar" inserts.
        /// </summary>
        public bool SalvarRegistro(Substancia model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
                return false;

            // The arguments are key column, current key, name column, table and name. A true
            // result means a clash and aborts with an error message.
            if (UteisForms.ValidarDuplicidade("substancia_id", model.substancia_id.ToString(), "nome_substancia", "substancia", model.nome_substancia))
            {
                MessageBox.Show("Substância : " + model.nome_substancia + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            bool result = false;

            try
            {
                DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();

                using (System.Data.SqlClient.SqlConnection conn = conexaoSQL.Open())
                {
                    SubstanciaDAO rmDAO = new SubstanciaDAO(conn);
                if (_acao == "alterar")
                {
                    if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                    {
                        MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Leaving here disposes the connection through the using block, with
                        // nothing written.
                        return false;
                    }

                    rmDAO.AtualizarRegistro(model);
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Substância", "Alterou o registro : "
                        + model.substancia_id.ToString()
                        + " com descrição : " + model.nome_substancia, NomeForm, "1", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.substancia_id.ToString()
                        + " com descrição : " + model.nome_substancia + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    result = true;
                }
                else
                {
                    if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                    {
                        MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    rmDAO.InserirRegistro(model);
                    // Insert is audited with "0", update with "1" and delete with "2".
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Substância", "Inseriu o registro : "
                        + model.substancia_id.ToString()
                        + " com descrição : " + model.nome_substancia, NomeForm, "0", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.substancia_id.ToString()
                        + " com descrição : " + model.nome_substancia + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    result = true;
                }

                    // Closes via the wrapper only on the success path. The using block then
                    // disposes the connection, and does so alone after an early return or
                    // exception.
                    conexaoSQL.Close();
                }
                          
            }
            catch (Exception ex)
            {
                // Reports the method name and message through MsgErroException, then rethrows to
                // the caller.
                MsgErroException.GeraMsgException("Metodo : SubstanciaBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// The model is ignored. Only a null form or a failed UteisForms.campoObrigatorio check
        /// returns false.
        /// </summary>
        public bool ValidaSalvar(Substancia model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;
        }
    }
}
