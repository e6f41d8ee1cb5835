/*
 * Manages NaturezaOperacao records and the NaturezaOperacaoCfop links under them for Windows Forms
 * screens. Delete, lookup and save of a single link follow the same pattern: permission check, DAO
 * call, audit entry and message box, each on a fresh SQL connection.
 * carregaDadosTreeViewNaturezaOperacao fills a TreeView with one top-level node per nature and,
 * through carregaDadosTreeViewCfop, one child per linked CFOP. The rootNode field carries the
 * current parent between those two methods. SalvarCfop updates or inserts either side depending on
 * an action string and a numeric Tipo, resolving keys from a description through hand-built
 * queries.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;


namespace BLL
{
    public class NaturezaOperacaoCfopBll
    {
        /// <summary>
        /// Parent node for the nature currently being filled. carregaDadosTreeViewNaturezaOperacao
        /// sets it before each call to carregaDadosTreeViewCfop, which adds children to it, and it
        /// is reset to null when the tree is complete. Because this is instance state, one instance
        /// should not fill two trees at the same time.
        /// </summary>
        private TreeNode rootNode;

        /// <summary>
        /// Last CFOP child node added. It is written only during tree loading and cleared together
        /// with rootNode afterwards.
        /// </summary>
        private TreeNode states1;

        /// <summary>
        /// Same flow as the other delete methods. The audit records ConfigRetaguarda.IdUsuario
        /// rather than a field of the model and identifies the row only by model.cfop. The audit
        /// and success message follow the DAO call regardless of its boolean result.
        /// </summary>
        public bool ExcluirRegistro(NaturezaOperacaoCfop model, string NomeForm)
        {
            bool _retorno = false;
            try
            {
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                using (SqlConnection conexao = new ConexaoSql().Open())
                {
                    _retorno = new NaturezaOperacaoCfopDAO(conexao).ExcluirRegistro(model);

                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "NaturezaOperacao",
                                                    "Excluir o registro : " + model.cfop.ToString(), NomeForm, "2",
                                                     UteisEmpresa.IdEmpresa, null);

                    MessageBox.Show("Registro : " + model.cfop.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _retorno;
        }

        /// <summary>
        /// Id must be non-empty and convertible to int. It is still handed to the DAO as the
        /// original string together with IdNatureza, so "12" passes validation and is sent as "12".
        /// </summary>
        public NaturezaOperacaoCfop LocalizarRegistro(string Id, int IdNatureza)
        {
            NaturezaOperacaoCfop model = null;

            if (Id == "")
                return model;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    using (SqlConnection conexao = new ConexaoSql().Open())
                    {
                        model = new NaturezaOperacaoCfopDAO(conexao).LocalizarRegistro(Id, IdNatureza);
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
        /// Validation comes first. Then "alterar" selects update under permission "A", and anything
        /// else selects insert under "I". Audit codes "1" and "0" are logged under the current
        /// ConfigRetaguarda.IdUsuario.
        /// </summary>
        public bool SalvarRegistro(NaturezaOperacaoCfop model, string _acao, Form Form, string NomeForm)
        {
            if (ValidaSalvar(model, Form) == false)
                return false;
            bool _ret=false;
            
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection conexao = con.Open())
                {
                    NaturezaOperacaoCfopDAO _DAO = new NaturezaOperacaoCfopDAO(conexao);
                                                            
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        _DAO.AtualizarRegistro(model);

                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "NaturezaOperacao",
                                                   "Alterou o registro : " + model.cfop.ToString(), NomeForm,
                                                   "1", UteisEmpresa.IdEmpresa, null);

                        MessageBox.Show("Registro : " + model.cfop.ToString() + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        _ret = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        _DAO.InserirRegistro(model);

                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "NaturezaOperacao",
                                                   "Inseriu o registro : " + model.cfop.ToString(), NomeForm,
                                                   "0", UteisEmpresa.IdEmpresa, null);

                        MessageBox.Show("Registro : " + model.cfop.ToString() + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        _ret = true;
                    }
                    
                    con.Close();

                }
            }
            catch (Exception ex)
            {
                // The reported text names CfopBll.SalvarRegistro, so errors from this method
                // appear under that label.
                MsgErroException.GeraMsgException("Metodo : CfopBll.SalvarRegistro" +
                       "\n Erro :" + ex.Message);
                throw ex;
            }

            return _ret;
        }

        /// <summary>
        /// A null form gives false; otherwise campoObrigatorio decides from the form's required
        /// fields.
        /// </summary>
        public bool ValidaSalvar(NaturezaOperacaoCfop model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (UteisForms.campoObrigatorio(NomeForm) == false)
                return false;

            return true;
        }
        
        // Monta o TreeNode com os dados da NaturezaOperacao e do Cfop
        public TreeView carregaDadosTreeViewNaturezaOperacao(TreeView _tvCfop)
        {
            // Stays null unless the whole nature list is processed. A failure while reading
            // natures therefore returns null, even though nodes already added remain in the tree.
            TreeView _retorno = null;
            string strSql = " order by nome_natureza";

            // Clearing first makes each call rebuild the tree from scratch rather than append to
            // it.
            _tvCfop.Nodes.Clear();

            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection conexao = conn.Open())
                {
                    List<NaturezaOperacao> _ListaNatureza = new NaturezaOperacaoDAO(conexao).TodosRegistros(strSql).ToList();

                        // Each nature's node is stored in rootNode before carregaDadosTreeViewCfop
                        // runs, because that method adds its children to rootNode. Swapping these
                        // steps would attach CFOPs to the previous nature, or to null on the first
                        // pass.
                        foreach (NaturezaOperacao item in _ListaNatureza)
                        {
                            rootNode = _tvCfop.Nodes.Add(item.nome_natureza);
                            rootNode.ImageIndex = 0;
                            rootNode.SelectedImageIndex = 0;
                            // Each call opens a second connection while this one is still open, so
                            // one extra connection is used per nature, in sequence.
                            carregaDadosTreeViewCfop(item.natureza_operacao_id);
                        }                   
                    conn.Close();
                    _retorno = _tvCfop;
                    // Clearing the shared fields keeps a later call from adding children to a node
                    // of an earlier tree.
                    rootNode = null;
                    states1 = null;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown rather than rethrown, so callers must treat a null return as
                // failure.
                MessageBox.Show(ex.ToString());
            }

            return _retorno;
        }

        /// <summary>
        /// Errors here are shown and swallowed. A nature whose CFOPs fail to load keeps a node
        /// without children, and the outer loop continues.
        /// </summary>
        private void carregaDadosTreeViewCfop(int IdNaturezaOperacao)
        {
            // The id is an int, so the concatenated filter holds only digits; for id 7 the text
            // becomes " where a.natureza_operacao_id   = 7  order by nome_cfop".
            string strSql = " where a.natureza_operacao_id   = " + IdNaturezaOperacao.ToString() + "  order by nome_cfop" ;
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection conexao = conn.Open())
                {
                    List<NaturezaOperacaoCfop> _ListaCfopItem = new NaturezaOperacaoCfopDAO(conexao).TodosRegistros(strSql).ToList();

                    foreach (NaturezaOperacaoCfop item in _ListaCfopItem)
                    {
                        // The child text joins code and name, so cfop "X" with nome_cfop "Y" gives
                        // "X - Y". Image index 1 marks CFOP nodes, against index 0 for nature
                        // nodes.
                        states1 = rootNode.Nodes.Add(item.cfop + " - " + item.nome_cfop);
                        states1.ImageIndex = 1;
                    }
                    
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. d'agua
        /// becomes d''agua. A null value becomes an empty string.
        /// </summary>
        private static string EscapeSql(string valor)
        {
            if (valor == null)
                return "";

            return valor.Replace("'", "''");
        }

        /// <summary>
        /// sAltDelInc "Alterar" (exact case) selects update; any other value selects insert. Within
        /// each branch, Tipo picks the target. On update, 0 changes the nature and 1 the CFOP; on
        /// insert, 100 adds a nature and 0 adds a CFOP link. Any other combination does nothing yet
        /// still returns true, like every path that does not throw. No permission check is made
        /// here.
        /// </summary>
        public bool SalvarCfop(NaturezaOperacaoCfop rmCfop, NaturezaOperacao rmNaturezaOperacao, string sAltDelInc, int Tipo, string strDescricao, string NomeForm)
        {
            bool retorno = false;

            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection conexao = conn.Open())
                {
                    UteisForms funcoes = new UteisForms(conexao); 

                    if (sAltDelInc == "Alterar")
                    {
                        if (Tipo == 0)
                        {
                            // Resolves the nature's id from its name so the update targets the
                            // stored row. Any id already in rmNaturezaOperacao is overwritten.
                            string sSql = " SELECT natureza_operacao_id  FROM  natureza_operacao WHERE nome_natureza = '" + EscapeSql(strDescricao) + "'";

                            NaturezaOperacaoDAO rbNaturezaOperacao = new NaturezaOperacaoDAO(conexao);
                            rmNaturezaOperacao.natureza_operacao_id = funcoes.GetCodigo(sSql);
                        
                            rbNaturezaOperacao.AtualizarRegistro(rmNaturezaOperacao);                        

                            MessageBox.Show("Natureza de Operação: " + rmNaturezaOperacao.nome_natureza + " alterado com sucesso!");

                            AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Natureza de Operação",
                                                 "Alterou o registro : " + rmNaturezaOperacao.natureza_operacao_id.ToString() + " com descrição : " + rmNaturezaOperacao.nome_natureza, NomeForm,
                                                 "1", UteisEmpresa.IdEmpresa, null);
                        }

                        if (Tipo == 1)
                        {

                            // The CFOP code is read back from the database by the description and
                            // written into rmCfop.cfop before the update, so the key comes from
                            // the stored row rather than from the caller's object.
                            string sSql = " SELECT cfop  FROM  cfop WHERE cfop = '" + EscapeSql(strDescricao) + "'";

                            NaturezaOperacaoCfopDAO rbNaturezaCfop = new NaturezaOperacaoCfopDAO(conexao);
                            rmCfop.cfop = funcoes.GetCodigoString(sSql);

                            rbNaturezaCfop.AtualizarRegistro(rmCfop);

                            // The success message comes before the audit insert. An audit failure
                            // therefore throws after the user has already been told the change
                            // succeeded.
                            MessageBox.Show("CFOP: " + rmCfop.nome_cfop + " alterado com sucesso!");

                            AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "CFOP",
                                                "Alterou o CFOP : " + rmCfop.cfop, NomeForm,
                                                "1", UteisEmpresa.IdEmpresa, null);
                        }
                    }
                    else
                    {
                        // Tipo 100 inserts the nature itself. The audit text uses
                        // natureza_operacao_id as it stands on the object after InserirRegistro.
                        if (Tipo == 100)
                        {
                            NaturezaOperacaoDAO _NaturezaOperacao = new NaturezaOperacaoDAO(conexao);
                            _NaturezaOperacao.InserirRegistro(rmNaturezaOperacao);

                            MessageBox.Show("Natureza de Operação: " + rmNaturezaOperacao.nome_natureza + " incluída com sucesso!");

                            AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Natureza de Operação",
                                  "Inseriu o registro : " + rmNaturezaOperacao.natureza_operacao_id.ToString() + " com descrição : " + rmNaturezaOperacao.nome_natureza , NomeForm,
                                  "0", UteisEmpresa.IdEmpresa, null);
                        }

                        // On insert, strDescricao names the parent nature. Its id is looked up and
                        // set on rmCfop before the link is inserted.
                        if (Tipo == 0)
                        {
                            string sSql = " SELECT natureza_operacao_id  FROM  natureza_operacao WHERE nome_natureza = '" + EscapeSql(strDescricao) + "'";

                            NaturezaOperacaoCfopDAO rbCfop = new NaturezaOperacaoCfopDAO(conexao);
                            rmCfop.natureza_operacao_id = funcoes.GetCodigo(sSql);

                            rbCfop.InserirRegistro(rmCfop);

                            MessageBox.Show("CFOP: " + rmCfop.nome_cfop + " incluído com sucesso!");

                            AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "CFOP",
                                                        "Inseriu o CFOP : " + rmCfop.cfop, NomeForm,
                                                        "0", UteisEmpresa.IdEmpresa, null);
                        }

                    }
                }

                conn.Close();
                // Set only after every step above finished without throwing.
                retorno = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// Runs two lookups on one connection: GetCodigo turns the name into an id, then
        /// NaturezaOperacaoDAO loads the full record for that id.
        /// </summary>
        public NaturezaOperacao LocalizaNaturezaOperacao(string strDescricao)
        {
            NaturezaOperacao _naturezaOperacao = null;
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection conexao = conn.Open())
                {
                    UteisForms uteisforms = new UteisForms(conexao);

                    string sSql = " SELECT natureza_operacao_id  FROM  natureza_operacao WHERE nome_natureza = '" + EscapeSql(strDescricao) + "'";
                    _naturezaOperacao = new NaturezaOperacaoDAO(conexao).LocalizarRegistro(uteisforms.GetCodigo(sSql));
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                 throw ex;
            }

            return _naturezaOperacao;
        }

        /// <summary>
        /// The description is passed straight to CfopDAO.LocalizarRegistro as the lookup key, with
        /// no escaping or validation here.
        /// </summary>
        public Cfop LocalizaCfop(string strDescricao)
        {
            Cfop _Cfop = null;
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection conexao = conn.Open())
                {
                    UteisForms uteisforms = new UteisForms(conexao);
                                                            
                    _Cfop = new CfopDAO(conexao).LocalizarRegistro(strDescricao);
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _Cfop;
        }

        /// <summary>
        /// Returns the nature's tipo, or an empty string when the DAO finds no record for the id.
        /// Exceptions are rethrown.
        /// </summary>
        public string TipoNatureza(int IdNaturezaOperacao)
        {
            NaturezaOperacao _naturezaOperacao = null;
            string _ret = "";
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection conexao = conn.Open())
                {
                    UteisForms uteisforms = new UteisForms(conexao);
                    
                    _naturezaOperacao = new NaturezaOperacaoDAO(conexao).LocalizarRegistro(IdNaturezaOperacao, null);
                    if (_naturezaOperacao != null)
                    {
                        _ret = _naturezaOperacao.tipo;
                    }
                    conn.Close();
                }
                
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _ret;
        }

    }   
}
