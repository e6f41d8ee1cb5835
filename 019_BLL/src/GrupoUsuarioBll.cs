/*
 * Business layer for user groups and the per-form permission rows attached to them, sitting
 * between Windows Forms screens and the DAO classes. Each public method opens its own connection
 * through ConexaoSql, builds the DAO it needs on that connection and lets a using block dispose
 * it; the class has no fields, so no connection or state carries over between calls. Delete and
 * save check the logged-in user's right with UteisForms.Permissoes before writing, then record an
 * audit row through AuditoriaDAO and show a message box. Permission rows for a group are seeded
 * from PermissaoModeloDAO templates with every flag "N", changed afterwards one flag at a time,
 * and loaded into grids as checkbox columns.
 */
using System;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using UTEIS;
using System.Data;

namespace BLL
{
    /// <summary>
    /// Stateless implementation of IBLL for GrupoUsuario; every call that touches the database gets
    /// a fresh connection.
    /// </summary>
    public class GrupoUsuarioBll : IBLL<GrupoUsuario>
    {
        /// <summary>
        /// Nothing to release, because no connection or other resource is kept between calls.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Checks the delete right ("D") for NomeForm and returns false with a warning if it is
        /// missing; otherwise deletes through GrupoUsuarioDAO, writes an audit row, shows a
        /// confirmation and returns the value the DAO gave back.
        /// </summary>
        public bool ExcluirRegistro(GrupoUsuario model, string NomeForm)
        {

            bool retorno = false;

            try
            {
                // The right is checked before a connection is opened, so a user without access
                // causes no database work at all.
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                using (var conexao = new ConexaoSql().Open())
                {
                    var guId = new GrupoUsuarioDAO(conexao);

                    retorno = guId.ExcluirRegistro(model);

                    // Audit operation code "2" marks a deletion; SalvarRegistro uses "1" for a
                    // change and "0" for an insert. The id and name go into the text so the log
                    // still identifies the group after its row is gone.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Grupo Usuário", "Excluir o registro : " + model.grupo_usuario_id + " com descrição : " + model.nome_grupo_usuario, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Registro : " + model.grupo_usuario_id + " com descrição : " + model.nome_grupo_usuario + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


            return retorno;
        }

        /// <summary>
        /// Returns null for an empty Id or for one that ValidaConvertStringTOInt rejects, and
        /// otherwise the DAO lookup for the parsed integer. For example "15" looks up group 15,
        /// while "abc" returns null without opening a connection.
        /// </summary>
        public GrupoUsuario LocalizarRegistro(string Id)
        {
            GrupoUsuario GU = null;

            if (Id == "")
            {
                return GU;
            }

            try
            {
                // int.Parse below is only reached once this check has passed.
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    var conn = new ConexaoSql();

                    using (var conexao = conn.Open())
                    {
                        var guId = new GrupoUsuarioDAO(conexao);

                        GU = guId.LocalizarRegistro(int.Parse(Id));

                        // Closes through the ConexaoSql wrapper; the using block then disposes the
                        // opened connection.
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return GU;
        }

        /// <summary>
        /// _acao "alterar" updates and any other value inserts. Each branch checks its own right
        /// ("A" or "I"), writes through the DAO, audits, shows a message and returns true. It
        /// returns false when ValidaSalvar fails or the right is missing. No duplicate-name check
        /// is made here, unlike GuiaBll and HistoricoBll.
        /// </summary>
        public bool SalvarRegistro(GrupoUsuario model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }

            bool result = false;

            try
            {
                var conn = new ConexaoSql();

                // The right checks sit inside this using block, so an early return for a denied
                // user still disposes the connection that was just opened.
                using (var conexao = conn.Open())
                {
                    var guId = new GrupoUsuarioDAO(conexao);

                    // The comparison is exact and case-sensitive: "Alterar" or "ALTERAR" falls
                    // into the insert branch.
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        guId.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Grupo Usuário", "Alterou o registro : " + model.grupo_usuario_id + " com descrição : " + model.nome_grupo_usuario, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.grupo_usuario_id + " com descrição : " + model.nome_grupo_usuario + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        result = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        guId.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Grupo Usuário", "Inseriu o registro : " + model.grupo_usuario_id + " com descrição : " + model.nome_grupo_usuario, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.grupo_usuario_id + " com descrição : " + model.nome_grupo_usuario + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        result = true;
                    }
                    // Skipped on the early returns above; the using block still disposes the
                    // connection in those cases.
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// The only requirement is a non-null form. No required-field check is run, unlike the
        /// campoObrigatorio call in GuiaBll and HistoricoBll.
        /// </summary>
        public bool ValidaSalvar(GrupoUsuario model, Form NomeForm)
        {
            if (NomeForm == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Seeds a group with one permission row for each template whose modulo is 'R', copying the
        /// template's form, name and menu. The outer connection only reads the templates; each row
        /// is inserted by InserePermissoesRetaguarda on its own connection, so a group with 20
        /// templates opens 21 connections.
        /// </summary>
        public void InserePermissoesGrupoUsuarioRetaguarda(int IdGrupoUsuario)
        {
            try
            {
                using (var conexao = new ConexaoSql().Open())
                {
                    var gupDAO = new PermissaoModeloDAO(conexao);

                    // The fixed filter text is passed to the DAO as the WHERE part of its query.
                    var retorno = gupDAO.TodosRegistros(" WHERE modulo = 'R' ");

                    foreach (var item in retorno)
                    {
                        InserePermissoesRetaguarda(IdGrupoUsuario, item.NomeForm, item.Nome, item.menu);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds one permission row for the group and form in which every flag is off, and inserts
        /// it.
        /// </summary>
        private void InserePermissoesRetaguarda(int IdGrupoUsuario, string NomeForm, string Nome, string menu)
        {
            try
            {
                using (var conexao = new ConexaoSql().Open())
                {
                    var gup = new GrupoUsuarioPermissaoDAO(conexao);

                    var enti = new GrupoUsuarioPermissao();

                    enti.nome_form = NomeForm;
                    // All seven flags start as "N". CarregaGrade maps only "S" to true, so a newly
                    // seeded form shows every box unchecked until an AtualizaPermissoes* call sets
                    // it.
                    enti.atualiza = "N";
                    enti.insere = "N";
                    enti.deleta = "N";
                    enti.consulta = "N";
                    enti.relatorio = "N";
                    enti.auditoria = "N";
                    enti.permitir = "N";
                    enti.nome = Nome;
                    enti.menu = menu;
                    enti.grupo_usuario_id = IdGrupoUsuario;

                    gup.InserirRegistro(enti);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same seeding as InserePermissoesGrupoUsuarioRetaguarda, but for a caller-chosen modulo
        /// and with an empty menu on every row.
        /// </summary>
        public void InserePermissoesGrupoUsuarionNFCe(int IdGrupoUsuario, string modulo)
        {
            try
            {
                using (var conexao = new ConexaoSql().Open())
                {
                    var gupDAO = new PermissaoModeloDAO(conexao);

                    // A null modulo becomes an empty string, and single quotes are doubled so the
                    // value stays one SQL literal: "a'b" is sent as 'a''b'.
                    var retorno = gupDAO.TodosRegistros(" WHERE modulo = '" + (modulo ?? "").Replace("'", "''") + "' ");

                    foreach (var item in retorno)
                    {
                        InserePermissoesNfce(IdGrupoUsuario, item.NomeForm, item.Nome);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void InserePermissoesNfce(int IdGrupoUsuario, string NomeForm, string Nome)
        {
            try
            {
                using (var conexao = new ConexaoSql().Open())
                {
                    var gup = new GrupoUsuarioPermissaoDAO(conexao);

                    var enti = new GrupoUsuarioPermissao();

                    enti.nome_form = NomeForm;
                    enti.atualiza = "N";
                    enti.insere = "N";
                    enti.deleta = "N";
                    enti.consulta = "N";
                    enti.relatorio = "N";
                    enti.auditoria = "N";
                    enti.permitir = "N";
                    enti.nome = Nome;
                    enti.grupo_usuario_id = IdGrupoUsuario;
                    // An empty menu means CarregaGrade finds these rows only when it is called
                    // with an empty menu. CarregaGradeNfce filters by group alone, so it lists
                    // them along with any other rows of the group.
                    enti.menu = "";

                    gup.InserirRegistro(enti);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The caller supplies grupo_usuario_id and nome_form, and RetornarId finds the stored row
        /// for them and tipo. That row's id is copied into the model before the full-record update,
        /// so any id already in the model is overwritten.
        /// </summary>
        public void AtualizaPermissoes(GrupoUsuarioPermissao model, int tipo)
        {
            try
            {
                using (var conexao = new ConexaoSql().Open())
                {
                    var gup = new GrupoUsuarioPermissaoDAO(conexao);

                    var permissao = gup.RetornarId(model.grupo_usuario_id, model.nome_form, tipo);

                    model.grupo_usuario_permissao_id = permissao.grupo_usuario_permissao_id;

                    gup.AtualizarRegistro(model);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Opens a connection for this call only and passes the model to the DAO update for the
        /// insere flag. Which fields identify the row is decided by GrupoUsuarioPermissaoDAO.
        /// </summary>
        public void AtualizaPermissoesInsere(GrupoUsuarioPermissao model)
        {
            try
            {
                using (var conexao = new ConexaoSql().Open())
                {
                    var gup = new GrupoUsuarioPermissaoDAO(conexao);

                    gup.AtualizarRegistroInsere(model);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pattern as AtualizaPermissoesInsere, for the deleta flag.
        /// </summary>
        public void AtualizaPermissoesDeleta(GrupoUsuarioPermissao model)
        {
            try
            {
                using (var conexao = new ConexaoSql().Open())
                {
                    var gup = new GrupoUsuarioPermissaoDAO(conexao);

                    gup.AtualizarRegistroDeleta(model);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pattern, for the consulta flag.
        /// </summary>
        public void AtualizaPermissoesConsulta(GrupoUsuarioPermissao model)
        {
            try
            {
                using (var conexao = new ConexaoSql().Open())
                {
                    var gup = new GrupoUsuarioPermissaoDAO(conexao);

                    gup.AtualizarRegistroConsulta(model);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pattern, for the relatorio flag.
        /// </summary>
        public void AtualizaPermissoesRelatorio(GrupoUsuarioPermissao model)
        {
            try
            {
                using (var conexao = new ConexaoSql().Open())
                {
                    var gup = new GrupoUsuarioPermissaoDAO(conexao);

                    gup.AtualizarRegistroRelatorio(model);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pattern, for the auditoria flag.
        /// </summary>
        public void AtualizaPermissoesAuditoria(GrupoUsuarioPermissao model)
        {
            try
            {
                using (var conexao = new ConexaoSql().Open())
                {
                    var gup = new GrupoUsuarioPermissaoDAO(conexao);

                    gup.AtualizarRegistroAuditoria(model);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pattern, for the atualiza flag.
        /// </summary>
        public void AtualizaPermissoesAtualiza(GrupoUsuarioPermissao model)
        {
            try
            {
                using (var conexao = new ConexaoSql().Open())
                {
                    var gup = new GrupoUsuarioPermissaoDAO(conexao);

                    gup.AtualizarRegistroAtualiza(model);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads the group's permission rows for one menu, ordered by form name, into a new table
        /// with a Form text column and six bool columns. It binds that table to the grid it was
        /// given and returns the same grid instance. The permitir flag is not shown here;
        /// CarregaGradeNfce covers it.
        /// </summary>
        public DataGridView CarregaGrade(DataGridView gridGrupoUsuarioPermissao, int idGrupoUsuario, string menu)
        {
            DataTable ds = new DataTable();
            ds.Columns.Add("Form", typeof(string));
            ds.Columns.Add("insere", typeof(bool));
            ds.Columns.Add("atualiza", typeof(bool));
            ds.Columns.Add("deleta", typeof(bool));
            ds.Columns.Add("consulta", typeof(bool));
            ds.Columns.Add("relatorio", typeof(bool));
            ds.Columns.Add("auditoria", typeof(bool));

            try
            {
                using (var conexao = new ConexaoSql().Open())
                {
                    var gup = new GrupoUsuarioPermissaoDAO(conexao);

                    // The group id is an int, so it adds only digits. Menu quotes are doubled and
                    // a null menu becomes empty. For example menu "Cadastros" and group 3 give "
                    // WHERE menu = 'Cadastros' and grupo_usuario_id = 3 ORDER BY nome_form".
                    var retorno = gup.TodosRegistros(" WHERE menu = '" + (menu ?? "").Replace("'", "''") + "' and grupo_usuario_id = " + idGrupoUsuario + " ORDER BY nome_form");

                    foreach (var item in retorno)
                    {
                        DataRow linhaItens = ds.NewRow();

                        linhaItens["Form"] = item.nome_form;
                        // Only the exact string "S" counts as granted. "N", a lowercase "s" or
                        // null all give false, and the same rule applies to each flag below.
                        if (item.insere == "S")
                        {
                            linhaItens["insere"] = true;
                        }
                        else
                        {
                            linhaItens["insere"] = false;
                        }

                        if (item.atualiza == "S")
                        {
                            linhaItens["atualiza"] = true;
                        }
                        else
                        {
                            linhaItens["atualiza"] = false;
                        }

                        if (item.deleta == "S")
                        {
                            linhaItens["deleta"] = true;
                        }
                        else
                        {
                            linhaItens["deleta"] = false;
                        }

                        if (item.consulta == "S")
                        {
                            linhaItens["consulta"] = true;
                        }
                        else
                        {
                            linhaItens["consulta"] = false;
                        }

                        if (item.relatorio == "S")
                        {
                            linhaItens["relatorio"] = true;
                        }
                        else
                        {
                            linhaItens["relatorio"] = false;
                        }

                        if (item.auditoria == "S")
                        {
                            linhaItens["auditoria"] = true;
                        }
                        else
                        {
                            linhaItens["auditoria"] = false;
                        }

                        ds.Rows.Add(linhaItens);
                    }

                    // The table is bound only after every row has been added.
                    gridGrupoUsuarioPermissao.DataSource = ds;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return gridGrupoUsuarioPermissao;

        }

        /// <summary>
        /// Shows only the permitir flag for every permission row of the group, with no menu filter
        /// and no ORDER BY, so rows appear in the order the DAO returns them.
        /// </summary>
        public DataGridView CarregaGradeNfce(DataGridView gridGrupoUsuarioPermissao, int idGrupoUsuario)
        {
            DataTable ds = new DataTable();
            ds.Columns.Add("Form", typeof(string));
            ds.Columns.Add("permitir", typeof(bool));

            try
            {
                using (var conexao = new ConexaoSql().Open())
                {
                    var gup = new GrupoUsuarioPermissaoDAO(conexao);

                    var retorno = gup.TodosRegistros(" WHERE grupo_usuario_id = " + idGrupoUsuario);

                    foreach (var item in retorno)
                    {
                        DataRow linhaItens = ds.NewRow();

                        linhaItens["Form"] = item.nome_form;
                        if (item.permitir == "S")
                        {
                            linhaItens["permitir"] = true;
                        }
                        else
                        {
                            linhaItens["permitir"] = false;
                        }

                        ds.Rows.Add(linhaItens);
                    }

                    // Detaching first resets a grid that was previously bound to another table,
                    // such as CarregaGrade's seven-column one, before the two-column table is
                    // attached.
                    gridGrupoUsuarioPermissao.DataSource = null;

                    gridGrupoUsuarioPermissao.DataSource = ds;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return gridGrupoUsuarioPermissao;
        }

        /// <summary>
        /// Checks the delete right ("D") for NomeForm and returns false with a warning if it is
        /// missing, then deletes the permission row through GrupoUsuarioPermissaoDAO and writes an
        /// audit row. Unlike ExcluirRegistro, it shows no confirmation message.
        /// </summary>
        public bool ExcluirRegistroPermissoes(GrupoUsuarioPermissao model, string NomeForm)
        {
            bool retorno = true;

            try
            {
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                using (var conexao = new ConexaoSql().Open())
                {
                    var guId = new GrupoUsuarioPermissaoDAO(conexao);

                    retorno = guId.ExcluirRegistroPermissao(model);

                    // The audit text carries only the group id, not the form whose permission was
                    // removed, and uses the deletion code "2".
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Grupo Usuário", "Excluir o registro : " + model.grupo_usuario_id, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    retorno = true;
                }
            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }

            return retorno;
        }

    }
}
