/*
 * Business rules for accounting cost-centre records in the centro_custo_contabil table, between
 * Windows Forms screens and CentroCustoContabilDAO. Each method opens and disposes its own
 * ConexaoSql connection. Saving checks required form fields and then two uniqueness rules, the
 * name and then cod_ccus. It then checks the permission for the chosen action, writes through the
 * DAO, adds an audit entry and shows a message. Unlike the cost-centre class, this one keeps no
 * code hierarchy, so deletion needs only the permission check.
 */
using DAO;
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using DB;
using POJOS;
using UTEIS;

namespace BLL
{
    public class CentroCustoContabilBll : IBLL<CentroCustoContabil>
    {
        /// <summary>
        /// Nothing to release; no member keeps a connection open between calls.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Only the "D" permission guards deletion, with no child-account check. A denied user gets
        /// a message and false. Otherwise the DAO result is returned after an audit entry with
        /// action code "2" and a confirmation box.
        /// </summary>
        public bool ExcluirRegistro(CentroCustoContabil model,  string NomeForm)
        {
            bool exit = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                else
                {
                    using (var conn = new ConexaoSql().Open())
                    {
                        exit = new CentroCustoContabilDAO(conn).ExcluirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Centro de Custo Contábil", string.Concat("Excluir o registro : " , model.centro_custo_contabil_id.ToString() , " com descrição : " , model.nome_centro_custo_contabil), NomeForm, "2", UteisEmpresa.IdEmpresa);
                        MessageBox.Show(string.Concat("Registro : " , model.centro_custo_contabil_id.ToString() , " com descrição : " , model.nome_centro_custo_contabil , " excluído com sucesso!"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return exit;
        }

        /// <summary>
        /// An empty or non-numeric Id returns null without opening a connection.
        /// </summary>
        public CentroCustoContabil LocalizarRegistro(string Id)
        {
            CentroCustoContabil localizaRegistro = null;
            if (Id == "")
            {
                return localizaRegistro;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    var banco = new ConexaoSql();
                    using (var conn = banco.Open())
                    {
                        localizaRegistro = new CentroCustoContabilDAO(conn).LocalizarRegistro(int.Parse(Id));
                        banco.Close();
                    }                   
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return localizaRegistro;
        }

        /// <summary>
        /// Any _acao other than "alterar" inserts. Validation and both duplicate checks run before
        /// the connection opens, and the "A" or "I" permission check runs after. Returns true only
        /// after the write, audit entry and message complete.
        /// </summary>
        public bool SalvarRegistro(CentroCustoContabil model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            // The name is checked before cod_ccus, so a record that repeats both is only told
            // about the name.
            if (UteisForms.ValidarDuplicidade("centro_custo_contabil_id", model.centro_custo_contabil_id.ToString(), "nome_centro_custo_contabil", "centro_custo_contabil", model.nome_centro_custo_contabil))
            {
                MessageBox.Show(string.Concat("Nome : " , model.nome_centro_custo_contabil , " já existe!"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            // The same check applied to the cod_ccus column; a match stops the save with a
            // code-specific message.
            if (UteisForms.ValidarDuplicidade("centro_custo_contabil_id", model.centro_custo_contabil_id.ToString(), "cod_ccus", "centro_custo_contabil", model.cod_ccus))
            {
                MessageBox.Show(string.Concat("Código : " , model.cod_ccus , " já existe!"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            bool exit = false;
            try
            {
                var banco = new ConexaoSql();
                using (var conn = banco.Open())
                {
                    var salvar = new CentroCustoContabilDAO(conn);                                       
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        salvar.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Centro de Custo Contábil", string.Concat("Alterou o registro : " , model.centro_custo_contabil_id.ToString() , " com descrição : " , model.nome_centro_custo_contabil), NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show(string.Concat("Registro : " , model.centro_custo_contabil_id.ToString() , " com descrição : " , model.nome_centro_custo_contabil , " alterado com sucesso!"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        exit =  true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        salvar.InserirRegistro(model);
                        // Inserts log action code "0", updates "1" and deletions "2".
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Centro de Custo Contábil", string.Concat("Inseriu o registro : " , model.centro_custo_contabil_id.ToString() , " com descrição : " , model.nome_centro_custo_contabil), NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show(string.Concat("Registro : " , model.centro_custo_contabil_id.ToString() , " com descrição : " , model.nome_centro_custo_contabil , " inserido com sucesso!"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        exit = true;
                    }
                    banco.Close();
                }             
            }
            catch (Exception ex)
            {
                // The error is reported through MsgErroException and then rethrown.
                MsgErroException.GeraMsgException(string.Concat("Metodo : CentroCustoContabilBll.SalvarRegistro\n Erro :" , ex.Message));
                throw (ex);
            }
            return exit;
        }

        /// <summary>
        /// Only the form's required fields are checked here; there is no level limit, because these
        /// records carry no cod_conta hierarchy. A null form returns false with no message.
        /// </summary>
        public bool ValidaSalvar(CentroCustoContabil model, Form NomeForm)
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
