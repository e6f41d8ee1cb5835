/*
 * Business rules for M105 validation records, which carry a CFOP, a PIS/COFINS credit type and a
 * calculation-base nature, sitting between Windows Forms screens and the DAO layer. Each write
 * checks a permission through UteisForms.Permissoes, opens its own SqlConnection from ConexaoSql,
 * calls ValidaRegistroM105DAO, then writes an AuditoriaDAO entry and shows a MessageBox. Saving
 * first runs ValidaSalvar and a CFOP duplicate check. Lookups turn away empty or non-integer ids
 * before touching the database, and two helpers turn a credit-type or nature id into its display
 * text. Refusals are shown to the user and returned as false; exceptions go back up to the caller.
 */
using System;
using POJOS;
using DAO;
using System.Windows.Forms;
using DB;
using MERCAFACIL;
using UTEIS;
using System.Data.SqlClient;
using System.Data.Sql;
namespace BLL
{
    public class ValidaRegistroM105Bll : IBLL<ValidaRegistroM105>
    {
        /// <summary>
        /// Nothing to release: every method opens and disposes its own connection inside a using
        /// block.
        /// </summary>
        public  void Dispose()
        {
        }
        /// <summary>
        /// Deletes the record only if the logged-in user holds the "D" right on the named form. The
        /// return value is whatever the DAO reports.
        /// </summary>
        public bool ExcluirRegistro(ValidaRegistroM105 model, string NomeForm)
        {
            // IMPLEMENTA EXCLUSÃO DE REGISTRO
            Boolean resultado = false;

            try
            {
                // This check runs before any connection is opened, so a refused user never reaches
                // the database.
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    //deleta registro na tabela que é nossa chave primaria
                    resultado = new ValidaRegistroM105DAO(cn).ExcluirRegistro(model);
                    // Audit action code "2" marks a delete, while SalvarRegistro uses "1" for an
                    // update and "0" for an insert. This entry and the success message are written
                    // whatever value the DAO returned.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Validação M105", "Excluir o registro : " + model.valida_registro_M105_id.ToString() + " com CFOP : " + model.cfop, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.valida_registro_M105_id.ToString() + " com CFOP : " + model.cfop + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);


                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return resultado;
        }

        /// <summary>
        /// Returns null for an empty id or one that UteisForms.ValidaConvertStringTOInt rejects,
        /// with no query in either case. For example, "12" is parsed and looked up as 12, while
        /// "abc" yields null.
        /// </summary>
        public ValidaRegistroM105 LocalizarRegistro(string Id)
        {
            ValidaRegistroM105 result = null;

            if (Id == "")
            {
                return result;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql con = new ConexaoSql();
                    using (SqlConnection cn = con.Open())
                    {
                        result = new ValidaRegistroM105DAO(cn).LocalizarRegistro(int.Parse(Id));
                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;

        }

        /// <summary>
        /// Gives the display name of a calculation-base nature, or "" when the id is empty, not an
        /// integer or not found. Unlike the other lookups, the id goes to the DAO as the original
        /// string and is not parsed.
        /// </summary>
        public string LocalizarRegistro_natureza_base_calculo_pis_cofins(string Id)
        {
            string Result = "";

            if (Id == "")
            {
                return "";
            }

            try
            {
                if(UteisForms.ValidaConvertStringTOInt(Id))
                {
                    using (SqlConnection cn = new ConexaoSql().Open())
                    {
                        NaturezaBaseCalculoPisCofins natureza = new NaturezaBaseCalculoPisCofinsDAO(cn).LocalizarRegistro(Id);
                        if(natureza != null)
                        {
                            // Returning here leaves the using block, so the connection is still
                            // disposed.
                            return natureza.nome_natureza_base_calculo_pis_cofins;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Result;
        }

        /// <summary>
        /// Gives the description of a PIS/COFINS credit type, or "" when the id is empty, not an
        /// integer or not found. The id is parsed with Int32.Parse, which is reached only after the
        /// integer check passes.
        /// </summary>
        public string LocalizarRegistro_tipo_credito_pis_cofins(string Id)
        {
            string Result = "";

            if (Id == "")
            {
                return "";
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    using (SqlConnection cn = new ConexaoSql().Open())
                    {
                        TipoCreditoPisCofins tipo = new TipoCreditoPisCofinsDAO(cn).LocalizarRegistro(Int32.Parse(Id));
                        if (tipo != null)
                        {
                            return tipo.desc_cred;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Result;
        }

        /// <summary>
        /// Order matters: form validation, then the CFOP duplicate check, then the permission for
        /// the chosen action, and only then the DAO write. Any refusal returns false before
        /// anything is written. True is returned only after the DAO call, audit entry and message
        /// finish without throwing.
        /// </summary>
        public bool SalvarRegistro(ValidaRegistroM105 model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }

            bool Resultado = false;
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection cn = con.Open())
                {
                    ValidaRegistroM105DAO dao = new ValidaRegistroM105DAO(cn);

                    // Only the CFOP column is checked. The key column and the current id are
                    // passed along with it. The message also shows the credit type and nature, but
                    // they take no part in the check.
                    if (UteisForms.ValidarDuplicidade("valida_registro_M105_id", model.valida_registro_M105_id.ToString(), "cfop", "valida_registro_M105", model.cfop) == true)
                    {
                        MessageBox.Show("Validação M105 para o CFOP : " + model.cfop + " Tipo de Crédito : " + model.tipo_credito_pis_cofins + " Natureza : " + model.natureza_base_calculo_pis_cofins
                            + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // Only the exact text "alterar" updates. Any other value of _acao, including
                    // null or a different case, inserts.
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        dao.AtualizarRegistro(model);
                        // The acting user for the audit entry comes from
                        // ConfigRetaguarda.IdUsuario, while the permission check uses
                        // ConfigRetaguarda.IdLogin.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario , UteisForms.DataServidor(), "Validação M105", "Alterou o registro : " + model.valida_registro_M105_id.ToString() + " com CFOP : " + model.cfop, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.valida_registro_M105_id.ToString() + " com CFOP : " + model.cfop + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Resultado = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Validação M105", "Inseriu o registro : " + model.valida_registro_M105_id.ToString() + " com CFOP : " + model.cfop, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.valida_registro_M105_id.ToString() + " com CFOP : " + model.cfop + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Resultado = true;
                    }
                    con.Close();
                }
            }catch(Exception ex)
            {
                // The error is shown through MsgErroException and then thrown again, so the caller
                // still has to handle it.
                MsgErroException.GeraMsgException("Metodo : ValidaRegistroM105Bll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return Resultado;
        }

        /// <summary>
        /// The parameter named NomeForm is the Form itself. A null form fails. Otherwise the result
        /// depends only on UteisForms.campoObrigatorio for that form.
        /// </summary>
        public bool ValidaSalvar(ValidaRegistroM105 model, Form NomeForm)
        {
            if (NomeForm == null)
            {
                return false;
            }

            if (UteisForms.campoObrigatorio(NomeForm) == false)
            {
                return false;
            }

            return true;
        }
    }
}
