/*
 * Business layer for the Locador screens. Besides Locador itself, it saves, finds and deletes
 * venda-hora, movimento-hora, sala and agenda-sala records, all through LocadorDAO. Each method
 * that reaches the database opens its own SqlConnection with DB.ConexaoSql, builds a LocadorDAO on
 * it and disposes it when done, so no state is shared between calls. Saves choose update or insert
 * from the _acao string and then show a message box; unlike the Cest and Cfop classes, no
 * permission check or audit row is made here. Movimento-hora deletes and Locador_movimento_hora
 * saves are followed by AtualizarRegistroQuantidadeRestante on the same connection.
 */
using System;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using DAO;
using System.Data.SqlClient;
using System.Data;
using DB;

namespace BLL
{
    public class LocadorBll : IBLL<Locador>,IDisposable
    {
        /// <summary>
        /// Empty: each connection is disposed inside the method that opened it.
        /// </summary>
        public void Dispose()
        {
        }

        public bool ExcluirRegistro(Locador model, string NomeForm)
        {
            bool retorno = false;
            try
            {

                using (SqlConnection cn = new DB.ConexaoSql().Open())
                {
                    // True is returned whenever the DAO call finishes without throwing, whatever
                    // the DAO reports.
                    new DAO.LocadorDAO(cn).ExcluirRegistro(model);                   

                    retorno = true;
                    // The message box is shown inside the using block, so the connection stays
                    // open while the dialog waits for the user.
                    MessageBox.Show("Registro  excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }
        public bool ExcluirRegistroVendaHora(Locador_venda_hora model, string NomeForm)
        {
            bool retorno = false;
            try
            {

                using (SqlConnection cn = new DB.ConexaoSql().Open())
                {
                    // Deletes a venda-hora row with the same result rule as ExcluirRegistro.
                    new DAO.LocadorDAO(cn).ExcluirRegistroVendaHora(model);

                    retorno = true;
                    MessageBox.Show("Registro  excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }
        public bool ExcluirRegistroAgendaSala(AgendaSala model, string NomeForm)
        {
            bool retorno = false;
            try
            {

                using (SqlConnection cn = new DB.ConexaoSql().Open())
                {
                    // Deletes an agenda-sala row with the same result rule as ExcluirRegistro.
                    new DAO.LocadorDAO(cn).ExcluirRegistroAgendaSala(model);

                    retorno = true;
                    MessageBox.Show("Registro  excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }
        public bool ExcluirRegistroSala(Sala model, string NomeForm)
        {
            bool retorno = false;
            try
            {

                using (SqlConnection cn = new DB.ConexaoSql().Open())
                {
                    // Deletes a sala row with the same result rule as ExcluirRegistro.
                    new LocadorDAO(cn).ExcluirRegistroSala(model);

                    retorno = true;
                    MessageBox.Show("Registro  excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }
        public bool ExcluirRegistroMovimentoHora(Locador_movimento_hora model, string NomeForm)
        {
            bool retorno = false;
            try
            {

                using (SqlConnection cn = new DB.ConexaoSql().Open())
                {
                    // Both calls share one LocadorDAO and connection. The quantity update runs
                    // after the delete and receives the same model that was just deleted. If the
                    // delete throws, the update is never reached.
                    LocadorDAO objLocadorDAO = new LocadorDAO(cn);
                    objLocadorDAO.ExcluirRegistroMovimentoHora(model);
                    objLocadorDAO.AtualizarRegistroQuantidadeRestante(model);
                    retorno = true;
                    MessageBox.Show("Registro  excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }
        public Locador LocalizarRegistro(string Id)
        {
            Locador model = null;

            // An empty Id returns null. An Id that fails the integer check also returns null,
            // while "7" is loaded as 7.
            if (Id == "")
                return model;

            try
            {

                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    // Unlike CestBll, no explicit Close is called here; disposal at the end of the
                    // using block releases the connection.
                    using (SqlConnection cn = new DB.ConexaoSql().Open())
                    {
                        model = new DAO.LocadorDAO(cn).LocalizarRegistro(int.Parse(Id));
                    }//Final using Conexao
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }


            return model;
        }
        public Locador_venda_hora LocalizarRegistroVendaHora(string Id)
        {
            Locador_venda_hora model = null;

            // Same empty and integer rules as LocalizarRegistro, reading a venda-hora row.
            if (Id == "")
                return model;

            try
            {

                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    using (SqlConnection cn = new DB.ConexaoSql().Open())
                    {
                        model = new DAO.LocadorDAO(cn).LocalizarRegistroVendaHora(int.Parse(Id));
                    }//Final using Conexao
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }


            return model;
        }
        public Sala LocalizarRegistroSala(string Id)
        {
            Sala model = null;

            // Same empty and integer rules as LocalizarRegistro, reading a sala row.
            if (Id == "")
                return model;

            try
            {

                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    using (SqlConnection cn = new DB.ConexaoSql().Open())
                    {
                        model = new DAO.LocadorDAO(cn).LocalizarRegistroSala(int.Parse(Id));
                    }//Final using Conexao
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }


            return model;
        }
        public AgendaSala LocalizarRegistroAgendaSala(string Id)
        {
            AgendaSala model = null;

            // Same empty and integer rules as LocalizarRegistro, reading an agenda-sala row.
            if (Id == "")
                return model;

            try
            {

                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    using (SqlConnection cn = new DB.ConexaoSql().Open())
                    {
                        model = new LocadorDAO(cn).LocalizarRegistroAgendaSala(int.Parse(Id));
                    }//Final using Conexao
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }


            return model;
        }
        /// <summary>
        /// Flow: ValidaSalvar, connection, LocadorDAO write, message box, explicit Close, then
        /// true. A false from validation means no connection was opened.
        /// </summary>
        public bool SalvarRegistro(Locador model, string _acao, Form Form, string NomeForm)
        {
            // Only this save calls ValidaSalvar; the Sala, AgendaSala, VendaHora and MovimentoHora
            // saves pass the model to the DAO without it.
            if (!ValidaSalvar(model, Form))
                return false;
            bool retorno = false;
            try
            {
                DB.ConexaoSql objCon = new DB.ConexaoSql();
                using (SqlConnection cn = objCon.Open())
                {
                    DAO.LocadorDAO objDao = new DAO.LocadorDAO(cn);

                    // An exact match on "alterar" updates and any other value inserts. Both
                    // branches set true after the DAO call returns.
                    if (_acao == "alterar")
                    {
                        objDao.AtualizarRegistro(model);

                        MessageBox.Show("Registro  alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    else
                    {
                        objDao.InserirRegistro(model);

                        MessageBox.Show("Registro inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }


                    // Close is called on the ConexaoSql wrapper inside the using block; the using
                    // still disposes the SqlConnection on every exit, exceptions included.
                    objCon.Close();

                }
            }
            catch (Exception ex)
            {
                // The error text and method name go to MsgErroException before the exception is
                // rethrown to the caller.
                MsgErroException.GeraMsgException("Metodo : GuiaBll.SalvarRegistro" + "\n Erro :" + ex.Message);
                throw ex;
            }

            return retorno;
        }
        /// <summary>
        /// Saves a Sala with the same update-or-insert rule on "alterar" and the same error
        /// reporting.
        /// </summary>
        public bool SalvarRegistroSala(Sala model, string _acao, Form Form, string NomeForm)
        {
            bool retorno = false;
            try
            {
                DB.ConexaoSql objCon = new DB.ConexaoSql();
                using (SqlConnection cn = objCon.Open())
                {
                    LocadorDAO objDao = new LocadorDAO(cn);

                    if (_acao == "alterar")
                    {
                        objDao.AtualizarRegistroSala(model);

                        MessageBox.Show("Registro  alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    else
                    {
                        objDao.InserirRegistroSala(model);

                        MessageBox.Show("Registro inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }


                    objCon.Close();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : GuiaBll.SalvarRegistro" + "\n Erro :" + ex.Message);
                throw ex;
            }

            return retorno;
        }
        /// <summary>
        /// Saves an AgendaSala with the same update-or-insert rule on "alterar".
        /// </summary>
        public bool SalvarRegistroAgendaSala(AgendaSala model, string _acao, Form Form, string NomeForm)
        {
            bool retorno = false;
            try
            {
                DB.ConexaoSql objCon = new DB.ConexaoSql();
                using (SqlConnection cn = objCon.Open())
                {
                    LocadorDAO objDao = new LocadorDAO(cn);

                    if (_acao == "alterar")
                    {
                        objDao.AtualizarRegistroAgendaSala(model);

                        MessageBox.Show("Registro  alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    else
                    {
                        objDao.InserirRegistroAgendaSala(model);

                        MessageBox.Show("Registro inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true
                            ;
                    }


                    objCon.Close();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : GuiaBll.SalvarRegistro" + "\n Erro :" + ex.Message);
                throw ex;
            }

            return retorno;
        }
        /// <summary>
        /// Saves a venda-hora row; its body matches the Locador_venda_hora overload of
        /// SalvarRegistroMovimentoHora below.
        /// </summary>
        public bool SalvarRegistroVendaHora(Locador_venda_hora model, string _acao, Form Form, string NomeForm)
        {
            bool retorno = false;
            try
            {
                DB.ConexaoSql objCon = new DB.ConexaoSql();
                using (SqlConnection cn = objCon.Open())
                {
                    LocadorDAO objDao = new LocadorDAO(cn);

                    if (_acao == "alterar")
                    {
                        objDao.AtualizarRegistroVendaHora(model);

                        MessageBox.Show("Registro  alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    else
                    {
                        objDao.InserirRegistroVendaHora(model);

                        MessageBox.Show("Registro inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }


                    objCon.Close();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : GuiaBll.SalvarRegistro" + "\n Erro :" + ex.Message);
                throw ex;
            }

            return retorno;
        }
        /// <summary>
        /// On both update and insert, the quantity update follows the movimento-hora write on the
        /// same connection and with the same model. An exception in either call goes to
        /// MsgErroException and is rethrown, and no success message is shown.
        /// </summary>
        public bool SalvarRegistroMovimentoHora(Locador_movimento_hora model, string _acao, Form Form, string NomeForm)
        {
            bool retorno = false;
            try
            {
                DB.ConexaoSql objCon = new DB.ConexaoSql();
                using (SqlConnection cn = objCon.Open())
                {
                    LocadorDAO objDao = new LocadorDAO(cn);

                    if (_acao == "alterar")
                    {
                        objDao.AtualizarRegistroMovimentoHora(model);
                        objDao.AtualizarRegistroQuantidadeRestante(model);

                        MessageBox.Show("Registro  alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    else
                    {
                        objDao.InserirRegistroMovimentoHora(model);
                        objDao.AtualizarRegistroQuantidadeRestante(model);

                        MessageBox.Show("Registro inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }


                    objCon.Close();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : GuiaBll.SalvarRegistro" + "\n Erro :" + ex.Message);
                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// No try/catch here: any exception from opening the connection or from getDataTable
        /// reaches the caller unchanged. IdPromocao is passed straight to the DAO, and the table is
        /// returned after the using block disposes the connection.
        /// </summary>
        public DataTable carregaDadosGrid(int IdPromocao)
        {
            DataTable dataTable = null;

            using (SqlConnection cn = new DB.ConexaoSql().Open())
            {
                dataTable = new DAO.LocadorDAO(cn).getDataTable(IdPromocao);
            }

            return dataTable;
        }
        /// <summary>
        /// This overload is chosen when the model's compile-time type is Locador_venda_hora.
        /// Despite its name, it calls the venda-hora DAO methods and runs no quantity update,
        /// exactly like SalvarRegistroVendaHora.
        /// </summary>
        public bool SalvarRegistroMovimentoHora(Locador_venda_hora model, string _acao, Form Form, string NomeForm)
        {
            bool retorno = false;
            try
            {
                DB.ConexaoSql objCon = new DB.ConexaoSql();
                using (SqlConnection cn = objCon.Open())
                {
                    LocadorDAO objDao = new LocadorDAO(cn);

                    if (_acao == "alterar")
                    {
                        objDao.AtualizarRegistroVendaHora(model);

                        MessageBox.Show("Registro  alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    else
                    {
                        objDao.InserirRegistroVendaHora(model);

                        MessageBox.Show("Registro inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }


                    objCon.Close();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : GuiaBll.SalvarRegistro" + "\n Erro :" + ex.Message);
                throw ex;
            }

            return retorno;
        }
        /// <summary>
        /// Gives false for a null form or when UteisForms.campoObrigatorio reports unfilled
        /// required fields, and true otherwise.
        /// </summary>
        public bool ValidaSalvar(Locador model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (UteisForms.campoObrigatorio(NomeForm) == false)
                return false;


            return true;
        }
    }
}
