/*
 * Loads PIS/COFINS types into a WinForms TreeView, with each type's revenue natures as child
 * nodes, and finds a type id by its name. It also runs the delete, lookup and save steps for a
 * type record. The tree loader sets the rootNode field for each type and then calls the child
 * loader, which adds nodes under whatever rootNode holds at that moment, so the two must run in
 * that order. Each method opens its own SQL Server connection through ConexaoSql and disposes it
 * on leaving. Delete and save check the login's permission for the form, write an audit row and
 * show the user a message box.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Windows.Forms;
using UTEIS;

namespace BLL
{
    public class TipoPisCofinsBll : IBLL<TipoPisCofins>, IDisposable
    {
        /// <summary>
        /// rootNode is the type node being filled and is read by
        /// carregaDadosTreeViewNaturezaReceita; states1 only holds the last child node added.
        /// </summary>
        private TreeNode rootNode, states1;
        #region Metodos Públicos

        /// <summary>
        /// Fills the given TreeView and returns that same instance; if an exception reaches the
        /// catch, it is shown in a message box and null is returned instead.
        /// </summary>
        public TreeView carregaDadosTreeViewTipoSpedProduto(TreeView _tvTipoPisCofins)
        {
            TreeView _TreeView = null;

            // Types are listed by nome_tipo, which fixes the order of the top-level nodes.
            string _Order = " order by nome_tipo";

            // Clearing first keeps a second call from appending a duplicate copy of every type.
            _tvTipoPisCofins.Nodes.Clear();

            try
            {
                ConexaoSql _ConexaoMySQL = new ConexaoSql();

                using (System.Data.SqlClient.SqlConnection cn = _ConexaoMySQL.Open())
                {
                    TipoPisCofinsDAO _TipoPisCofinsDAO = new TipoPisCofinsDAO(cn);

                    foreach (POJOS.TipoPisCofins _TipoPisCofins in _TipoPisCofinsDAO.TodosRegistros(_Order))
                    {
                        // Each type becomes a top-level node with image 0; its revenue natures are
                        // added with image 1 by the call below.
                        rootNode = _tvTipoPisCofins.Nodes.Add(_TipoPisCofins.nome_tipo);
                        rootNode.ImageIndex = 0;
                        rootNode.SelectedImageIndex = 0;

                        // Runs a separate query on a second connection for every type while the
                        // outer connection is still open, so a tree with N types costs N + 1
                        // queries.
                        carregaDadosTreeViewNaturezaReceita(_TipoPisCofins.tipo_piscofins_id);
                    }

                    _ConexaoMySQL.Close();

                    // Reached only after the loop ends, so a failure part way leaves the partly
                    // filled tree on screen but returns null.
                    _TreeView = _tvTipoPisCofins;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
            return _TreeView;
        }
        /// <summary>
        /// Appends the revenue natures of one type as children of rootNode. Errors are shown and
        /// swallowed here, so the caller's loop moves on to the next type.
        /// </summary>
        private void carregaDadosTreeViewNaturezaReceita(int IdTipoSpedProduto)
        {
            // Built from an int, so for id 3 the clause reads " where tipo_pis_cofins_id  = 3
            // order by codigo_natureza_receita".
            string Where = " where tipo_pis_cofins_id  = " + IdTipoSpedProduto.ToString() + "  order by codigo_natureza_receita";

            try
            {

                ConexaoSql _ConexaoMSSql = new ConexaoSql();

                using (System.Data.SqlClient.SqlConnection cn = _ConexaoMSSql.Open())
                {
                    NaturezaReceitaSpedDAO _NaturezaReceitaDAO = new NaturezaReceitaSpedDAO(cn);

                    foreach (NaturezaReceitaSped _NaturezaReceita in _NaturezaReceitaDAO.TodosRegistros(Where))
                    {

                        // Node text is code, dash, name: a nature with code 101 and name Vendas
                        // shows as "101 - Vendas".
                        states1 = rootNode.Nodes.Add(_NaturezaReceita.codigo_natureza_receita + " - " + _NaturezaReceita.nome_natureza_receita);
                        states1.ImageIndex = 1;
                    }

                    _ConexaoMSSql.Close();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }

        }
        /// <summary>
        /// Returns the tipo_piscofins_id whose nome_tipo matches Descricao exactly, as read by
        /// UteisForms.GetCodigo. A null Descricao is searched as an empty string. Each single quote
        /// is doubled so the text stays inside the SQL literal: d'Oeste becomes 'd''Oeste'.
        /// </summary>
        public static int TipoPisCofinsId(String Descricao)
        {
            int _Codigo = 0;

            try
            {
                using (System.Data.SqlClient.SqlConnection cn = new ConexaoSql().Open())
                {
                    UteisForms _UteisForms = new UteisForms(cn);
                    String SQL = " SELECT tipo_piscofins_id" +
                                 "  FROM  tipo_piscofins" +
                                 " WHERE nome_tipo = '" + (Descricao ?? "").Replace("'", "''") + "'";

                    _Codigo = _UteisForms.GetCodigo(SQL);

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _Codigo;
        }

        #endregion

        /// <summary>
        /// Nothing to release, because connections are opened and disposed inside each method.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Checks the delete permission ("D") before opening a connection; when it is denied, the
        /// method shows a message and returns false without touching the database. The audit row
        /// with action code "2" and the success message follow the DAO call whatever it returns,
        /// and that DAO value is what this method returns.
        /// </summary>
        public bool ExcluirRegistro(TipoPisCofins model, string NomeForm)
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
                    ret = new TipoPisCofinsDAO(cn).ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(),
                                                "Tipo PIS/COFINS",
                                                "Excluir o registro : " + model.tipo_piscofins_id + " com descrição : " + model.nome_tipo, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Registro : " + model.tipo_piscofins_id + " com descrição : " + model.nome_tipo + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }


            return ret;
        }

        /// <summary>
        /// Returns null for an empty Id, or for one that UteisForms.ValidaConvertStringTOInt
        /// rejects, without opening a connection. Otherwise it parses the Id and returns whatever
        /// the DAO finds for it.
        /// </summary>
        public TipoPisCofins LocalizarRegistro(string Id)
        {
            TipoPisCofins Object = null;

            if (Id == "")
                return Object;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql _ConexaoMySQL = new ConexaoSql();
                    using (System.Data.SqlClient.SqlConnection cn = _ConexaoMySQL.Open())
                    {
                        Object = new TipoPisCofinsDAO(cn).LocalizarRegistro(int.Parse(Id));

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
        /// Runs the required-field check on the form, then the duplicate-name check, then the
        /// update or insert. _acao equal to "alterar" updates; any other value inserts. The
        /// permission for the chosen action ("A" or "I") is checked only after the connection is
        /// open, and on a denial the using block still disposes it. Success writes an audit row
        /// ("1" update, "0" insert), shows a message and returns true. Exceptions are logged
        /// through MsgErroException and then rethrown.
        /// </summary>
        public bool SalvarRegistro(TipoPisCofins model, string _acao, Form Form, string NomeForm)
        {

            if (!ValidaSalvar(model, Form)) return false;

            // Asks UteisForms whether tipo_piscofins already holds this nome_tipo, also passing
            // the record's own id column and value. A hit stops the save with an error box and
            // false, before any connection opens.
            if (UteisForms.ValidarDuplicidade("tipo_piscofins_id", model.tipo_piscofins_id.ToString()
                                            , "nome_tipo", "tipo_piscofins", model.nome_tipo))
            {
                MessageBox.Show("Tipo PIS/COFINS : " + model.nome_tipo + " já existe!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }

            bool ret = false;

            try
            {
                ConexaoSql _ConexaoMySQL = new ConexaoSql();

                using (System.Data.SqlClient.SqlConnection cn = _ConexaoMySQL.Open())
                {
                    TipoPisCofinsDAO _PisCofinsDAO = new TipoPisCofinsDAO(cn);

                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        _PisCofinsDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(),
                                                    "Tipo PIS/COFINS",
                                                    "Alterou o registro : " + model.tipo_piscofins_id + " com descrição : " + model.nome_tipo, NomeForm, "1", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.tipo_piscofins_id + " com descrição : " + model.nome_tipo + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        _PisCofinsDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(),
                                                    "Tipo PIS/COFINS",
                                                    "Inseriu o registro : " + model.tipo_piscofins_id + " com descrição : " + model.nome_tipo, NomeForm, "0", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.tipo_piscofins_id + " com descrição : " + model.nome_tipo + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }

                    _ConexaoMySQL.Close();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : TipoPisCofinsBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return ret;

        }
        /// <summary>
        /// The model is not examined: the result depends only on the form being non-null and on
        /// UteisForms.campoObrigatorio accepting its fields.
        /// </summary>
        public bool ValidaSalvar(TipoPisCofins model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;
        }

    }
}
