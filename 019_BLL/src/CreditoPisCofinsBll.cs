/*
 * Creates, updates, deletes and looks up PIS/COFINS credit-type records for a Windows Forms
 * screen, and also offers two operations on the whole credit table. Each public method opens its
 * own SqlConnection through ConexaoSql and hands it to a new CreditoPisCofinsDAO. The using block
 * disposes that connection, so nothing is kept between calls. Deletes and saves first check
 * UteisForms.Permissoes with a letter for the operation, then write a row through AuditoriaDAO and
 * show a MessageBox to confirm. Database exceptions are rethrown to the caller and are not turned
 * into a false result.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAO;
using POJOS;
using DB;
using UTEIS;


namespace BLL
{
    /// <summary>
    /// IDisposable only lets callers wrap the object in a using block. Dispose has nothing to
    /// release, because every connection is opened and disposed inside a single method.
    /// </summary>
    public class CreditoPisCofinsBll : IBLL<CreditoPisCofins>, IDisposable
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes one record. If the login lacks the "D" permission for NomeForm, it returns false
        /// without opening a connection. Otherwise ret carries the value the DAO delete returned.
        /// </summary>
        public bool ExcluirRegistro(CreditoPisCofins model, string NomeForm)
        {
            bool ret = false;
            try
            {




                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    CreditoPisCofinsDAO daoTemp = new CreditoPisCofinsDAO(conn);
                    ret = daoTemp.ExcluirRegistro(model);

                    // Audit action code "2" marks a delete; SalvarRegistro uses "1" for updates
                    // and "0" for inserts. The row records ConfigRetaguarda.IdUsuario, the server
                    // time from UteisForms.DataServidor() and UteisEmpresa.IdEmpresa. Its text is
                    // built from the model's id and descricao, so the caller must fill both.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Tipo de Crédito PIS/COFINS", "Excluir o registro : " + model.tipo_credito_pis_cofins_id.ToString() + " com descrição : " + model.descricao, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.tipo_credito_pis_cofins_id.ToString() + " com descrição : " + model.descricao + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Returns null without opening a connection when Id is "" or when
        /// UteisForms.ValidaConvertStringTOInt rejects it. For example, "15" is parsed to 15 and
        /// passed to the DAO, while "abc" comes back as null.
        /// </summary>
        public CreditoPisCofins LocalizarRegistro(string Id)
        {

            CreditoPisCofins model = null;
            if (Id == "")
                return model;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql con = new ConexaoSql();
                    using (SqlConnection conn = con.Open())
                    {
                        CreditoPisCofinsDAO daoTemp = new CreditoPisCofinsDAO(conn);
                        model = daoTemp.LocalizarRegistro(int.Parse(Id));

                        con.Close();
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
        /// Saves one record. _acao must equal "alterar" exactly (case-sensitive) to update; any
        /// other value, "Alterar" included, inserts. Form validation runs before any connection is
        /// opened, and a failure returns false.
        /// </summary>
        public bool SalvarRegistro(CreditoPisCofins model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }

            bool ret = false;
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection conn = con.Open())
                {
                    var dao = new CreditoPisCofinsDAO(conn);

                    if (_acao == "alterar")
                    {
                        // The permission check runs inside the using block, so a refusal returns
                        // false after the connection has opened. Leaving through return still
                        // disposes the connection.
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }






                        dao.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Tipo de Crédito PIS/COFINS", "Alterou o registro : " + model.tipo_credito_pis_cofins_id.ToString() + " com descrição : " + model.descricao, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.tipo_credito_pis_cofins_id.ToString() + " com descrição : " + model.descricao + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }





                        dao.InserirRegistro(model);
                        // Audit code "0" marks an insert. The text reads
                        // tipo_credito_pis_cofins_id from the model after the DAO insert.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Tipo de Crédito PIS/COFINS", "Inseriu o registro : " + model.tipo_credito_pis_cofins_id.ToString() + " com descrição : " + model.descricao, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.tipo_credito_pis_cofins_id.ToString() + " com descrição : " + model.descricao + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                // The message is logged with the method label and the exception is then rethrown.
                // A failed database write therefore reaches the caller as an exception and never
                // as false.
                MsgErroException.GeraMsgException("Metodo : TipoCreditoPisCofinsBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Returns false for a null form. Otherwise returns whatever UteisForms.campoObrigatorio
        /// reports for that form.
        /// </summary>
        public bool ValidaSalvar(CreditoPisCofins model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;
            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;
            return true;

        }

        /// <summary>
        /// Calls the DAO's ApagaTabelaCredito on a fresh connection and returns its result. No
        /// permission check, audit row or message is involved.
        /// </summary>
        public bool ApagaTabelaCredito()
        {

            bool ret = false;
            try
            {

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ret = new CreditoPisCofinsDAO(conn).ApagaTabelaCredito();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ret;

        }

        /// <summary>
        /// Takes a TipoCreditoPisCofins, not a CreditoPisCofins, and forwards it to the DAO's
        /// InsereTabelaCreditoPisCofins. There is no permission check or audit row. Errors are
        /// logged and rethrown.
        /// </summary>
        public bool InsereTabelaCreditoPisCofins(TipoCreditoPisCofins model)
        {
            bool ret = false;
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection conn = con.Open())
                {
                    new CreditoPisCofinsDAO(conn).InsereTabelaCreditoPisCofins(model);
                }
                con.Close();
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : TipoCreditoPisCofinsBll.InsereTabelaAjuste\n Erro :" + ex.Message);
                throw ex;
            }
            return ret;

        }
    }
}
