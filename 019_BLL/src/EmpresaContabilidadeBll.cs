/*
 * Saves and looks up a company's accounting record for a form, without a transaction.
 * SalvarRegistro validates the form, then updates or inserts on one connection and writes an audit
 * row. LocalizarRegistro loads a record by numeric id.
 */
using System;
using System.Windows.Forms;
using DB;
using UTEIS;

namespace BLL
{
    public class EmpresaContabilidadeBll : IBLL<POJOS.EmpresaContabilidade>, IDisposable
    {
        /// <summary>
        /// "alterar" needs permission "A" and updates; any other _acao needs "I" and inserts. Each
        /// path writes a "Contador" audit row with code 1 or 0. A refusal returns false with a
        /// message, and errors are rethrown.
        /// </summary>
        public bool SalvarRegistro(POJOS.EmpresaContabilidade model, String _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }

            bool _retorno = false;

            try
            {



                ConexaoSql conexaoSQL = new ConexaoSql();
                using (System.Data.SqlClient.SqlConnection connSQL = conexaoSQL.Open())
                {

                    DAO.EmpresaContabilidadeDAO rmDAO = new DAO.EmpresaContabilidadeDAO(connSQL);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, POJOS.ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;

                        }

                        rmDAO.AtualizarRegistro(model);
                        DAO.AuditoriaDAO.InsereRegistro(POJOS.ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Contador", "Alterou o registro : " + model.empresa_contabilidade_id.ToString() + " com descrição : " + model.nome_contador, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        _retorno = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, POJOS.ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;

                        }
                        rmDAO.InserirRegistro(model);
                        // The audit text shows whatever empresa_contabilidade_id the model holds
                        // once InserirRegistro returns.
                        DAO.AuditoriaDAO.InsereRegistro(POJOS.ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Contador", "Inseriu o registro : " + model.empresa_contabilidade_id.ToString() + " com descrição : " + model.nome_contador, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        _retorno = true;

                    }
                    conexaoSQL.Close();

                }
            }
            catch (Exception err)
            {

                throw err;
            }


            return _retorno;
        }

        public bool ExcluirRegistro(POJOS.EmpresaContabilidade model, String NomeForm)
        {
            return false;
        }

        /// <summary>
        /// An empty or non-numeric Id returns null without a query; otherwise the record is loaded
        /// by int id.
        /// </summary>
        public POJOS.EmpresaContabilidade LocalizarRegistro(string Id)
        {
            POJOS.EmpresaContabilidade rm = null;

            if (Id == "")
            {
                return rm;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSQL = new ConexaoSql();
                    using (System.Data.SqlClient.SqlConnection connSQL = conexaoSQL.Open())
                    {
                        DAO.EmpresaContabilidadeDAO rmDAO = new DAO.EmpresaContabilidadeDAO(connSQL);
                        rm = rmDAO.LocalizarRegistro(int.Parse(Id));
                        conexaoSQL.Close();
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }

            return rm;
        }

        /// <summary>
        /// Returns false if there is no form or if campoObrigatorio rejects its required fields.
        /// </summary>
        public bool ValidaSalvar(POJOS.EmpresaContabilidade model, Form NomeForm)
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

        public void Dispose()
        {
        }
    }
}
