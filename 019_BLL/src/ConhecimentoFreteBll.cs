/*
 * Business layer for freight bills (ConhecimentoFrete) linked to entry notes (NfEntrada). Each
 * method opens a new ConexaoSql connection, builds a DAO on it, disposes the connection at the end
 * of the using block, and rethrows any exception. Saving first checks the required fields on the
 * form and rejects a second freight bill for the same entry note, and only then checks the "A" or
 * "I" permission. Deleting checks "D" first. The class can also load an NfEntrada by id through
 * NfEntradaDAO.
 */
using System;
using POJOS;
using System.Windows.Forms;
using DB;
using DAO;
using UTEIS;

namespace BLL
{
    /// <summary>
    /// Implements IBLL for ConhecimentoFrete; it has no fields, so Dispose has nothing to release.
    /// </summary>
    public class ConhecimentoFreteBll:IBLL<ConhecimentoFrete>
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Requires the "D" permission and, on refusal, shows a message and returns false.
        /// Otherwise it deletes through ConhecimentoFreteDAO, writes audit code "2" with the record
        /// id and NumeroNota, shows the message and returns the DAO result.
        /// </summary>
        public bool ExcluirRegistro(ConhecimentoFrete model, string NomeForm)
        {
            try
            {
                bool _retorno = false;
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                DB.ConexaoSql _conexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection _conn = _conexao.Open())
                {
                    DAO.ConhecimentoFreteDAO _dao = new DAO.ConhecimentoFreteDAO(_conn);
                    _retorno = _dao.ExcluirRegistro(model);

                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Conhecimento de Frete", "Excluir o registro : " + model.IdConhecimentoFrete.ToString() + " Nº Nota : " + model.NumeroNota.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.IdConhecimentoFrete.ToString() + " Nº Nota  : " + model.NumeroNota.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return _retorno;
            }
            catch (Exception _e)
            {
                throw _e;
            }
        }

        /// <summary>
        /// Returns null for "" and for non-numeric text; numeric text is parsed and passed to
        /// LocalizarRegistroConhecimentoFrete.
        /// </summary>
        public ConhecimentoFrete LocalizarRegistro(string Id)
        {
            ConhecimentoFrete _dados = null;
            if (Id == "")
            {
                return _dados;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql _conexao = new ConexaoSql();
                    using (System.Data.SqlClient.SqlConnection _conn = _conexao.Open())
                    {
                        ConhecimentoFreteDAO _dao = new ConhecimentoFreteDAO(_conn);
                        _dados = _dao.LocalizarRegistroConhecimentoFrete(int.Parse(Id));
                        _conexao.Close();
                    }
                }
                return _dados;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Loads an entry note rather than a freight bill, going through NfEntradaDAO. It handles
        /// empty and non-numeric ids the same way, returning null in both cases.
        /// </summary>
        public NfEntrada LocalizarRegistroEntrada(string Id)
        {
            NfEntrada _dados = null;
            if (Id == "")
            {
                return _dados;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql _conexao = new ConexaoSql();
                    using (System.Data.SqlClient.SqlConnection _conn = _conexao.Open())
                    {
                        NfEntradaDAO _dao = new NfEntradaDAO(_conn);
                        _dados = _dao.LocalizarRegistro(int.Parse(Id));
                        _conexao.Close();
                    }
                }
                return _dados;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// An _acao of "alterar" updates and anything else inserts. It returns false when field
        /// validation fails, when the entry note is reported as a duplicate, or when the permission
        /// is missing. It returns true after the DAO call, the audit row and the message.
        /// </summary>
        public bool SalvarRegistro(ConhecimentoFrete model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            // Checks nf_entrada_id in nf_entrada_conhecimento_frete, passing the current freight
            // id as well. A true result is treated as an existing freight bill for IdNfEntrada and
            // stops the save.
            if (UteisForms.ValidarDuplicidade("nf_entrada_conhecimento_frete_id", model.IdConhecimentoFrete.ToString(), "nf_entrada_id", "nf_entrada_conhecimento_frete", model.IdNfEntrada.ToString()))
            {
                MessageBox.Show("Conecimento de Frete para a note de entrada : " + model.IdNfEntrada.ToString() + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            bool _retorno = false;
            try
            {
                DB.ConexaoSql _conexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection _conn = _conexao.Open())
                {
                    DAO.ConhecimentoFreteDAO _dao = new DAO.ConhecimentoFreteDAO(_conn);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        _dao.AtualizarRegistro(model);
                        //grava no processo de auditoria
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Conhecimento de Frete", "Alterou o registro : " + model.IdConhecimentoFrete.ToString() + " Nº Nota : " + model.NumeroNota.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.IdConhecimentoFrete.ToString() + " Nº Nota : " + model.NumeroNota.ToString() + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        _retorno = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        _dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Conhecimento de Frete", "Inseriu o registro : " + model.IdConhecimentoFrete.ToString() + " Nº Nota : " + model.NumeroNota.ToString(), NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.IdConhecimentoFrete.ToString() + " Nº Nota : " + model.NumeroNota.ToString() + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _retorno = true;
                    }
                    _conexao.Close();
                }
            }
            catch (Exception _e)
            {
                // The exception text is shown through MsgErroException before the exception is
                // rethrown to the caller.
                MsgErroException.GeraMsgException("Metodo : BancoBll.SalvarRegistro\n Erro :" + _e.Message);
                throw _e;
            }

            return _retorno;
        }

        /// <summary>
        /// Returns false without a message when no form is given; otherwise it returns the result
        /// of UteisForms.campoObrigatorio for that form.
        /// </summary>
        public bool ValidaSalvar(ConhecimentoFrete model, System.Windows.Forms.Form NomeForm)
        {
            if (NomeForm == null)
            {
                return false;
            }
            else if (!(UteisForms.campoObrigatorio(NomeForm)))
            {
                return false;
            }
            return true;
        }



    }
}
