/*
 * Handles delete, lookup and save for a sale type record and keeps its allowed payment methods
 * (TipoVendaFormaPagamento links) in step with a DataGridView on the form. Save writes the sale
 * type first. Then, when the grid has rows, it deletes every existing link for that sale type and
 * inserts one per grid row, each step on its own connection. The class also runs caller-supplied
 * SQL into a DataTable and loads one sale type's links into an ArrayList.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using UTEIS;

namespace BLL
{
    public class TipoVendaBll
    {
        /// <summary>
        /// Holds no state, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// A denied "D" permission returns false before any connection opens. The audit row (code
        /// "2") and the success message follow the DAO call whatever it returned.
        /// </summary>
        public bool ExcluirRegistro(TipoVenda model, string NomeForm)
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
                    ret = new TipoVendaDAO(cn).ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(),
                                                "Tipo de Venda",
                                                "Excluir o registro : " + model.tipo_venda_id + " com descrição : " + model.nome_tipo_venda, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Registro : " + model.tipo_venda_id + " com descrição : " + model.nome_tipo_venda + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }


            return ret;
        }

        /// <summary>
        /// An empty or non-numeric Id returns null without a query; otherwise the parsed int goes
        /// to TipoVendaDAO.LocalizarRegistro.
        /// </summary>
        public TipoVenda LocalizarRegistro(string Id)
        {
            TipoVenda Object = null;

            if (Id == "")
                return Object;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql _ConexaoMySQL = new ConexaoSql();
                    using (System.Data.SqlClient.SqlConnection cn = _ConexaoMySQL.Open())
                    {
                        Object = new TipoVendaDAO(cn).LocalizarRegistro(int.Parse(Id));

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
        /// Unlike the other save methods, there is no duplicate-name check. After form validation
        /// it goes straight to the permission check, the update or insert, the audit row ("1" or
        /// "0") and the message. The payment grid is synced afterward inside the same try, so a
        /// failure there is logged and rethrown even though the sale type is already saved.
        /// </summary>
        public bool SalvarRegistro(TipoVenda model, string _acao, Form Form, string NomeForm, DataGridView _DataGridView)
        {

            if (!ValidaSalvar(model, Form)) return false;

            bool ret = false;

            try
            {
                ConexaoSql _ConexaoMySQL = new ConexaoSql();

                using (System.Data.SqlClient.SqlConnection cn = _ConexaoMySQL.Open())
                {
                    TipoVendaDAO _TipoVendaDAO = new TipoVendaDAO(cn);

                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        _TipoVendaDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(),
                                                    "Tipo de Venda",
                                                    "Alterou o registro : " + model.tipo_venda_id + " com descrição : " + model.nome_tipo_venda, NomeForm, "1", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.tipo_venda_id + " com descrição : " + model.nome_tipo_venda + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        _TipoVendaDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(),
                                                    "Tipo de Venda",
                                                    "Inseriu o registro : " + model.tipo_venda_id + " com descrição : " + model.nome_tipo_venda, NomeForm, "0", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.tipo_venda_id + " com descrição : " + model.nome_tipo_venda + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }

                    // An empty grid skips the sync entirely, leaving the existing links untouched
                    // rather than removing them.
                    if (_DataGridView.RowCount > 0)
                    {

                        // Clears all links for this sale type first, so the inserts below replace
                        // the list instead of adding to it. For a grid holding payment ids 3 and
                        // 7, the result is exactly the links (tipo_venda_id, 3) and
                        // (tipo_venda_id, 7).
                        ExcluirRegistroTipovendaFormaPagamento(model.tipo_venda_id);

                        for (int i = 0; i <= _DataGridView.Rows.Count - 1; i++)
                        {
                            TipoVendaFormaPagamento __TipoVendaFormaPagamento = new TipoVendaFormaPagamento();
                            __TipoVendaFormaPagamento.tipo_venda_id = model.tipo_venda_id;
                            // Column index 2 must hold the payment method id: a null cell makes
                            // ToString throw, and a non-numeric value makes Convert.ToInt32 throw.
                            __TipoVendaFormaPagamento.forma_pagamento_id = Convert.ToInt32(_DataGridView.Rows[i].Cells[2].Value.ToString());

                            // Each link is inserted on a new connection opened by the helper, not
                            // on cn.
                            InsereRegistroTipovendaFormaPagamento(__TipoVendaFormaPagamento);
                        }

                    }

                    _ConexaoMySQL.Close();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : TipoVendaBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return ret;

        }
        /// <summary>
        /// Ignores the model; returns false when the form is null or when
        /// UteisForms.campoObrigatorio rejects it.
        /// </summary>
        public bool ValidaSalvar(TipoVenda model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;
        }
        /// <summary>
        /// Deletes all links of one sale type on its own connection and returns the DAO result;
        /// exceptions go to the caller.
        /// </summary>
        public bool ExcluirRegistroTipovendaFormaPagamento(int IdTipoVenda)
        {
            bool ret = false;

            try
            {
                using (System.Data.SqlClient.SqlConnection cn = new ConexaoSql().Open())
                {
                    ret = new TipoVendaFormaPagamentoDAO(cn).ExcluirRegistro(IdTipoVenda);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }
        /// <summary>
        /// Inserts one link on its own connection; exceptions go to the caller.
        /// </summary>
        public bool InsereRegistroTipovendaFormaPagamento(TipoVendaFormaPagamento model)
        {
            bool ret = false;

            try
            {
                using (System.Data.SqlClient.SqlConnection cn = new ConexaoSql().Open())
                {
                    new TipoVendaFormaPagamentoDAO(cn).InserirRegistro(model);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }
        /// <summary>
        /// Passes the caller's full SQL text straight to UteisForms.getDataTable; no filter or
        /// table is added here.
        /// </summary>
        public DataTable CarregaDadosTipoVendaFormaPagamento(string Sql)
        {

            DataTable dt = null;

            try
            {
                dt = UteisForms.getDataTable(Sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns the links of one sale type as an ArrayList of TipoVendaFormaPagamento, empty
        /// when none match. On any exception it shows the message and returns null, so callers must
        /// handle null as well as an empty list.
        /// </summary>
        public ArrayList CarregaListaFormaPagamento(int IdVenda)
        {
            try
            {
                ConexaoSql _ConexaoMySQL = new ConexaoSql();

                using (System.Data.SqlClient.SqlConnection cn = _ConexaoMySQL.Open())
                {
                    TipoVendaFormaPagamentoDAO _VendaDAO = new TipoVendaFormaPagamentoDAO(cn);

                    ArrayList ar = new ArrayList();
                    // The filter names the column through alias T and appends the int directly:
                    // IdVenda 5 gives " WHERE T.tipo_venda_id = 5".
                    foreach (TipoVendaFormaPagamento _TipoVendaFormaPagamento in _VendaDAO.TodosRegistros(" WHERE T.tipo_venda_id = " + IdVenda))
                    {
                        ar.Add(_TipoVendaFormaPagamento);

                    }
                    _ConexaoMySQL.Close();
                    return ar;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }

        }
    }
}
