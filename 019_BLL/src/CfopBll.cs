/*
 * Business layer for CFOP codes and their operation natures, called from Windows Forms screens.
 * Each method that reaches the database opens a private SqlConnection via ConexaoSql, builds the
 * DAO it needs on that connection and disposes it on exit. The IBLL members check permissions,
 * write audit rows keyed by ConfigRetaguarda.IdUsuario and show message boxes. SalvarCfop writes
 * either a Cfop or a NaturezaOperacao row, choosing by its action string and Tipo. The lookup
 * helpers turn a nature name into its id with a SQL query through UteisForms.GetCodigo before
 * loading the record.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using DB;
using UTEIS;
using POJOS;
using DAO;

namespace BLL
{
    public class CfopBll : IBLL<Cfop>, IDisposable
    {
        public void Dispose()
        {
        }

        public bool ExcluirRegistro(Cfop model, string NomeForm)
        {
            bool retorno = false;
            try
            {

                // Deleting needs the "D" right for this form, and the check is made before any
                // connection is opened.
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;

                }

                using (SqlConnection cn = new DB.ConexaoSql().Open())
                {
                    retorno = new DAO.CfopDAO(cn).ExcluirRegistro(model);
                    // The audit row records the cfop code with action code "2". Unlike CestBll,
                    // the user written is ConfigRetaguarda.IdUsuario rather than a field of the
                    // model.
                    DAO.AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UTEIS.UteisForms.DataServidor(), "CFOP", "Excluir o registro : " + model.cfop.ToString(), NomeForm, "2", UTEIS.UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.cfop.ToString()  + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }

        public Cfop LocalizarRegistro(string Id)
        {
            Cfop objCST = null;

            // An empty Id returns null without touching the database.
            if (Id == "")
                return objCST;

            try
            {

                // Id must pass the integer check, yet it is handed to CfopDAO.LocalizarRegistro as
                // the original string, the same overload LocalizaCfop uses.
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql objCon = new ConexaoSql();
                    using (SqlConnection cn = objCon.Open())
                    {
                        objCST = new CfopDAO(cn).LocalizarRegistro(Id);
                        objCon.Close();
                    }//Final using Conexao
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }


            return objCST;
        }

        /// <summary>
        /// Flow: ValidaSalvar, duplicate check, open connection, permission check for the chosen
        /// action, DAO write, audit row, message. Any exception is reported through
        /// MsgErroException and rethrown.
        /// </summary>
        public bool SalvarRegistro(Cfop model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
                return false;

            // The duplicate check runs before permissions and before the save connection opens,
            // for both the update and the insert action. When it reports the cfop as existing, the
            // user sees a stop message and false is returned.
            if (UteisForms.ValidarDuplicidade("cfop", model.cfop.ToString(), "cfop", "cfop", model.cfop) == true)
            {
                MessageBox.Show("CFOP : " + model.cfop + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            bool retorno = false;
            try
            {
                ConexaoSql objCon = new ConexaoSql();
                using (SqlConnection cn = objCon.Open())
                {
                    CfopDAO objCST = new CfopDAO(cn);
                    
                    // Exactly "alterar" updates; every other value inserts after the "I"
                    // permission check.
                    if (_acao == "alterar")
                    {

                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        objCST.AtualizarRegistro(model);

                        // Audit action "1" marks the update; the insert below uses "0".
                        DAO.AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UTEIS.UteisForms.DataServidor(), "CFOP", "Alterou o registro : " + model.cfop.ToString(), NomeForm, "1", UTEIS.UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.cfop.ToString() + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        
                        retorno = true;

                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        objCST.InserirRegistro(model);

                        DAO.AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UTEIS.UteisForms.DataServidor(), "CFOP", "Inseriu o registro : " + model.cfop.ToString(), NomeForm, "0", UTEIS.UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.cfop.ToString() + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }

                    
                    // This explicit Close runs only when neither permission check returned early;
                    // the using block disposes the connection on every exit.
                    objCon.Close();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CfopBll.SalvarRegistro" + "\n Erro :" + ex.Message);
                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// Same rule as in CestBll: a null form or unfilled required fields give false.
        /// </summary>
        public bool ValidaSalvar(Cfop model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (UteisForms.campoObrigatorio(NomeForm) == false)
                return false;


            return true;
        }

        #region Grava Cfop
        /// <summary>
        /// Salva o cfop ou a natureza de operação.
        /// Na alteração, tipo 0 altera a natureza de operação e tipo 1 altera o cfop;
        /// na inclusão, tipo 100 inclui a natureza de operação e tipo 0 inclui o cfop
        /// </summary>
        /// <param name="rmCfop"></param>
        /// <param name="rmNaturezaOperacao"></param>
        /// <param name="sAltDelInc"></param>
        /// <param name="Tipo"></param>
        /// <param name="strDescricao"></param>
        /// <param name="NomeForm"></param>
        /// <returns></returns>
        public bool SalvarCfop(Cfop rmCfop ,NaturezaOperacao rmNaturezaOperacao, string sAltDelInc, int Tipo, string strDescricao, string NomeForm)
        {
            // Returns true whenever the body finishes without an exception. That includes a Tipo
            // that matches none of the handled values, where nothing is written.
            bool retorno = false;
            try
            {
                ConexaoSql objCon = new ConexaoSql();
                // One connection, and one UteisForms instance built on it, serve both the id
                // lookup and the DAO write in each branch.
                using (SqlConnection cn = objCon.Open())
                {
                    UteisForms objUF = new UteisForms(cn);
                    // A null description becomes an empty string and each single quote is doubled
                    // so the text stays inside the quoted SQL literal; for example d'agua becomes
                    // d''agua.
                    string strDescricaoSql = (strDescricao ?? "").Replace("'", "''");

                    // Only "Alterar", capitalised unlike SalvarRegistro's "alterar", selects the
                    // update branch; any other value runs the insert branch.
                    if (sAltDelInc == "Alterar")
                    {
                        if (Tipo == 0)
                        {
                            // For Tipo 0 the description is a nature name. Its id is read with
                            // GetCodigo and written into the model before the update, so the
                            // update targets the row found by name rather than an id set by the
                            // caller.
                            string sqlCod = " SELECT natureza_operacao_id  FROM  natureza_operacao WHERE nome_natureza = '" + strDescricaoSql + "'";
                            NaturezaOperacaoDAO objTC = new NaturezaOperacaoDAO(cn);
                            rmNaturezaOperacao.natureza_operacao_id = objUF.GetCodigo(sqlCod);
                            objTC.AtualizarRegistro(rmNaturezaOperacao);
                            System.Windows.Forms.MessageBox.Show("Natureza de Operação: " + rmNaturezaOperacao.nome_natureza + " alterado com sucesso!");
                            AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UTEIS.UteisForms.DataServidor(), "Natureza de Operação", "Alterou o registro : " + rmNaturezaOperacao.natureza_operacao_id.ToString() + " com descrição : " + rmNaturezaOperacao.nome_natureza, NomeForm, "1", UTEIS.UteisEmpresa.IdEmpresa, null);
                        }

                        if (Tipo == 1)
                        {
                            // For Tipo 1 the description is a CFOP code. The value read back from
                            // the cfop table replaces rmCfop.cfop before AtualizarRegistro.
                            string sqlCod = " SELECT cfop  FROM  cfop WHERE cfop = '" + strDescricaoSql + "'";
                            CfopDAO objTC = new CfopDAO(cn);
                            rmCfop.cfop = objUF.GetCodigoString(sqlCod);
                            objTC.AtualizarRegistro(rmCfop);
                            System.Windows.Forms.MessageBox.Show("CFOP: " + rmCfop.nome_cfop + " alterado com sucesso!");
                            AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UTEIS.UteisForms.DataServidor(), "CFOP", "Alterou o CFOP : " + rmCfop.cfop, NomeForm, "1", UTEIS.UteisEmpresa.IdEmpresa, null);
                        }
                    }
                    else
                    {

 
                        // Tipo 100 inserts a nature. Its audit text reuses the "Alterou" wording
                        // but carries action code "0".
                        if (Tipo == 100)
                        {
                            new NaturezaOperacaoDAO(cn).InserirRegistro(rmNaturezaOperacao);
                            System.Windows.Forms.MessageBox.Show("Natureza de Operação: " + rmNaturezaOperacao.nome_natureza + " incluída com sucesso!");
                            AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UTEIS.UteisForms.DataServidor(), "Natureza de Operação", "Alterou o registro : " + rmNaturezaOperacao.natureza_operacao_id.ToString() + " com descrição : " + rmNaturezaOperacao.nome_natureza, NomeForm, "0", UTEIS.UteisEmpresa.IdEmpresa, null);
                        }

                        // In the insert branch Tipo 0 means a CFOP, not a nature. The description
                        // names the nature to link, and the id GetCodigo finds for it goes into
                        // rmCfop.natureza_operacao_id before the insert.
                        if (Tipo == 0)
                        {
                            string sqlCod = " SELECT natureza_operacao_id  FROM  natureza_operacao WHERE nome_natureza = '" + strDescricaoSql + "'";
                            CfopDAO objTC = new CfopDAO(cn);
                            rmCfop.natureza_operacao_id = objUF.GetCodigo(sqlCod);
                            objTC.InserirRegistro(rmCfop);
                            System.Windows.Forms.MessageBox.Show("CFOP: " + rmCfop.nome_cfop + " incluído com sucesso!");
                            AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UTEIS.UteisForms.DataServidor(), "CFOP", "Inseriu o CFOP : " + rmCfop.cfop, NomeForm, "0", UTEIS.UteisEmpresa.IdEmpresa, null);
                        }
                   }
                }
                objCon.Close();
                retorno = true;
            }

            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;

        }
        #endregion

        #region Localiza Natureza de Operacao
        /// <summary>
        /// Localiza a natureza de operação passando a descrição
        /// </summary>
        /// <param name="strDescricao"></param>
        /// <returns></returns> 
        public NaturezaOperacao LocalizaNaturezaOperacao(string strDescricao)
        {
            NaturezaOperacao rmNaturezaOperacao = null;
            try
            {
                ConexaoSql objCon = new ConexaoSql();
                using (SqlConnection cn = objCon.Open())
                {
                    UteisForms objUF = new UteisForms(cn);
                    // Two steps: the name is turned into an id by GetCodigo, then
                    // NaturezaOperacaoDAO loads that id. Quotes in the name are doubled as in
                    // SalvarCfop.
                    string sqlCod = " SELECT natureza_operacao_id  FROM  natureza_operacao WHERE nome_natureza = '" + (strDescricao ?? "").Replace("'", "''") + "'";

                    NaturezaOperacaoDAO objTC = new NaturezaOperacaoDAO(cn);
                    rmNaturezaOperacao = objTC.LocalizarRegistro(objUF.GetCodigo(sqlCod));

                    objCon.Close();
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
            return rmNaturezaOperacao;

        }
        #endregion

        #region Localiza Cfop
        /// <summary>
        /// Localiza o CFOP passando a descrição
        /// </summary>
        /// <param name="strDescricao"></param>
        /// <returns></returns> 
        public Cfop LocalizaCfop(string strDescricao)
        {
            Cfop rmCfop = null;
            try
            {
                ConexaoSql objCon = new ConexaoSql();
                using (SqlConnection cn = objCon.Open())
                {
                    UteisForms objUF = new UteisForms(cn);

                    CfopDAO objTC = new CfopDAO(cn);
                    // The description is passed unchanged to the string overload of
                    // CfopDAO.LocalizarRegistro, so what it matches on is decided by the DAO.
                    rmCfop = objTC.LocalizarRegistro(strDescricao);

                    objCon.Close();
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
            return rmCfop;

        }
        #endregion

        #region Tipo CFOP
        /// <summary>
        /// Retorna o tipo da natureza de Operação passndo o id
        /// </summary>
        /// <param name="IdNaturezaOperacao"></param>
        /// <returns></returns> 
        public string TipoNatureza(int IdNaturezaOperacao)
        {
            NaturezaOperacao rmNaturezaOperacao = null;
            string strRetorno="";
            try
            {
                ConexaoSql objCon = new ConexaoSql();
                using (SqlConnection cn = objCon.Open())
                {
                    UteisForms objUF = new UteisForms(cn);
                 

                    NaturezaOperacaoDAO objTC = new NaturezaOperacaoDAO(cn);
                    // The second argument is null. When no nature is found, the method returns the
                    // empty string it started with instead of null.
                    rmNaturezaOperacao = objTC.LocalizarRegistro(IdNaturezaOperacao, null);

                    if (rmNaturezaOperacao != null)
                        strRetorno = rmNaturezaOperacao.tipo;


                    objCon.Close();
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
            return  strRetorno;

        }
        #endregion

    }
}
