/*
 * Business rules for Guia records between a Windows Forms screen and GuiaDAO: lookup by numeric
 * id, deletion, and insert or update. Saving runs ValidaSalvar (a form must be given and its
 * required fields filled) and a duplicate-name check before any connection is opened. It then
 * checks the insert or update right, writes through GuiaDAO, records an audit row and shows a
 * message. Each method opens and disposes its own connection, and the class keeps no state.
 */
using System;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using UTEIS;


namespace BLL
{
    public class GuiaBll : IBLL<Guia>
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns false with a warning when the delete right ("D") is missing. Otherwise it
        /// deletes through GuiaDAO, audits with code "2" and the guia_id, confirms, and returns the
        /// DAO's result.
        /// </summary>
        public bool ExcluirRegistro(Guia model, string NomeForm)
        {
            bool retorno = false;

            try
            {
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                using (var conexao = new ConexaoSql().Open())
                {
                    var guId = new GuiaDAO(conexao);

                    retorno = guId.ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Guia", "Excluir o registro : " + model.guia_id, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.guia_id + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// Returns null for an empty Id or for one that ValidaConvertStringTOInt rejects. Otherwise
        /// it looks up the parsed integer: "7" finds guia 7, and "x7" returns null without
        /// connecting.
        /// </summary>
        public Guia LocalizarRegistro(string Id)
        {
            Guia GE = null;

            if (Id == "")
            {
                return GE;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    var conn = new ConexaoSql();

                    using (var conexao = conn.Open())
                    {
                        var guId = new GuiaDAO(conexao);

                        GE = guId.LocalizarRegistro(int.Parse(Id));

                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return GE;
        }

        /// <summary>
        /// _acao "alterar" (exact case) updates and anything else inserts. Validation and the
        /// duplicate check run before connecting, while the right check runs inside the connection,
        /// and the using block disposes it on every return path.
        /// </summary>
        public bool SalvarRegistro(Guia model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }

            // Passes the key column and current id together with the name column, table and new
            // name. A match stops the save with the Hand icon instead of the Asterisk used for the
            // other messages.
            if (UteisForms.ValidarDuplicidade("guia_id", model.guia_id.ToString(), "nome", "guia", model.nome))
            {
                MessageBox.Show("Guia : " + model.nome + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            bool result = false;

            try
            {
                var conn = new ConexaoSql();

                using (var conexao = conn.Open())
                {
                    var guId = new GuiaDAO(conexao);

                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        guId.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Guia", "Alterou o registro : " + model.guia_id, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.guia_id + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        result = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        guId.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Guia", "Inseriu o registro : " + model.guia_id, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.guia_id + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        result = true;
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Reports the method name and message through MsgErroException before rethrowing,
                // so the error is shown even when a caller catches it.
                MsgErroException.GeraMsgException("Metodo : GuiaBll.SalvarRegistro" + "\n Erro :" + ex.Message);
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// A save needs a form and campoObrigatorio's approval of it; the Guia model itself is not
        /// examined here.
        /// </summary>
        public bool ValidaSalvar(Guia model, Form NomeForm)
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
