/*
 * Business rules for natureza_operacao records. It provides lookup by id, insert and update
 * guarded by a name-duplicate check and user permissions, deletion behind a permission check, and
 * lookup of an id by exact name. Each method opens its own connection through ConexaoSql and
 * passes it to a new NaturezaOperacaoDAO or UteisForms. Successful changes write an audit record
 * and show a message box.
 */
using System;
using POJOS;
using DAO;
using DB;
using UTEIS;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace BLL
{
    public class NaturezaOperacaoBll : IBLL<NaturezaOperacao>
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Requires permission "D" and audits with code "2". The DAO's return value is overwritten
        /// with true, so the method returns true whenever no exception escapes.
        /// </summary>
        public bool ExcluirRegistro(NaturezaOperacao model, string NomeForm)
        {

            bool excluir = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                ConexaoSql cc = new ConexaoSql();
                using (SqlConnection con = cc.Open())
                {

                    NaturezaOperacaoDAO bd = new NaturezaOperacaoDAO(con);

                    excluir = bd.ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Natureza Operação", "Excluir o registro : " + model.natureza_operacao_id.ToString() + " com descrição : " + model.nome_natureza, NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    excluir = true;
                    MessageBox.Show("Registro : " + model.natureza_operacao_id.ToString() + " com descrição : " + model.nome_natureza + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            return excluir;
        }

        /// <summary>
        /// Returns null for an empty or non-integer id; otherwise it returns the DAO result,
        /// passing null as the DAO's second argument.
        /// </summary>
        public NaturezaOperacao LocalizarRegistro(string Id)
        {
            NaturezaOperacao n = null;
            if (Id == "")
            {
                return n;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql cc = new ConexaoSql();
                    using (SqlConnection con = cc.Open())
                    {
                        n = new NaturezaOperacaoDAO(con).LocalizarRegistro(int.Parse(Id), null);
                        cc.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }



            return n;
        }

        /// <summary>
        /// The name check runs before the permission checks and outside the try, so a name that
        /// ValidarDuplicidade reports as existing in natureza_operacao is refused for every user.
        /// ValidarDuplicidade receives the record's id as well as the name. Any _acao other than
        /// "alterar" inserts.
        /// </summary>
        public bool SalvarRegistro(NaturezaOperacao model, string _acao, Form Form, string NomeForm)
        {

            if (UteisForms.ValidarDuplicidade("natureza_operacao_id", model.natureza_operacao_id.ToString(), "nome_natureza", "natureza_operacao", model.nome_natureza))
            {
                MessageBox.Show("Natureza Operacao : " + model.nome_natureza + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            bool salvar = false;
            try
            {
                ConexaoSql cc = new ConexaoSql();
                using (SqlConnection con = cc.Open())
                {
                    NaturezaOperacaoDAO bd = new NaturezaOperacaoDAO(con);
                    if (_acao == "alterar")
                    {

                        // An update needs "A" and is audited as "1"; an insert needs "I" and is
                        // audited as "0".
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        bd.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Natureza Operação", "Alterou o registro : " + model.natureza_operacao_id.ToString() + " com descrição : " + model.nome_natureza, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.natureza_operacao_id.ToString() + " com descrição : " + model.nome_natureza + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        salvar = true;
                    }
                    else
                    {

                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        bd.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Natureza Operação", "Inseriu o registro : " + model.natureza_operacao_id.ToString() + " com descrição : " + model.nome_natureza, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.natureza_operacao_id.ToString() + " com descrição : " + model.nome_natureza + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        salvar = true;
                    }
                    cc.Close();
                }
            }
            catch (Exception ex)
            {

                MsgErroException.GeraMsgException("Metodo : NaturezaOperacaoBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return salvar;
        }

        /// <summary>
        /// Always returns true, accepting any model and form.
        /// </summary>
        public bool ValidaSalvar(NaturezaOperacao model, Form Form)
        {
            return true;
        }
        /// <summary>
        /// Returns the id whose nome_natureza equals Descricao exactly, as read by
        /// UteisForms.GetCodigo, starting from 0 before the query runs.
        /// </summary>
        public int retornaCodigoNatureza(string Descricao)
        {


            int id = 0;
            // A null description becomes an empty string, and single quotes are doubled so the
            // value stays inside the SQL literal; for example, D'Ouro becomes 'D''Ouro'.
            string SQL =
                " SELECT " +
                "natureza_operacao_id " +
                " FROM  natureza_operacao" +
                " WHERE nome_natureza = '" + (Descricao ?? "").Replace("'", "''") + "'";

            UteisForms suport;

            try
            {
                ConexaoSql cc = new ConexaoSql();
                using (SqlConnection con = cc.Open())
                {
                    suport = new UteisForms(con);
                    id = suport.GetCodigo(SQL);

                }
                cc.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }



            return id;
        }
    }
}
