/*
 * Business layer for BandeiraCartao records between a Windows Forms screen and BandeiraCartaoDAO.
 * Each data method opens its own SqlConnection via ConexaoSql, builds a DAO on it and disposes it
 * at the end of a using block, so calls share no state. Delete and save check the user's rights
 * with UteisForms.Permissoes, write through the DAO, log an AuditoriaDAO row labelled "Bandeira
 * Cartão" and confirm in a MessageBox. Two lookups take a string id: one through the plain DAO
 * query and one through LocalizarRegistroBandeiraNFe.
 */
using System;
using System.Windows.Forms;
using DB;
using POJOS;
using DAO;
using UTEIS;
using System.Data.SqlClient;

namespace BLL
{
    public class BandeiraCartaoBll : IBLL<BandeiraCartao>, IDisposable
    {
        /// <summary>
        /// No fields to release: connections live only inside each method's using block.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Missing delete rights return false after a warning, before any connection is opened.
        /// Otherwise it returns the DAO's result, with the audit row (code "2") and success box
        /// following the DAO call. An exception from the DAO skips both and is rethrown.
        /// </summary>
        public bool ExcluirRegistro(BandeiraCartao model, string NomeForm)
        {
            bool flag = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return flag;
                }
                using (SqlConnection open = new ConexaoSql().Open())
                {
                    flag = new BandeiraCartaoDAO(open).ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Bandeira Cartão", "Excluir o registro : " + model.bandeira_cartao_id.ToString() + " com descrição : " + model.nome_bandeira, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.bandeira_cartao_id.ToString() + " com descrição : " + model.nome_bandeira + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return flag;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns null without a database call when Id is empty or fails ValidaConvertStringTOInt.
        /// For "7", the DAO gets new object[] { 7 }.
        /// </summary>
        public BandeiraCartao LocalizarRegistro(string Id)
        {
            BandeiraCartao bandeiraCartao = null;
            if (Id == "")
            {
                return bandeiraCartao;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSql = new ConexaoSql();
                    using (SqlConnection sqlConnection = conexaoSql.Open())
                    {
                        bandeiraCartao = new BandeiraCartaoDAO(sqlConnection).LocalizarRegistro(new object[1] { int.Parse(Id) });
                        conexaoSql.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bandeiraCartao;
        }

        /// <summary>
        /// Uses the same guards as LocalizarRegistro: an empty or non-numeric Id gives null with no
        /// DAO call. The parsed id goes to BandeiraCartaoDAO.LocalizarRegistroBandeiraNFe instead
        /// of the plain lookup.
        /// </summary>
        public BandeiraCartao LocalizarRegistroBandeiraNFe(string Id)
        {
            BandeiraCartao bandeiraCartao = null;
            if (Id == "")
            {
                return bandeiraCartao;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSql = new ConexaoSql();
                    using (SqlConnection sqlConnection = conexaoSql.Open())
                    {
                        bandeiraCartao = new BandeiraCartaoDAO(sqlConnection).LocalizarRegistroBandeiraNFe(new object[1] { int.Parse(Id) });
                        conexaoSql.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bandeiraCartao;
        }

        /// <summary>
        /// The exact string "alterar" selects update; every other value, null included, selects
        /// insert. ValidaSalvar and the duplicate check can return false before a connection opens.
        /// The rights check ("A" or "I") runs after it opens, and returning from inside the using
        /// block still disposes it. Audit codes are "1" for update and "0" for insert.
        /// </summary>
        public bool SalvarRegistro(BandeiraCartao model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            // The check receives the id column and value, the name column, the table
            // bandeira_cartao and the name. A true result blocks the save with an error box.
            if (UteisForms.ValidarDuplicidade("bandeira_cartao_id", model.bandeira_cartao_id.ToString(), "nome_bandeira", "bandeira_cartao", model.nome_bandeira))
            {
                MessageBox.Show("Bandeira Cartão : " + model.nome_bandeira + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            bool flag = false;
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection sqlConnection = conexaoSql.Open())
                {
                    BandeiraCartaoDAO bandeiraCartaoDAO = new BandeiraCartaoDAO(sqlConnection);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        bandeiraCartaoDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Bandeira Cartão", "Alterou o registro : " + model.bandeira_cartao_id.ToString() + " com descrição : " + model.nome_bandeira, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.bandeira_cartao_id.ToString() + " com descrição : " + model.nome_bandeira + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        bandeiraCartaoDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Bandeira Cartão", "Inseriu o registro : " + model.bandeira_cartao_id.ToString() + " com descrição : " + model.nome_bandeira, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.bandeira_cartao_id.ToString() + " com descrição : " + model.nome_bandeira + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                    }
                    conexaoSql.Close();
                }
            }
            catch (Exception ex)
            {
                // Logs through MsgErroException with the method name, then rethrows to the caller.
                MsgErroException.GeraMsgException("Metodo : BandeiraCartaoBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return flag;
        }

        /// <summary>
        /// False for a null form; otherwise the answer of UteisForms.campoObrigatorio on that form.
        /// The model is not inspected.
        /// </summary>
        public bool ValidaSalvar(BandeiraCartao model, Form NomeForm)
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
