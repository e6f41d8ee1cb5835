/*
 * Business-layer operations for transfer item records, called from Windows Forms screens. Each
 * public method opens its own SqlConnection through ConexaoSql, hands it to a new
 * TransferenciaItensDAO and disposes it when the using block ends, so calls share no connection.
 * Delete and save first check the logged-in user's permission through UteisForms.Permissoes. They
 * then write an audit row through AuditoriaDAO and confirm with a MessageBox. Save runs
 * ValidaSalvar against the form before anything else, and RetornaQuantidadeLancada returns the DAO
 * total for one product at one stock location.
 */
using DAO;
using DB;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace BLL
{
    public class TransferenciaItensBLL : IBLL<POJOS.TransferenciaItens>
    {
        /// <summary>
        /// Nothing to release here: every connection lives only inside the using block of the
        /// method that opened it.
        /// </summary>
        public void Dispose()
        {
        }

        public bool ExcluirRegistro(POJOS.TransferenciaItens model, string NomeForm)
        {
            bool _retorno = false;

            // Permission is checked before any connection is opened, so a refused delete never
            // reaches the database and returns false instead of throwing.
            try
            {
                // validar permissão acesso   
                if (UteisForms.Permissoes("D", NomeForm, POJOS.ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                using (SqlConnection connection = new ConexaoSql().Open())
                {
                    // The DAO result becomes the return value. The audit entry and success message
                    // below are written after the call without looking at that result.
                    _retorno = new TransferenciaItensDAO(connection).ExcluirRegistro(model);

                    // Audit type "2" goes with deletes, while SalvarRegistro uses "1" for updates
                    // and "0" for inserts. The record is named by transferencia_id plus
                    // produto_id, so transfer 7 with product 15 gives "Excluir o registro : 7 com
                    // produto_id : 15".
                    AuditoriaDAO.InsereRegistro(POJOS.ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "TransferenciaItens", "Excluir o registro : " + model.transferencia_id.ToString() + " com produto_id : " + model.produto_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);                    

                    MessageBox.Show("Registro : " + model.transferencia_id.ToString() + " com produto_id : " + model.produto_id.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _retorno;
        }

        public POJOS.TransferenciaItens LocalizarRegistro(string Id)
        {
            POJOS.TransferenciaItens _model = null;

            // An empty Id returns null at once. A non-numeric Id such as "abc" also ends with
            // null, because the conversion check below fails and no connection is opened.
            if (Id == "")
            {
                return _model;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSql = new ConexaoSql();
                    using (SqlConnection connection = conexaoSql.Open())
                    {
                        _model = new TransferenciaItensDAO(connection).LocalizarRegistro(int.Parse(Id));
                        // conexaoSql.Close() runs before the using block disposes the
                        // SqlConnection. If the DAO throws, only the dispose happens.
                        conexaoSql.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _model;
        }

        public decimal RetornaQuantidadeLancada(string idProduto, int localEstoque)
        {
            // An empty product id yields 0 without a query. Any other text goes straight to
            // int.Parse, so "12a" raises a FormatException that reaches the caller, while "42"
            // asks the DAO for product 42 at localEstoque.
            if (idProduto == "")
            {
                return 0;
            }

            decimal retorno = 0;

            try
            {
                using (SqlConnection connection = new ConexaoSql().Open())
                {
                    retorno =  new TransferenciaItensDAO(connection).RetornaQuantidadelancada(int.Parse(idProduto), localEstoque);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }


        public bool SalvarRegistro(POJOS.TransferenciaItens model, string _acao, Form Form, string NomeForm)
        {
            // Form validation runs before any connection or permission check, so a form with
            // missing required fields returns false here with no message from this method.
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }

            bool _retorno = false;

            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();

                using (SqlConnection connection = conexaoSql.Open())
                {
                    TransferenciaItensDAO ondemDAO = new TransferenciaItensDAO(connection);

                    // Only the exact, case-sensitive text "alterar" updates. Every other _acao
                    // value, including "Alterar" or an empty string, takes the insert branch.
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("C", NomeForm, POJOS.ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Returning inside the using block still disposes the connection,
                            // although conexaoSql.Close() at the end of the block is skipped.
                            return false;
                        }

                        ondemDAO.AtualizarRegistro(model);

                        AuditoriaDAO.InsereRegistro(POJOS.ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Transferencia", "Alterou o registro : " + model.transferencia_id.ToString() + " com produto : " + model.produto_id.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa);                        

                        MessageBox.Show("Registro : " + model.transferencia_id.ToString() + " com produto : " + model.produto_id.ToString() + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _retorno = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("C", NomeForm, POJOS.ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        ondemDAO.InserirRegistro(model);

                        AuditoriaDAO.InsereRegistro(POJOS.ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Transferencia", "Inseriu o registro : " + model.transferencia_id.ToString() + " com descrição : " + model.produto_id.ToString(), NomeForm, "0", UteisEmpresa.IdEmpresa);                        

                        MessageBox.Show("Registro : " + model.transferencia_id.ToString() + " com descrição : " + model.produto_id.ToString() + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _retorno = true;
                    }

                    conexaoSql.Close();
                }
            }
            catch (Exception ex)
            {
                // The error text is logged through MsgErroException and then rethrown, so callers
                // see an exception rather than a false return.
                MsgErroException.GeraMsgException("Metodo : CargoBll.SalvarRegistro" + "\n" + " Erro :" + ex.Message);
                throw ex;
            }

            return _retorno;
        }

        public bool ValidaSalvar(POJOS.TransferenciaItens model, Form NomeForm)
        {
            // A null form fails validation. Otherwise UteisForms.campoObrigatorio decides, and the
            // outcome comes from the form passed in.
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
    }
}
