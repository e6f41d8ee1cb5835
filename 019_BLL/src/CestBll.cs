/*
 * Business layer for CEST records, placed between Windows Forms screens and CestDAO. Each method
 * that reaches the database opens its own SqlConnection through DB.ConexaoSql, builds a fresh
 * CestDAO on it and lets the using block dispose it, so nothing is kept between calls. Delete and
 * save first ask UteisForms.Permissoes for the form's right ("D", "A" or "I"). They then call the
 * DAO, write an audit row through AuditoriaDAO and show a message box. Save runs ValidaSalvar
 * before any database work.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using UTEIS;
using POJOS;
using DAO;

namespace BLL
{
    public class CestBll : IBLL<Cest>, IDisposable
    {
        /// <summary>
        /// Nothing to release here: connections exist only inside each method's using block.
        /// </summary>
        public void Dispose()
        {
        }

        public bool ExcluirRegistro(Cest model, string NomeForm)
        {
            bool retorno = false;
            try
            {

                // The permission check runs before a connection is opened, so a refused user gets
                // a message and false without any database round trip.
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;

                }

                using (SqlConnection cn = new DB.ConexaoSql().Open())
                {
                    retorno = new DAO.CestDAO(cn).ExcluirRegistro(model);
                    // Audit action code "2" marks a delete; save uses "1" for update and "0" for
                    // insert. The user recorded is the model's usuario_alteracao_id, not the
                    // logged-in id.
                    DAO.AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UTEIS.UteisForms.DataServidor(), "CEST", "Excluir o registro : " + model.cest_id.ToString() + " com descrição : " + model.cest, NomeForm, "2", UTEIS.UteisEmpresa.IdEmpresa,null );
                    // The dialog is shown inside the using block, so the connection stays open
                    // until the user closes it.
                    MessageBox.Show("Registro : " + model.cest_id.ToString() + " com descrição : " + model.cest + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }

        public Cest LocalizarRegistro(string Id)
        {
            Cest objCest = null;

            // An empty Id returns null at once. A non-numeric Id such as "abc" also ends with null
            // because the conversion check fails, while "12" reaches the DAO as 12.
            if (Id == "")
                return objCest;

            try
            {

                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    DB.ConexaoSql objCon = new DB.ConexaoSql();
                    using (SqlConnection cn = objCon.Open())
                    {
                        objCest = new DAO.CestDAO(cn).LocalizarRegistro(int.Parse(Id));
                        objCon.Close();
                    }//Final using Conexao
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }


            return objCest;
        }

        public bool SalvarRegistro(Cest model, string _acao, Form Form, string NomeForm)
        {
            // Validation happens before any connection is opened; on false nothing is written.
            if (!ValidaSalvar(model, Form))
                return false;
            bool retorno = false;
            try
            {
                DB.ConexaoSql objCon = new DB.ConexaoSql();
                using (SqlConnection cn = objCon.Open())
                {
                    DAO.CestDAO objCest = new DAO.CestDAO(cn);

                    // Only the exact string "alterar" updates; any other value, including
                    // "Alterar", takes the insert path.
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Returning here leaves the using block, so the opened connection is
                            // still disposed even though nothing was written.
                            return false;
                        }

                        objCest.AtualizarRegistro(model);

                        DAO.AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UTEIS.UteisForms.DataServidor(), "CEST", "Alterou o registro : " + model.cest_id.ToString() + " com descrição : " + model.cest, NomeForm, "1", UTEIS.UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.cest_id.ToString() + " com descrição : " + model.cest + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        retorno = true;

                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        objCest.InserirRegistro(model);

                        DAO.AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UTEIS.UteisForms.DataServidor(), "CEST", "Inseriu o registro : " + model.cest_id.ToString() + " com descrição : " + model.cest, NomeForm, "0", UTEIS.UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.cest_id.ToString() + " com descrição : " + model.cest + " incluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }


                    objCon.Close();

                }
            }
            catch (Exception ex)
            {
                // The method name and error text go to MsgErroException, then the exception is
                // rethrown, so callers still see it.
                MsgErroException.GeraMsgException("Metodo : CestBll.SalvarRegistro" + "\n Erro :" + ex.Message);
                throw ex;
            }

            return retorno;
        }

        public bool ValidaSalvar(Cest model, Form NomeForm)
        {
            // Gives false for a null form or when UteisForms.campoObrigatorio reports the form's
            // required fields as not filled, and true otherwise.
            if (NomeForm == null)
                return false;

            if (UteisForms.campoObrigatorio(NomeForm) == false)
                return false;


            return true;
        }
    }
}
