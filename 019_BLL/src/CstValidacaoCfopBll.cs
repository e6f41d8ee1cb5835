/*
 * Applies the business rules for records that tie a CST code to a CFOP and a tipo, between a
 * Windows Forms screen and ValidaCstCfopDAO. Writes follow a fixed sequence: form validation, a
 * duplicate check, a permission check through UteisForms.Permissoes, the DAO call, an audit row
 * and a MessageBox. Duplicates are found here by a direct parameterised query on the cod_cst, cfop
 * and tipo triple. The same query backs RetornaId, so a caller can fetch the id of the colliding
 * row. Audit rows are attributed to ConfigRetaguarda.IdUsuario, not to a field of the model, and
 * LocalizarCfop offers a CFOP lookup through CfopDAO.
 */
using System;
using POJOS;
using UTEIS;
using DAO;
using DB;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Data;

namespace BLL
{
    public class CstValidacaoCfopBll : IBLL<ValidaCstCfop>, IDisposable
    {
        /// <summary>
        /// Holds no resources; the empty body only lets callers place the object in a using block.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns the DAO's result, or false when the user lacks the "D" permission. The
        /// permission check runs before any connection is opened.
        /// </summary>
        public bool ExcluirRegistro(POJOS.ValidaCstCfop model, string NomeForm)
        {
            bool ret = false;

            try
            {
                //Válida Excluir
                bool excluirVal = UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R");
                if (!excluirVal)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ret = new ValidaCstCfopDAO(conn).ExcluirRegistro(model);
                    // The audit text identifies the record only by model.cfop. Action code "2"
                    // marks a deletion, with "1" for update and "0" for insert in SalvarRegistro.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Validação CFOP", "Excluir o registro : " + model.cfop.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.cfop.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception erro)
            {

                throw erro;
            }
            return ret;
        }

        public ValidaCstCfop LocalizarRegistro(string Id)
        {
            POJOS.ValidaCstCfop model = null;
            // An empty Id returns null with no query, and a non-numeric Id also ends with null.
            if (Id == "")
            {
                return model;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    DB.ConexaoSql con = new DB.ConexaoSql();
                    using (SqlConnection conn = con.Open())
                    {
                        // Id is checked as an integer but passed on as the original string, so the
                        // DAO receives e.g. "0012" unchanged rather than 12.
                        model = new ValidaCstCfopDAO(conn).LocalizarRegistro(Id);
                        con.Close();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return model;
        }
        /// <summary>
        /// Returns true after a successful insert or update. It returns false after a failed
        /// validation, a duplicate triple or a missing permission, each with its own message.
        /// </summary>
        public bool SalvarRegistro(ValidaCstCfop model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            // Duplicidade returns false when a match exists, the reverse of
            // UteisForms.ValidarDuplicidade in the other BLL classes; hence the negation here.
            if (!Duplicidade(model))
            {
                MessageBox.Show("CST : " + model.cod_cst + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            bool ret = false;
            try
            {


                DB.ConexaoSql con = new DB.ConexaoSql();
                using (SqlConnection conn = con.Open())
                {
                    ValidaCstCfop parm = model;
                    ValidaCstCfopDAO funcDAO = new ValidaCstCfopDAO(conn);
                    // Any _acao other than exactly "alterar" is handled as an insert.
                    if (_acao == "alterar")
                    {
                        //Validar permissão
                        bool PermissaoAlterar = UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R");
                        if (!PermissaoAlterar)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Returning here leaves the using block, so the connection is disposed
                            // although nothing was written.
                            return false; ;
                        }

                        funcDAO.AtualizarRegistro(parm);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Validação CFOP", "Alterou o registro : " + model.cfop.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.cfop.ToString() + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    else//Inserir
                    {
                        //Validar permissão
                        bool PermissaoInserir = UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R");
                        if (!PermissaoInserir)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false; ;
                        }

                        funcDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Validação CFOP", "Inseriu o registro : " + model.cfop.ToString(), NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.cfop.ToString() + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }

                    con.Close();
                }

            }
            catch (Exception erro)
            {
                // The error is reported through MsgErroException with the method name, then
                // rethrown to the caller.
                MsgErroException.GeraMsgException("Metodo : CstValidacaoCfopBll.SalvarRegistro\n Erro :" + erro.Message);
                throw erro;
            }
            return ret;
        }


        /// <summary>
        /// The model is not inspected. The result depends only on the form being non-null and on
        /// UteisForms.campoObrigatorio accepting its required fields.
        /// </summary>
        public bool ValidaSalvar(POJOS.ValidaCstCfop model, Form NomeForm)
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

        //Validar duplicidade cod_cst cfop e tipo
        private bool Duplicidade(ValidaCstCfop model)
        {

            // Matches on the full triple, so rows that share cod_cst and cfop but differ in tipo
            // are not duplicates. No id filter is applied, so during an update the record's own
            // row also counts as a match.
            string _sql = " SELECT validacaocstcfop_id FROM validacaocstcfop    WHERE cod_cst = @cod_cst AND cfop = @cfop    and tipo = @tipo ";


            try
            {
                // Opens a connection of its own, because the check runs before SalvarRegistro
                // opens the one used for writing.
                using (SqlConnection lconn = new DB.ConexaoSql().Open())
                {
                    using (SqlCommand sqlCmd = lconn.CreateCommand())
                    {
                        sqlCmd.CommandType = CommandType.Text;
                        sqlCmd.CommandText = _sql;

                        // All three values are sent as NVarChar parameters, so their text is never
                        // spliced into the SQL.
                        sqlCmd.Parameters.Add("@cod_cst", SqlDbType.NVarChar).Value = model.cod_cst;
                        sqlCmd.Parameters.Add("@cfop", SqlDbType.NVarChar).Value = model.cfop;
                        sqlCmd.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;


                        using (SqlDataReader dr = sqlCmd.ExecuteReader())
                        {
                            // Any returned row means a duplicate and yields false; an empty reader
                            // falls through to true.
                            if (dr.HasRows)
                            {
                                dr.Read();
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        //Retornar id duplicado
        public int RetornaId(ValidaCstCfop model)
        {
            // 0 is the result when no row matches the triple.
            int id = 0;
            string _sql = " SELECT validacaocstcfop_id FROM validacaocstcfop    WHERE cod_cst = @cod_cst AND cfop = @cfop    and tipo = @tipo ";
            try
            {
                using (SqlConnection lconn = new DB.ConexaoSql().Open())
                {
                    using (SqlCommand sqlCmd = lconn.CreateCommand())
                    {
                        sqlCmd.CommandType = CommandType.Text;
                        sqlCmd.CommandText = _sql;

                        sqlCmd.Parameters.Add("@cod_cst", SqlDbType.NVarChar).Value = model.cod_cst;
                        sqlCmd.Parameters.Add("@cfop", SqlDbType.NVarChar).Value = model.cfop;
                        sqlCmd.Parameters.Add("@tipo", SqlDbType.NVarChar).Value = model.tipo;


                        using (SqlDataReader dr = sqlCmd.ExecuteReader())
                        {
                            // Only the first matching row is read. GetInt32 requires
                            // validacaocstcfop_id to come back as an int, otherwise it throws.
                            if (dr.HasRows)
                            {
                                dr.Read();
                                id = dr.GetInt32(0);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return id;
        }

        //Localizar CFOP
        public Cfop LocalizarCfop(string Id)
        {
            POJOS.Cfop model = null;
            // Same guard as LocalizarRegistro: an empty or non-numeric Id gives null, and a valid
            // Id goes to CfopDAO as the original string.
            if (Id == "")
            {
                return model;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    DB.ConexaoSql con = new DB.ConexaoSql();
                    using (SqlConnection conn = con.Open())
                    {
                        model = new CfopDAO(conn).LocalizarRegistro(Id);
                        con.Close();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return model;
        }

    }
}
