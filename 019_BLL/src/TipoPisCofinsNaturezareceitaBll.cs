/*
 * Handles the delete, lookup and save steps for a revenue nature record in natureza_receita_sped,
 * and finds a nature id by its name. Each operation opens and disposes its own connection through
 * ConexaoSql. Delete and save check the login's permission for the calling form, write an audit
 * row under "Natureza Receita Sped" and report the outcome in a message box.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Windows.Forms;
using UTEIS;

namespace BLL
{
    public class TipoPisCofinsNaturezareceitaBll : IBLL<NaturezaReceitaSped>, IDisposable
    {
        /// <summary>
        /// Holds no state, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// A denied "D" permission returns false before any connection is opened. Otherwise the DAO
        /// result is returned, and the audit row with code "2" and the success message are written
        /// after the DAO call whatever it returned.
        /// </summary>
        public bool ExcluirRegistro(NaturezaReceitaSped model, string NomeForm)
        {
            bool ret = false;

            try
            {
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }


                using (System.Data.SqlClient.SqlConnection cn = new ConexaoSql().Open())
                {
                    ret = new NaturezaReceitaSpedDAO(cn).ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(),
                                                "Natureza Receita Sped",
                                                "Excluir o registro : " + model.natureza_receita_sped_id + " com descrição : " + model.nome_natureza_receita, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Registro : " + model.natureza_receita_sped_id + " com descrição : " + model.nome_natureza_receita + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }


            return ret;
        }

        /// <summary>
        /// An empty or non-numeric Id gives null with no database access; a numeric one is parsed
        /// and passed to NaturezaReceitaSpedDAO.LocalizarRegistro, whose result may itself be null.
        /// </summary>
        public NaturezaReceitaSped LocalizarRegistro(string Id)
        {
            NaturezaReceitaSped Object = null;

            if (Id == "")
                return Object;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql _ConexaoMySQL = new ConexaoSql();
                    using (System.Data.SqlClient.SqlConnection cn = _ConexaoMySQL.Open())
                    {
                        Object = new NaturezaReceitaSpedDAO(cn).LocalizarRegistro(int.Parse(Id));

                        _ConexaoMySQL.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Object;
        }


        /// <summary>
        /// Runs form validation, then the duplicate check on nome_natureza_receita, then the update
        /// or insert. The action's permission is tested inside the open connection, and a denial
        /// returns false. Success writes an audit row ("1" update, "0" insert), shows a message and
        /// returns true. An exception is logged via MsgErroException and rethrown.
        /// </summary>
        public bool SalvarRegistro(NaturezaReceitaSped model, string _acao, Form Form, string NomeForm)
        {

            if (!ValidaSalvar(model, Form)) return false;

            // A hit shows an error naming the record id and returns false before any connection is
            // opened.
            if (UteisForms.ValidarDuplicidade("natureza_receita_sped_id", model.natureza_receita_sped_id.ToString()
                                            , "nome_natureza_receita", "natureza_receita_sped", model.nome_natureza_receita))
            {
                MessageBox.Show("Natureza Receita Sped : " + model.natureza_receita_sped_id + " já existe!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }

            bool ret = false;

            try
            {
                ConexaoSql _ConexaoMySQL = new ConexaoSql();

                using (System.Data.SqlClient.SqlConnection cn = _ConexaoMySQL.Open())
                {
                    NaturezaReceitaSpedDAO _NaturezaReceitaSpedDAO = new NaturezaReceitaSpedDAO(cn);

                    // Any _acao other than "alterar", including null, takes the insert branch.
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        _NaturezaReceitaSpedDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(),
                                                    "Natureza Receita Sped",
                                                    "Alterou o registro : " + model.natureza_receita_sped_id + " com descrição : " + model.nome_natureza_receita, NomeForm, "1", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.natureza_receita_sped_id + " com descrição : " + model.nome_natureza_receita + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        _NaturezaReceitaSpedDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(),
                                                    "Natureza Receita Sped",
                                                    "Inseriu o registro : " + model.natureza_receita_sped_id + " com descrição : " + model.nome_natureza_receita, NomeForm, "0", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.natureza_receita_sped_id + " com descrição : " + model.nome_natureza_receita + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }

                    _ConexaoMySQL.Close();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : TipoPisCofinsNaturezareceitaBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return ret;

        }
        /// <summary>
        /// Ignores the model; returns false when the form is null or when
        /// UteisForms.campoObrigatorio rejects it.
        /// </summary>
        public bool ValidaSalvar(NaturezaReceitaSped model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;
        }
        /// <summary>
        /// Returns the natureza_receita_sped_id whose nome_natureza_receita equals Descricao, via
        /// UteisForms.GetCodigo. Null is searched as an empty string, and single quotes are
        /// doubled, so d'Oeste becomes 'd''Oeste' in the query.
        /// </summary>
        public static int NaturezaReceitaSpedId(String Descricao)
        {
            int _Codigo = 0;

            try
            {
                using (System.Data.SqlClient.SqlConnection cn = new ConexaoSql().Open())
                {
                    UteisForms _UteisForms = new UteisForms(cn);
                    String SQL = " SELECT natureza_receita_sped_id" +
                                 "  FROM  natureza_receita_sped" +
                                 " WHERE nome_natureza_receita = '" + (Descricao ?? "").Replace("'", "''") + "'";

                    _Codigo = _UteisForms.GetCodigo(SQL);

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _Codigo;
        }
    }
}
