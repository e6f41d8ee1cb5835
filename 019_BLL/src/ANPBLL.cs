/*
 * Business layer for ANP records, sitting between Windows Forms screens and ANPDAO. Each public
 * operation opens its own SqlConnection through ConexaoSql and checks the logged-in user's rights
 * with UteisForms.Permissoes. It then calls the DAO, writes an AuditoriaDAO entry and reports the
 * outcome to the user with a MessageBox. Saving runs in a fixed order: the form check, then the
 * duplicate check on codigo_anp, then the update or insert chosen by the action string. No state
 * is kept between calls; user, login and company ids are read from the static ConfigRetaguarda and
 * UteisEmpresa members.
 */
using POJOS;
using System;
using DB;
using DAO;
using System.Windows.Forms;


using System.Data.SqlClient;


using UTEIS;
using Newtonsoft.Json.Linq;

using System.Net.Http;
using System.Runtime.Serialization.Json;

namespace BLL
{
    public class ANPBLL : IBLL<ANP>
    {

        /// <summary>
        /// Nothing to release, since the class keeps no connection; every method opens and disposes
        /// its own.
        /// </summary>
        public void Dispose()
        {
        }

        public bool ExcluirRegistro(ANP model, string NomeForm)
        {
            bool excluir = false;
            try
            {
                // The delete permission, code "D", is checked before any connection is opened, so
                // a denied user gets only the message and false, and nothing is deleted or
                // audited.
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                using (SqlConnection cx = new ConexaoSql().Open())
                {
                    excluir = (new ANPDAO(cx)).ExcluirRegistro(model);
                    // Delete audit entries carry operation code "2", next to "0" for insert and
                    // "1" for update in SalvarRegistro; the text is built from anp_id and
                    // codigo_anp as they are on the model passed in.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "ANP", "Excluir o registro : " + model.anp_id + " com descrição : " + model.codigo_anp,
                        NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Registro : " + model.anp_id + " com descrição : " + model.codigo_anp + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return excluir;
        }
 

        /// <summary>
        /// Returns null for an empty Id or for one that UteisForms.ValidaConvertStringTOInt
        /// rejects, without touching the database; otherwise it returns whatever the DAO finds for
        /// the parsed number, so "12" looks up id 12.
        /// </summary>
        public ANP LocalizarRegistro(string Id)
        {
            ANP model = null;
            if (Id == "")
                return model;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql cn = new ConexaoSql();
                    using (SqlConnection cx = cn.Open())
                    {
                        model = new ANPDAO(cx).LocalizarRegistro(int.Parse(Id));
                        cn.Close();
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
        /// Returns true only when the update or insert ran. A failed form check, a duplicate code
        /// or a missing permission each return false. _acao equal to "alterar" updates, and any
        /// other value inserts.
        /// </summary>
        public bool SalvarRegistro(ANP model, string _acao, System.Windows.Forms.Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
                return false; //validar obrigatoriedade de campos;

            // Runs before the connection is opened and outside the try, so an exception from here
            // propagates without the error log written in the catch below.
            if (UteisForms.ValidarDuplicidade("anp_id", model.anp_id.ToString(), "codigo_anp", "anp", model.codigo_anp))
            {
                MessageBox.Show("Alíquota : " + model.codigo_anp + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false; //validar duplicidade;
            }

            bool inserido = false;
            try
            {
                ConexaoSql cn = new ConexaoSql();
                using (SqlConnection cx = cn.Open())
                {
                    ANPDAO dao = new ANPDAO(cx);

                    if (_acao == "alterar")
                    {
                        // Update needs permission code "A" on this form for the current login;
                        // insert below needs "I".
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            dao.AtualizarRegistro(model);
                            AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "ANP", "Alterou o registro : " + model.anp_id + " com descrição : " + model.codigo_anp,
                                NomeForm, "1", UteisEmpresa.IdEmpresa);
                            MessageBox.Show("Registro : " + model.anp_id + " com descrição : " + model.codigo_anp + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            inserido = true;
                        }
                        else
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Returning from inside the using block still disposes the connection,
                            // and no audit entry is written.
                            return false;
                        }
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            dao.InserirRegistro(model);
                            AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "ANP", "Inseriu o registro : " + model.anp_id + " com descrição : " + model.codigo_anp,
                                NomeForm, "0", UteisEmpresa.IdEmpresa);
                            MessageBox.Show("Registro : " + model.anp_id + " com descrição : " + model.codigo_anp + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            inserido = true;
                        }
                        else
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                    }
                    cn.Close(); //fechar conexão;
                }
            }
            catch (Exception e)
            {
                // The error is recorded through MsgErroException and then rethrown, so callers see
                // the exception rather than a false result.
                MsgErroException.GeraMsgException("Metodo : AliquotaEcfBll.SalvarRegistro" + "\n" + " Erro :" + e.Message);
                throw e;
            }
            return inserido;
        }

        /// <summary>
        /// The model is not read; the result depends only on the form, false when it is null or
        /// when UteisForms.campoObrigatorio returns false for it.
        /// </summary>
        public bool ValidaSalvar(ANP model, System.Windows.Forms.Form NomeForm)
        {

            if (NomeForm == null)
                return false;
            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;
        }
    }
}
