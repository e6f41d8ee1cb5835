/*
 * Business layer for payment methods and their card-brand links, sitting between the WinForms
 * screens and the DAO classes. Each public operation checks screen permissions through
 * UteisForms.Permissoes, opens its own SqlConnection via ConexaoSql, calls a DAO, writes an
 * AuditoriaDAO entry and shows the outcome in a MessageBox. SalvarRegistro is the one path that
 * uses a transaction: it stores the connection, the transaction and the DAOs in fields.
 * InsereFormaCartao reads those fields, so it can only run from inside SalvarRegistro's using
 * block. Lookups and count queries hand back DAO results directly and rethrow any exception.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace BLL
{
    public class FormaPagamentoBll : IBLL<POJOS.FormaPagamento>, IDisposable
    {
        /// <summary>
        /// Replaced by a fresh ConexaoSql at each SalvarRegistro call; the other methods build
        /// their own local ConexaoSql instead of using this one.
        /// </summary>
        ConexaoSql conexaoSQL = new ConexaoSql();
        private SqlConnection conn;
        /// <summary>
        /// conn, tran and the two DAO fields are assigned only in SalvarRegistro and read by
        /// InsereFormaCartao, which enlists its card-brand inserts in that same transaction;
        /// outside a SalvarRegistro call they hold whatever the last call left.
        /// </summary>
        private SqlTransaction tran;
        private FormaPagamentoDAO rmFormaPagamentoDAO;
        private FormaPagamentoCartaoDAO rmFormaPagamentoCartaoDAO;

        /// <summary>
        /// Nothing is released here; each method closes the connection it opened in its own using
        /// block.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Deletes a payment method after a delete ("D") permission check, then audits it with
        /// action code "2" and shows a confirmation. Returns the DAO's boolean, or false when
        /// permission is denied.
        /// </summary>
        public bool ExcluirRegistro(FormaPagamento model, string NomeForm)
        {
            bool blDado = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (SqlConnection c = new ConexaoSql().Open())
                {
                    FormaPagamentoDAO FormaPagamentoDAO = new FormaPagamentoDAO(c);

                    // The audit entry and success message below run after this call whatever
                    // boolean it returns; only an exception stops them.
                    blDado = FormaPagamentoDAO.ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Forma de Pagamento", "Excluir o registro : " + model.forma_pagamento_id + " com descrição : " + model.nome_forma_pagamento, NomeForm, "2",UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.forma_pagamento_id + " com descrição : " + model.nome_forma_pagamento + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blDado;
        }

        /// <summary>
        /// Looks up a payment method by its id given as text. Returns null for an empty string, or
        /// when UteisForms.ValidaConvertStringTOInt rejects Id, without touching the database;
        /// otherwise returns what the DAO finds.
        /// </summary>
        public FormaPagamento LocalizarRegistro(string Id)
        {
            FormaPagamento FormaPagamento_ = null;
            if (Id == "")
            {
                return FormaPagamento_;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql db = new ConexaoSql();
                    using (SqlConnection c = db.Open())
                    {
                        FormaPagamentoDAO FormaPagamentoDAO = new FormaPagamentoDAO(c);

                        FormaPagamento_ = FormaPagamentoDAO.LocalizarRegistro(int.Parse(Id));
                        // db.Close is called on the wrapper before the using block disposes c.
                        db.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return FormaPagamento_;
        }

        /// <summary>
        /// Returns true when the shortcut key Tecla is free for IdFormaPagamento, and false as soon
        /// as any payment method with that tecla_fechamento has a different id. For example, with
        /// ids 3 and 7 both on key "F5" and IdFormaPagamento "3", id 3 is skipped and id 7 makes
        /// the result false; with no match at all the result stays true.
        /// </summary>
        public bool VerificarTecla(string IdFormaPagamento, string Tecla)
        {
            bool blVal = true;
            try
            {
                using (SqlConnection c = new ConexaoSql().Open())
                {
                    FormaPagamentoDAO FormaPagamentoDAO = new FormaPagamentoDAO(c);
                    // Tecla is placed inside the SQL literal, so single quotes are doubled to keep
                    // the string closed, and a null Tecla becomes an empty string. The ids below
                    // are compared as strings, so IdFormaPagamento must be the plain decimal form
                    // of the int, e.g. "12" and not "012".
                    string filtro = " WHERE tecla_fechamento='" + (Tecla ?? "").Replace("'", "''") + "'";
                    List<FormaPagamento> Forma = FormaPagamentoDAO.TodosRegistros(filtro).ToList();
                    foreach (FormaPagamento fp in Forma)
                    {
                        if (fp.forma_pagamento_id.ToString() != IdFormaPagamento)
                        {
                            blVal = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return blVal;
        }

        /// <summary>
        /// Validates the form, checks for a duplicate name, then inserts or updates inside one
        /// transaction: "alterar" updates and any other _acao value inserts. Permission is checked
        /// per branch ("A" or "I") after the transaction is opened; a denied permission returns
        /// false before Commit, so nothing is committed. Audit action codes are "1" for update and
        /// "0" for insert.
        /// </summary>
        public bool SalvarRegistro(FormaPagamento model, string _acao, Form Form, string NomeForm)
        {
            bool blDado = false;
            // Captured before any DAO call; the update path reports this value, while the insert
            // path reads model.forma_pagamento_id again after InserirRegistro.
            int _id = model.forma_pagamento_id;
            if (ValidaSalvar(model, Form) == false)
            {
                return false;
            }
            // Runs before any connection is opened here, passing the id column and value, the name
            // column, the table forma_pagamento and the new name; a true result stops the save
            // with an error message.
            if (UteisForms.ValidarDuplicidade("forma_pagamento_id", _id.ToString(), "nome_forma_pagamento", "forma_pagamento", model.nome_forma_pagamento))
            {
                MessageBox.Show("Forma de Pagamento : " + model.nome_forma_pagamento + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    // Both DAOs below receive the same connection, and tran is passed to each
                    // write so they commit or roll back together.
                    tran = conn.BeginTransaction();
                    rmFormaPagamentoDAO = new FormaPagamentoDAO(conn);
                    rmFormaPagamentoCartaoDAO = new FormaPagamentoCartaoDAO(conn);                    
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        rmFormaPagamentoDAO.AtualizarRegistro(model, tran);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Forma de Pagamento", "Alterou o registro : " + _id + " com descrição : " + model.nome_forma_pagamento, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + _id + " com descrição : " + model.nome_forma_pagamento + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        blDado = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        rmFormaPagamentoDAO.InserirRegistro(model,tran);
                        // When the payment method is flagged as a card ("S"), one link row per
                        // card brand is created under the same transaction, using the id as it
                        // stands after InserirRegistro.
                        if (model.cartao == "S")
                        {
                            InsereFormaCartao(model.forma_pagamento_id);
                        }
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Forma de Pagamento", "Inseriu o registro : " + model.forma_pagamento_id + " com descrição : " + model.nome_forma_pagamento, NomeForm, "0",UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.forma_pagamento_id + " com descrição : " + model.nome_forma_pagamento + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        blDado = true;
                    }
                    // Reached only when neither branch returned early or threw; if an exception
                    // escapes, Commit is skipped and disposing conn rolls the open transaction
                    // back.
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blDado;
        }
        /// <summary>
        /// Creates a FormaPagamentoCartao for every BandeiraCartao the DAO returns and links each
        /// to IdFormaPagamento; when the DAO returns no brands, nothing is inserted. The brands are
        /// read on a separate connection, but the inserts go through the rmFormaPagamentoCartaoDAO
        /// and tran fields. It must therefore be called only from SalvarRegistro, after those
        /// fields are set and before Commit.
        /// </summary>
        private void InsereFormaCartao(int IdFormaPagamento)
        {
            try
            {
                using (SqlConnection c = new ConexaoSql().Open())
                {
                    BandeiraCartaoDAO rmBandeiraCartaoDAO = new BandeiraCartaoDAO(c);
                    List<BandeiraCartao> Lista = rmBandeiraCartaoDAO.TodosRegistros("").ToList();
                    foreach (BandeiraCartao regLista in Lista)
                    {
                        FormaPagamentoCartao Registro = new FormaPagamentoCartao();
                        Registro.IdFormaPagamento = IdFormaPagamento;
                        Registro.IdBandeira = regLista.bandeira_cartao_id;
                        rmFormaPagamentoCartaoDAO.InserirRegistro(Registro,tran);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Saves a single payment-method/card-brand link after ValidaSalvarBandeira passes:
        /// "alterar" updates and any other _acao inserts. Each branch has its own permission check
        /// and is audited under "Forma de Pagamento Cartão" with code "1" or "0". No transaction is
        /// opened here.
        /// </summary>
        public bool SalvarRegistroBandeira(FormaPagamentoCartao model, string _acao, Form Form, string NomeForm)
        {
            bool blDado = false;
            if (ValidaSalvarBandeira(model, Form) == false)
            {
                return false;
            }
            try
            {
                ConexaoSql db = new ConexaoSql();

                using (SqlConnection c = db.Open())
                {
                    // This local DAO shadows the class field of the same name, so the calls below
                    // go through connection c and not through the SalvarRegistro connection.
                    FormaPagamentoCartaoDAO rmFormaPagamentoCartaoDAO = new FormaPagamentoCartaoDAO(c);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        rmFormaPagamentoCartaoDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Forma de Pagamento Cartão", "Alterou o registro : " + model.IdFormaPagamentoCartao + " com bandeira : " + model.IdBandeira, NomeForm, "1",UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.IdFormaPagamentoCartao + " com bandeira : " + model.IdBandeira + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        blDado = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        rmFormaPagamentoCartaoDAO.InserirRegistro(model, tran);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Forma de Pagamento Cartão", "Inseriu o registro : " + model.IdFormaPagamentoCartao + " com bandeira : " + model.IdBandeira, NomeForm, "0",UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.IdFormaPagamentoCartao + " com bandeira : " + model.IdBandeira + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        blDado = true;
                    }
                    db.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blDado;
        }

        /// <summary>
        /// Gates SalvarRegistro: returns false with no message when NomeForm is null, otherwise the
        /// result of UteisForms.campoObrigatorio on the form.
        /// </summary>
        public bool ValidaSalvar(FormaPagamento model, Form NomeForm)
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

        /// <summary>
        /// A value of -1 in IdFormaPagamento or IdBandeira means nothing is selected. The payment
        /// method is checked first, and each case shows its own error and returns false.
        /// </summary>
        public bool ValidaSalvarBandeira(FormaPagamentoCartao model, Form NomeForm)
        {
            if (model.IdFormaPagamento == -1)
            {
                MessageBox.Show("Necessário existir uma Forma de Pagamento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (model.IdBandeira == -1)
            {
                MessageBox.Show("Necessário existir uma Bandeira", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes one card-brand link after a "D" permission check, audits it with action code "2"
        /// under the "Forma de Pagamento" module label, and returns the DAO's boolean.
        /// </summary>
        public bool ExcluirRegistroBandeira(FormaPagamentoCartao model, string NomeForm)
        {
            bool blDado = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (SqlConnection c = new ConexaoSql().Open())
                {
                    FormaPagamentoCartaoDAO FormaPagamentoCartaoDAO = new FormaPagamentoCartaoDAO(c);
                    
                    blDado = FormaPagamentoCartaoDAO.ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Forma de Pagamento", "Excluir o registro : " + model.IdFormaPagamentoCartao + " com bandeira : " + model.IdBandeira, NomeForm, "2",UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.IdFormaPagamentoCartao + " com bandeira : " + model.IdBandeira + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blDado;
        }

        /// <summary>
        /// Returns the DataTable the DAO builds for the card-brand links of IdFormaPagamento, read
        /// on a connection that is closed when the using block ends.
        /// </summary>
        public DataTable carregaFormaPagamentoBandeira(int IdFormaPagamento)
        {
            DataTable dadosGrid = null;
            try
            {
                using (SqlConnection c = new ConexaoSql().Open())
                {
                    FormaPagamentoCartaoDAO FormaPagamentoCartaoDAO = new FormaPagamentoCartaoDAO(c);
                    dadosGrid = FormaPagamentoCartaoDAO.getDataTable(IdFormaPagamento);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dadosGrid;
        }

        /// <summary>
        /// Same rules as LocalizarRegistro: null for an empty or non-integer Id, otherwise the
        /// DAO's lookup of the card-brand link.
        /// </summary>
        public FormaPagamentoCartao LocalizarRegistroBandeira(string Id)
        {
            FormaPagamentoCartao FormaPagamentoCartao_ = null;
            if (Id == "")
            {
                return FormaPagamentoCartao_;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql db = new ConexaoSql();
                    using (SqlConnection c = db.Open())
                    {
                        FormaPagamentoCartaoDAO FormaPagamentoCartaoDAO = new FormaPagamentoCartaoDAO(c);

                        FormaPagamentoCartao_ = FormaPagamentoCartaoDAO.LocalizarRegistro(int.Parse(Id));
                        db.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return FormaPagamentoCartao_;
        }

        /// <summary>
        /// Returns, unchanged, the integer NfEntradaPagamentoDAO.ExisteFormaEntrada gives for
        /// IdFormaPagamento. 0 is only the starting value; an exception is rethrown rather than
        /// returned as 0.
        /// </summary>
        public int ExisteFormaEntrada(int IdFormaPagamento)
        {
            int quantidade = 0;
            try
            {
                ConexaoSql db = new ConexaoSql();
                using (SqlConnection c = db.Open())
                {
                    NfEntradaPagamentoDAO NfEntradaPagamentoDAO = new NfEntradaPagamentoDAO(c);
                    quantidade = NfEntradaPagamentoDAO.ExisteFormaEntrada(IdFormaPagamento);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return quantidade;
        }

        /// <summary>
        /// Counterpart of ExisteFormaEntrada for NfSaidaPagamentoDAO.ExisteFormaSaida, with the
        /// same rethrow behavior.
        /// </summary>
        public int ExisteFormaSaida(int IdFormaPagamento)
        {
            int quantidade = 0;
            try
            {
                ConexaoSql db = new ConexaoSql();
                using (SqlConnection c = db.Open())
                {
                    NfSaidaPagamentoDAO NfSaidaPagamentoDAO = new NfSaidaPagamentoDAO(c);
                    quantidade = NfSaidaPagamentoDAO.ExisteFormaSaida(IdFormaPagamento);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return quantidade;
        }
    }
}
