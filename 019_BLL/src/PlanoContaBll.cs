/*
 * Backs the chart-of-accounts screen. It loads every plan_conta row into a WinForms TreeView by
 * code length, and it validates, inserts, updates and deletes rows through PlanoContaDAO. Each
 * action opens its own SqlConnection, checks the user's permission through UteisForms.Permissoes,
 * writes an audit row and shows a MessageBox with the outcome. It also works out the next child
 * code under a parent and looks up an id from a code. The TreeNode fields are shared only inside
 * CarregaArvore and are cleared when it finishes.
 */
using DAO;
using POJOS;
using System;
using System.Windows.Forms;
using UTEIS;
using DB;
using System.Drawing;
using System.Data.SqlClient;

namespace BLL
{



    public class PlanoContaBll : IBLL<PlanoConta>, IDisposable
    {

        /// <summary>
        /// Holds the last node added at each code length while CarregaArvore runs, so that later,
        /// longer codes can attach under it; it is null outside that method.
        /// </summary>
        private TreeNode rootNode;
        private TreeNode states1;
        private TreeNode child;
        private TreeNode states2;
        private TreeNode states3;
        private TreeNode states4;



        public void Dispose()
        {
        }

        /// <summary>
        /// Checks the delete permission first, then asks ExluirNoTreeView whether the code may be
        /// removed, and only then deletes the row. The audit row and success message follow the DAO
        /// call whatever boolean it returns, and that boolean is what the method returns.
        /// </summary>
        public Boolean ExcluirRegistro(PlanoConta model, String NomeForm)
        {
            Boolean Excluir = false;
            try
            {

                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {

                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                // A false answer here is treated as "has child accounts", and the user is told so
                // without touching the row.
                if (ExluirNoTreeView(model.cod_conta))
                {
                    // This uses a second connection, separate from the one ExluirNoTreeView opened
                    // and disposed; the audit entry is written with code "2" on this delete path.
                    using (SqlConnection cnn = new ConexaoSql().Open())
                    {
                        Excluir = new PlanoContaDAO(cnn).ExcluirRegistro(model);

                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Plano de Contas", "Excluir o registro : " + model.plano_conta_id.ToString() + " com descrição : " + model.descricao_conta, NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.plano_conta_id.ToString() + " com descrição : " + model.descricao_conta + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
   
                }
                else
                {
                    MessageBox.Show("Esta conta não pode ser excluída!Motivo: Possuí contas filhas.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Excluir;
        }

        /// <summary>
        /// An empty Id returns null without touching the database. An Id that fails
        /// ValidaConvertStringTOInt also returns null, because no branch assigns the result.
        /// </summary>
        public PlanoConta LocalizarRegistro(String Id)
        {
            PlanoConta planoConta = null;

            if (Id == "")
            {
                return planoConta;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql cnn = new ConexaoSql();
                    using (SqlConnection Cnn = cnn.Open())
                    {
                        planoConta = new PlanoContaDAO(Cnn).LocalizarRegistro(int.Parse(Id));
                        cnn.Close();
                    }   
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return planoConta;
        }

        /// <summary>
        /// The steps run in order: form validation, then the duplicate-description check, then the
        /// permission check for the chosen action, then the DAO write. Failing any step returns
        /// false before anything is written.
        /// </summary>
        public Boolean SalvarRegistro(PlanoConta model, String _acao, Form Form, String NomeForm)
        {

            if (ValidaSalvar(model, Form) == false)
                return false;

            // Runs before any connection is opened, so a duplicate description is rejected without
            // a permission check or a write.
            if (UteisForms.ValidarDuplicidade("plano_conta_id", model.plano_conta_id.ToString(), "descricao_conta", "plano_conta", model.descricao_conta))
            {
                MessageBox.Show("Plano de Contas : " + model.descricao_conta + " j" + Convert.ToChar(225) + " existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            Boolean retornoOperacao = false;

            try
            {
                ConexaoSql cnn = new ConexaoSql();
                using (SqlConnection Cnn = cnn.Open())
                {
                    PlanoContaDAO dao = new PlanoContaDAO(Cnn);
                    // Only the exact string "alterar" updates; any other value of _acao, including
                    // null, takes the insert path.
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {

                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // Returning here still disposes the open connection, because the
                            // return leaves the using block.
                            return false;
                        }

                        dao.AtualizarRegistro(model);
                        // Audit code "1" marks the update path here, and "0" marks the insert path
                        // below.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Pano de Contas", "Alterou o registro : " + model.plano_conta_id.ToString() + " com descrição : " + model.descricao_conta, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.plano_conta_id.ToString() + " com descrição : " + model.descricao_conta + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        retornoOperacao = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {

                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Pano de Contas", "Inseriu o registro : " + model.plano_conta_id.ToString() + " com descrição : " + model.descricao_conta, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.plano_conta_id.ToString() + " com descrição : " + model.descricao_conta + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
                        retornoOperacao = true;
                    }
                    cnn.Close();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retornoOperacao;
        }

        /// <summary>
        /// Returns false for a null form or when UteisForms.campoObrigatorio rejects the form, and
        /// that call handles any message for it. It then applies the depth rules on the length of
        /// cod_conta.
        /// </summary>
        public Boolean ValidaSalvar(PlanoConta model, Form NomeForm)
        {

            if (NomeForm == null)
                return false;

            if (UteisForms.campoObrigatorio(NomeForm) == false)
            {
                return false;
            }

            // Codes of 22 or more characters are refused, so 22 is the deepest length this check
            // lets no record reach; for example, a 22-character code fails here.
            if (model.cod_conta.Length >= 22)
            {
                MessageBox.Show("Não é Permitido mais níveis.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false; 

            }
            // At length 18, only tipo_conta other than "S" may be saved; for example, an
            // 18-character code with "S" is rejected, while one with "A" passes.
            if (model.cod_conta.Length == 18 && model.tipo_conta == "S")
            {
                MessageBox.Show("Não é Permitido mais conta sintética.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;

            }

            return true;
        }

        /// <summary>
        /// Clears the given TreeView and rebuilds it from all rows. It returns the same TreeView
        /// instance, or rethrows on error.
        /// </summary>
        public TreeView CarregaArvore(TreeView _tvPlanoContas)
        {
           
            TreeView RetornoTree=null;

                         


            // Sorting by cod_conta is what lets each shorter parent code be read before the longer
            // codes under it, since each level attaches to the node most recently stored in the
            // field for the level above.
            String Order = " order by cod_conta";

           

            _tvPlanoContas.Nodes.Clear();
            try
            {

                ConexaoSql cnn = new ConexaoSql();
                using (SqlConnection Cnn = cnn.Open())
                {

                   
                foreach (PlanoConta Dados in new PlanoContaDAO(Cnn).TodosRegistros(Order))
                {
                    // Code length picks the level: 2, 6, 10, 14, 18 and 22 characters, each four
                    // longer than its parent. Rows of any other length are not shown.
                    int _nivel = Dados.cod_conta.Length;

                   

                    // Level-2 rows become top-level nodes with image 0. Only these nodes set
                    // SelectedImageIndex.
                    if (_nivel == 2)
                    {

                        // The root label joins code and description with "-", while deeper levels
                        // use " - ".
                        rootNode = _tvPlanoContas.Nodes.Add(Dados.cod_conta + "-" + Dados.descricao_conta);
                        rootNode.ImageIndex = 0;
                        rootNode.SelectedImageIndex = 0;

                        // Every level uses the same colouring: red when tipo_conta is "A", and
                        // blue for anything else.
                        if (Dados.tipo_conta == "A")
                        {
                            rootNode.ForeColor = Color.Red;
                               
                        }
                        else
                        {
                            rootNode.ForeColor = Color.Blue;

                        }

                       
                        
                    }

                    // A 6-character code is added under the last level-2 node read, with image 1.
                    // All deeper levels use image 2.
                    if (_nivel == 6)
                    {
                        

                        states1 = rootNode.Nodes.Add(Dados.cod_conta + " - " + Dados.descricao_conta);
                        states1.ImageIndex = 1;
                        if (Dados.tipo_conta == "A")
                        {
                            states1.ForeColor = Color.Red;

                        }
                        else
                        {
                            states1.ForeColor = Color.Blue;

                        }

                    }

                    if (_nivel == 10)
                    {

                        child = states1.Nodes.Add(Dados.cod_conta + " - " + Dados.descricao_conta);
                        child.ImageIndex = 2;
                        if (Dados.tipo_conta == "A")
                        {
                            child.ForeColor = Color.Red;

                        }
                        else
                        {
                            child.ForeColor = Color.Blue;

                        }               

                    }

                    if (_nivel == 14)
                    {
                        states2 = child.Nodes.Add(Dados.cod_conta + " - " + Dados.descricao_conta);
                        states2.ImageIndex = 2;
                        if (Dados.tipo_conta == "A")
                        {
                            states2.ForeColor = Color.Red;

                        }
                        else
                        {
                            states2.ForeColor = Color.Blue;

                        }

                    }

                    if (_nivel == 18)
                    {
                        states3 = states2.Nodes.Add(Dados.cod_conta + " - " + Dados.descricao_conta);
                        states3.ImageIndex = 2;
                        if (Dados.tipo_conta == "A")
                        {
                            states3.ForeColor = Color.Red;

                        }
                        else
                        {
                            states3.ForeColor = Color.Blue;

                        }

                    }

                    if (_nivel == 22)
                    {
                        states4 = states3.Nodes.Add(Dados.cod_conta + " - " + Dados.descricao_conta);
                        states4.ImageIndex = 2;

                        if (Dados.tipo_conta == "A")
                        {
                            states4.ForeColor = Color.Red;

                        }
                        else
                        {
                            states4.ForeColor = Color.Blue;

                        }

                    }


                } 
                cnn.Close();
                }

                RetornoTree = _tvPlanoContas;
             }
            catch (Exception ex)
            {
                throw ex;
            }

            // Resetting the fields keeps a later call from attaching rows to nodes left over from
            // this load. The reset is skipped when an exception was rethrown above.
            rootNode = null;

            states1 = null;
            child = null;
            states2 = null;
            states3 = null;
            states4 = null;
          
            return RetornoTree;
        }

        /// <summary>
        /// Builds the next child number under CodPaiConta and lets UteisForms.getCodigo shape it
        /// with Tamanho.
        /// </summary>
        public String CodigoConta(String CodPaiConta, int Tamanho)
        {
            String Resposta = "";
            // The SQL takes the last two characters of each child code as an integer, keeps the
            // largest and adds 1, or returns 1 when the parent has no children. For children
            // ending in 03 and 07 it returns 8. A null parent becomes an empty string, and single
            // quotes are doubled.
            string SQL = "SELECT Coalesce(max(cast(right(cod_conta,2)as integer))+ 1,1) as codigo FROM plano_conta where codpai_conta = '" + (CodPaiConta ?? "").Replace("'", "''") + "'";
            try
            {

            

                ConexaoSql cnn = new ConexaoSql();
                using (SqlConnection Cnn = cnn.Open())
                {
                    Resposta = UteisForms.getCodigo(new PlanoContaDAO(Cnn).geraCodigoPlanoConta(SQL), Tamanho);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Resposta;
        }

        /// <summary>
        /// Static, so callers can get the plano_conta_id for a code without an instance; null input
        /// is treated as an empty code.
        /// </summary>
        public static int PlanoContaId(String CodConta)
        {
            int RetornoPlanoConta = 0;
            String SQL = " SELECT plano_conta_id  FROM  plano_conta WHERE cod_conta = '" + (CodConta ?? "").Replace("'", "''") + "'";

            try
            {
                ConexaoSql cnn = new ConexaoSql();
                using (SqlConnection Cnn = cnn.Open())
                {
                    RetornoPlanoConta = new UteisForms(Cnn).GetCodigo(SQL);
                }
                cnn.Close();
                 
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return RetornoPlanoConta;
        }

        /// <summary>
        /// Returns the DAO's ExcluirNo answer for the code, and ExcluirRegistro uses that answer as
        /// the condition for deleting.
        /// </summary>
        private Boolean ExluirNoTreeView(String sCodConta)
        {
            Boolean Resposta = false;

            ConexaoSql cnn = new ConexaoSql();
            using (SqlConnection Cnn = cnn.Open())
            {
                Resposta = new PlanoContaDAO(Cnn).ExcluirNo(sCodConta);
                cnn.Close();
            }

           
            return Resposta;
        }

 

    }
}
