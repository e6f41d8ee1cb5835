/*
 * Business rules for Historico records between a Windows Forms screen and HistoricoDAO: lookup by
 * numeric id, deletion, and insert or update. Saving runs ValidaSalvar and a duplicate check on
 * nome_historico before connecting, then checks the insert or update right, writes, audits and
 * shows a message. Unlike GuiaBll, the audit rows take their user from model.usuario_alteracao_id
 * rather than ConfigRetaguarda.IdUsuario, so callers must set that field before deleting or
 * saving. Each method opens and disposes its own connection.
 */
using System;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using UTEIS;


namespace BLL
{
    public class HistoricoBll : IBLL<Historico>
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns false with a warning when the delete right ("D") is missing. Otherwise it
        /// deletes through HistoricoDAO, audits with code "2", confirms, and returns the DAO's
        /// result.
        /// </summary>
        public bool ExcluirRegistro(Historico model, string NomeForm)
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
                    var idao = new HistoricoDAO(conexao);

                    retorno = idao.ExcluirRegistro(model);

                    // The audited user comes from the model, not from the logged-in session, so
                    // the caller must fill usuario_alteracao_id even for a deletion.
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Histórico", "Excluir o registro : " + model.historico_id + " com descrição : " + model.nome_historico, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Registro : " + model.historico_id + " com descrição : " + model.nome_historico + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// Empty or non-numeric Id values return null without a database call. For example "12"
        /// looks up historico 12.
        /// </summary>
        public Historico LocalizarRegistro(string Id)
        {
            Historico Enti = null;

            if (Id == "")
            {
                return Enti;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    var conn = new ConexaoSql();
                    using (var conexao = conn.Open())
                    {
                        var gii = new HistoricoDAO(conexao);

                        Enti = gii.LocalizarRegistro(int.Parse(Id));

                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Enti;
        }

        /// <summary>
        /// _acao "alterar" (exact case) updates and any other value inserts. Each branch checks its
        /// right first, then audits with code "1" or "0" and returns true. Validation or duplicate
        /// failures return false before any connection is opened.
        /// </summary>
        public bool SalvarRegistro(Historico model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }

            // Checks nome_historico in table historico, passing the record's key column and id as
            // well. A match stops the save with the Hand icon.
            if (UteisForms.ValidarDuplicidade("historico_id", model.historico_id.ToString(), "nome_historico", "historico", model.nome_historico))
            {
                MessageBox.Show("Histórico : " + model.nome_historico + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            bool result = false;

            try
            {
                var conn = new ConexaoSql();
                using (var conexao = conn.Open())
                {
                    var gd = new HistoricoDAO(conexao);

                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        gd.AtualizarRegistro(model);

                        // As in ExcluirRegistro, the audited user is taken from
                        // model.usuario_alteracao_id.
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Histórico", "Alterou o registro : " + model.historico_id + " com descrição : " + model.nome_historico, NomeForm, "1", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.historico_id + " com descrição : " + model.nome_historico + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        result = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        gd.InserirRegistro(model);

                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Histórico", "Inseriu o registro : " + model.historico_id + " com descrição : " + model.nome_historico, NomeForm, "0", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.historico_id + " com descrição : " + model.nome_historico + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        result = true;
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Reports the method name and message through MsgErroException before rethrowing.
                MsgErroException.GeraMsgException("Metodo : HistoricoBll.SalvarRegistro" + "\n Erro :" + ex.Message);
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// A save needs a non-null form whose required fields pass campoObrigatorio; the model is
        /// not examined here.
        /// </summary>
        public bool ValidaSalvar(Historico model, Form NomeForm)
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
