/*
 * Business rules for cost-centre records in the centro_custo table, sitting between Windows Forms
 * screens and CentroCustoDAO. Each public method opens its own ConexaoSql connection inside a
 * using block, so nothing is kept between calls. Saving runs ValidaSalvar and a duplicate-name
 * check before a connection is opened, then checks the user's permission for the action, writes
 * through the DAO, records an audit entry and shows a message box. Deleting first asks the DAO
 * whether the account code may be removed. CarregaArvore and CodigoConta both work on the
 * hierarchical cod_conta codes, whose length marks the level.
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
    public class CentroCustoBll : IBLL<CentroCusto>
    {
        /// <summary>
        /// Empty because no field holds a connection or other resource; every method opens and
        /// disposes its own.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Needs the "D" permission for NomeForm, and then ExluirNoTreeView must return true.
        /// Either refusal shows a message and returns false without calling the DAO delete.
        /// Otherwise the result is whatever CentroCustoDAO.ExcluirRegistro returns, followed by an
        /// audit entry with action code "2" and a confirmation box.
        /// </summary>
        public bool ExcluirRegistro(CentroCusto model, string NomeForm)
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
                            exit = new CentroCustoDAO(conn).ExcluirRegistro(model);
                            AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Centro de Custo", string.Concat("Excluir o registro : " , model.centro_custo_id.ToString() , " com descrição : " , model.nome_centro_custo), NomeForm, "2", UteisEmpresa.IdEmpresa);
                            MessageBox.Show(string.Concat("Registro : " , model.centro_custo_id.ToString() , " com descrição : " , model.nome_centro_custo , " excluído com sucesso!"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
                throw ex;
            }
            return exit;
        }

        /// <summary>
        /// Returns null for an empty Id or one that ValidaConvertStringTOInt rejects, so callers
        /// must handle null. Only a numeric Id reaches the DAO lookup.
        /// </summary>
        public CentroCusto LocalizarRegistro(string Id)
        {
            CentroCusto localizaRegistro = null;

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
                        localizaRegistro = new CentroCustoDAO(conn).LocalizarRegistro(int.Parse(Id));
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
        /// An _acao of "alterar" updates, and any other value, null included, inserts. Validation
        /// and the duplicate check run before the connection opens. The "A" or "I" permission check
        /// runs after it opens, so a user without access still sees validation messages first.
        /// Returns true only when the write, audit entry and message finish without an exception.
        /// </summary>
        public bool SalvarRegistro(CentroCusto model, string _acao,  Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;              
            }
            // Passes the id column and this record's id along with the name column, table and
            // name. A true result means the name counts as taken and the save stops.
            if (UteisForms.ValidarDuplicidade("centro_custo_id", model.centro_custo_id.ToString(), "nome_centro_custo", "centro_custo", model.nome_centro_custo))
            {
                MessageBox.Show("Centro de Custo : " + model.nome_centro_custo + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            bool exit = false;           
            try
            {
                var banco = new ConexaoSql();
                using (var conn = banco.Open())
                {
                    var salvar = new CentroCustoDAO(conn);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // The early return skips banco.Close, but the using block still
                            // disposes conn.
                            return false;
                        }
                        salvar.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Centro de Custo", string.Concat("Alterou o registro : " , model.centro_custo_id.ToString() ," com descrição : " , model.nome_centro_custo), NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show(string.Concat("Registro : " , model.centro_custo_id.ToString() ," com descrição : " , model.nome_centro_custo , " alterado com sucesso!"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        exit = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        salvar.InserirRegistro(model);
                        // The insert branch logs action code "0", matching "1" for updates above
                        // and "2" in ExcluirRegistro.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Centro de Custo", string.Concat("Inseriu o registro : " , model.centro_custo_id.ToString() ," com descrição : " ,model.nome_centro_custo), NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show(string.Concat("Registro : " , model.centro_custo_id.ToString() ," com descrição : " , model.nome_centro_custo , " inserido com sucesso!"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        exit = true;
                    }
                    banco.Close();
                }                                
            }
            catch (Exception ex)
            {
                // The error is reported through MsgErroException and then rethrown, so the caller
                // still receives the exception.
                MsgErroException.GeraMsgException(string.Concat("Metodo : CentroCustoBll.SalvarRegistro\n Erro :", ex.Message));
                throw (ex);
            }
            return exit;
        }

        /// <summary>
        /// NomeForm here is the Form object itself. A null form fails silently, with no message.
        /// </summary>
        public bool ValidaSalvar(CentroCusto model, Form NomeForm)
        {
            if (NomeForm == null)
            {
                return false;
            }
            if (!UteisForms.campoObrigatorio(NomeForm))
            {
                return false;
            }
            // A cod_conta of 18 characters or more is refused. CarregaArvore only places codes of
            // length 2, 6, 10 and 14, so longer codes would never show in the tree.
            if (model.cod_conta.Length >= 18)
            {
                MessageBox.Show("Não é Permitido mais níveis.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears the TreeView and rebuilds it from all rows ordered by cod_conta, with code length
        /// as depth. Length 2 becomes a root, 6 a child of the most recent root, and 10 a child of
        /// the most recent length-6 node. Because each node attaches to the last parent added, the
        /// ordering is what puts children under the right parent. Rows of other lengths add
        /// nothing. The same TreeView instance is returned.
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
                    foreach (var qry in new CentroCustoDAO(conn).TodosRegistros(sWhere))
                    {
                        var limpa = qry.cod_conta.Length;
                        if (limpa == 2)
                        {
                            tnPai1 = _tvArvore.Nodes.Add(string.Concat(qry.cod_conta , "-" , qry.nome_centro_custo));
                            tnPai1.ImageIndex = 0;
                        }
                        if ( limpa == 6)
                        {
                            ntFilho1 = tnPai1.Nodes.Add(string.Concat(qry.cod_conta , " - " , qry.nome_centro_custo));
                            ntFilho1.ImageIndex = 1;
                        }
                        if (limpa == 10)
                        {
                            ntFilho2 = ntFilho1.Nodes.Add(string.Concat(qry.cod_conta , " - " , qry.nome_centro_custo));
                            ntFilho2.ImageIndex = 2;
                        }
                        // A length-14 code is added under ntFilho2, and ntFilho2 is then replaced
                        // by the new node.
                        if (limpa == 14)
                        {
                            ntFilho2 = ntFilho2.Nodes.Add(string.Concat(qry.cod_conta , " - " , qry.nome_centro_custo));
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
        /// Computes the next two-digit sequence under CodPaiConta. The SQL casts the last two
        /// characters of each child's cod_conta to integer and returns max + 1, or 1 when the
        /// parent has no children. For example, children ending in 03 and 07 give 8. That number
        /// and Tamanho go to UteisForms.getCodigo, whose result is returned.
        /// </summary>
        public string CodigoConta(string CodPaiConta, int Tamanho)
        {
            string CodigoDefinitivo = "";
            // Single quotes in CodPaiConta are doubled, and null becomes an empty string, before
            // it is placed in the literal.
            var cQry = "SELECT Coalesce(max(cast(right(cod_conta,2)as integer))+ 1,1) as codigo FROM centro_custo where codpai_conta = '" + (CodPaiConta ?? "").Replace("'", "''") + "'";
            try
            {
                using (var conn = new ConexaoSql().Open())
                {                    
                    // The query targets centro_custo but is run by
                    // PlanoContaDAO.geraCodigoPlanoConta on this connection.
                    CodigoDefinitivo = UteisForms.getCodigo(new PlanoContaDAO(conn).geraCodigoPlanoConta(cQry), Tamanho);
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return CodigoDefinitivo;
        }

        /// <summary>
        /// Asks CentroCustoDAO.ExcluirNo about the code on its own connection. ExcluirRegistro
        /// treats true as leave to delete and false as the code having child accounts.
        /// </summary>
        private bool ExluirNoTreeView(string sCodConta)
        {
            bool localizaConta = false;
            var banco = new ConexaoSql();
            using (var conn = banco.Open())
            {
                localizaConta = new CentroCustoDAO(conn).ExcluirNo(sCodConta); 
                banco.Close();
            }
            return localizaConta;
        }


        /// <summary>
        /// Static lookup from cod_conta to centro_custo_id, quoting CodConta the same way as
        /// CodigoConta. Id starts at 0 until GetCodigo's result replaces it.
        /// </summary>
        public static int CentroCustoId(string CodConta)
        {
            var Id = 0;
            string sql = " SELECT centro_custo_id  FROM  centro_custo WHERE cod_conta = '" + (CodConta ?? "").Replace("'", "''") + "'";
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
