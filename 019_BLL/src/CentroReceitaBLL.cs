/*
 * Business rules for revenue-centre records in the centro_receita table, between Windows Forms
 * screens and CentroReceitaDAO. Each public method opens its own ConexaoSql connection and
 * disposes it when done, so no state is kept. Saves validate the form and the cod_conta depth,
 * reject a repeated name, and check the action's permission after the connection opens. They then
 * write through the DAO, log an audit entry and show a message. Deletes need the DAO to confirm
 * the code can be removed. CarregaArvore and CodigoConta read the length-based cod_conta hierarchy
 * to draw the tree and to number new children.
 */
using DAO;
using System;
using System.Data.SqlClient;
using DB;
using POJOS;
using UTEIS;
using System.Windows.Forms;



namespace BLL
{
    public class CentroReceitaBll : IBLL<CentroReceita>
    {
        /// <summary>
        /// Empty because each method manages its own connection.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Requires the "D" permission, then a true answer from ExluirNoTreeView. If either fails,
        /// a message is shown and false is returned before any delete. On success the DAO result is
        /// returned, with an audit entry using action code "2".
        /// </summary>
        public bool ExcluirRegistro(CentroReceita model, string NomeForm)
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
                    if (ExluirNoTreeView(model.cod_conta))
                    {
                        using (var conn = new ConexaoSql().Open())
                        {
                            exit = new CentroReceitaDAO(conn).ExcluirRegistro(model);
                            AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Centro de Receita", string.Concat("Excluir o registro : " , model.centro_receita_id.ToString() , " com descrição : " , model.nome_centro_receita), NomeForm, "2", UteisEmpresa.IdEmpresa);
                            MessageBox.Show(string.Concat("Registro : " , model.centro_receita_id.ToString() , " com descrição : " , model.nome_centro_receita , " excluído com sucesso!"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Esta conta não pode ser excluída!Motivo: Possuí contas filhas.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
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
        /// Gives null for an empty or non-numeric Id; only an Id that passes
        /// ValidaConvertStringTOInt reaches CentroReceitaDAO.
        /// </summary>
        public CentroReceita LocalizarRegistro(string Id)
        {
            CentroReceita localizaRegistro = null;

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
                        localizaRegistro = new CentroReceitaDAO(conn).LocalizarRegistro(int.Parse(Id));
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
        /// "alterar" selects update and every other _acao inserts. Form validation and the name
        /// check happen before any connection. Permission ("A" for update, "I" for insert) is
        /// checked once the connection is open, and denial returns false from inside the using
        /// block, which still disposes conn.
        /// </summary>
        public bool SalvarRegistro(CentroReceita model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {                
                return false;
            }
            // Sends the id column and value together with the name column, table and name. A true
            // result stops the save.
            if (UteisForms.ValidarDuplicidade("centro_receita_id", model.centro_receita_id.ToString(), "nome_centro_receita", "centro_receita", model.nome_centro_receita))
            {
                MessageBox.Show("Centro de Custo : " + model.nome_centro_receita + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            bool exit = false;
            try
            {
                var banco = new ConexaoSql();
                using (var conn = banco.Open())
                {
                    var salvar = new CentroReceitaDAO(conn);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }                        
                        salvar.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Centro de Receita", string.Concat("Alterou o registro : " , model.centro_receita_id.ToString() ," com descrição : " , model.nome_centro_receita), NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show(string.Concat("Registro : " , model.centro_receita_id.ToString() ," com descrição : " , model.nome_centro_receita , " alterado com sucesso!"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        exit = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        // After the insert, the audit entry uses code "0" and the confirmation
                        // shows the model's id and name.
                        salvar.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Centro de Receita", string.Concat("Inseriu o registro : " , model.centro_receita_id.ToString() ," com descrição : " , model.nome_centro_receita), NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show(string.Concat("Registro : " , model.centro_receita_id.ToString() ," com descrição : " , model.nome_centro_receita , " inserido com sucesso!"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        exit = true;
                    }
                    banco.Close();
                }                
            }
            catch (Exception ex)
            {
                // Reports the message through MsgErroException before rethrowing to the caller.
                MsgErroException.GeraMsgException(string.Concat("Metodo : CentroReceitaBll.SalvarRegistro\n Erro :" , ex.Message));
                throw (ex);
            }
            return exit;
        }

        /// <summary>
        /// The form argument is a Form instance; null fails without a message.
        /// </summary>
        public bool ValidaSalvar(CentroReceita model, Form NomeForm)
        {
            if (NomeForm == null)
            {
                return false;
            }
            if (!UteisForms.campoObrigatorio(NomeForm))
            {
                return false;
            }
            // Codes of 18 or more characters are refused. The tree only places lengths 2, 6, 10
            // and 14.
            if (model.cod_conta.Length >= 18)
            {
                MessageBox.Show("Não é Permitido mais níveis.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the TreeView from every centro_receita row ordered by cod_conta. Code length
        /// selects the level: 2 is a root, 6 goes under the latest root, and 10 under the latest
        /// length-6 node. Since each node hangs on the last parent added, the sort order is what
        /// keeps a child beside its parent. Lengths not listed add no node. Returns the TreeView
        /// that was passed in.
        /// </summary>
        public TreeView CarregaArvore(TreeView _tvArvore)
        {
            TreeView result = null;
            var sWhere = " order by cod_conta";
            TreeNode tnPai1 = null;
            TreeNode ntFilho1 = null;
            TreeNode ntFilho2 = null;
            _tvArvore.Nodes.Clear();
            try
            {
                var banco = new ConexaoSql();
                using (var conn = banco.Open())
                {
                    foreach (var qry in new CentroReceitaDAO(conn).TodosRegistros(sWhere))
                    {
                        // limpa is the code length and decides which branch, if any, adds a node.
                        var limpa = qry.cod_conta.Length;
                        if (limpa == 2)
                        {
                            tnPai1 = _tvArvore.Nodes.Add(string.Concat(qry.cod_conta , "-" , qry.nome_centro_receita));
                            tnPai1.ImageIndex = 0;
                        }
                        if (limpa == 6)
                        {
                            ntFilho1 = tnPai1.Nodes.Add(string.Concat(qry.cod_conta , " - " , qry.nome_centro_receita));
                            ntFilho1.ImageIndex = 1;
                        }
                        if (limpa == 10)
                        {
                            ntFilho2 = ntFilho1.Nodes.Add(string.Concat(qry.cod_conta , " - " , qry.nome_centro_receita));
                            ntFilho2.ImageIndex = 2;
                        }
                        if (limpa == 14)
                        {
                            // A length-14 code goes under ntFilho2, and ntFilho2 then becomes that
                            // new node.
                            ntFilho2 = ntFilho2.Nodes.Add(string.Concat(qry.cod_conta , " - " , qry.nome_centro_receita));
                            ntFilho2.ImageIndex = 2;
                        }
                    }
                    banco.Close();
                    result = _tvArvore;
                }                               
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return result;
        }

        /// <summary>
        /// Finds the next child number under CodPaiConta by casting the last two characters of each
        /// child's cod_conta to integer and adding 1 to the maximum, or 1 if there are none. With
        /// children ending in 01, 02 and 05 the value is 6. getCodigo receives that number and
        /// Tamanho and produces the returned string.
        /// </summary>
        public string CodigoConta(string CodPaiConta, int Tamanho)
        {
            var codigoDefinitivo = "";
            // CodPaiConta has its single quotes doubled, and null is turned into an empty string,
            // before being embedded in the query.
            var cQry = "SELECT Coalesce(max(cast(right(cod_conta,2)as integer))+ 1,1) as codigo FROM centro_receita where codpai_conta = '" + (CodPaiConta ?? "").Replace("'", "''") + "'";
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    codigoDefinitivo = UteisForms.getCodigo(new CentroReceitaDAO(conn).geraCodigoPlanoConta(cQry), Tamanho);
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return codigoDefinitivo;
        }

        /// <summary>
        /// Calls CentroReceitaDAO.ExcluirNo on a separate connection. A false result makes
        /// ExcluirRegistro report that the account has child accounts.
        /// </summary>
        private bool ExluirNoTreeView(string sCodConta)
        {
            bool localizaConta = false;
            var banco = new ConexaoSql();
            using (var conn = banco.Open())
            {
                localizaConta = new CentroReceitaDAO(conn).ExcluirNo(sCodConta);
                banco.Close();
            }
            return localizaConta;
        }

        /// <summary>
        /// Maps a cod_conta to its centro_receita_id with the same quoting as CodigoConta. Id is 0
        /// until GetCodigo's result is assigned.
        /// </summary>
        public static int CentroReceitaId(string CodConta)
        {
            var Id = 0;
            string sql = " SELECT centro_receita_id  FROM  centro_receita WHERE cod_conta = '" + (CodConta ?? "").Replace("'", "''") + "'";
            try
            {
                var banco = new ConexaoSql();
                using (var conn = banco.Open())
                {
                    Id = new UteisForms(conn).GetCodigo(sql);
                }
                banco.Close();
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return Id;
        }
    }
}
