/*
 * Closes a pre-sale on the point-of-sale form, and also finalizes card (TEF) transactions, posts
 * stock movements for a fiscal note and writes a sale log file. It records payments, checks
 * requested quantities against stock and opens a divergence dialog when stock is short. It can
 * also finish the sale without a fiscal note inside one SQL transaction. Many steps share form
 * fields rather than parameters: `conn`, `tran`, the `rm...DAO` objects, `rmNotaFiscal`,
 * `Impressao` and the static `FrmFechamentoCupom.NumeroNotaGerada`. The helpers that write through
 * `tran` (payments, cheques, client, pre-sale update, stock movement) only work after a caller
 * such as `FechaVendaSemNf` has opened the connection, built the DAOs and begun the transaction.
 * The TEF receipt printing must set `Impressao` before each print job.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using FORMSPADRAO;
using AutoUpdaterDotNET;
using FORMSNFCE;
using UTEIS;
using DB;
using DAO;
using BLL;
using System.IO;
using ACBrImportaXML;
using POJOS;
using ACBrLib.Core.DFe;
using CRESCEVENDAS;
using System.Media;
using ACBrLib;
using FORMS;
using RELATORIOS;
using FORMSPADRAO.PESSOAS;
using UTEIS.Enumeradores;

namespace PDV
{
    public partial class FrmPreVendaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        #region GravaPreVendaItens

        /// <summary>
        /// Builds one payment row for the pre-sale whose id is in `ctl_pre_venda_id` and inserts it
        /// through the shared `rmPreVendaPagamentoDAO` and `tran`. Both must already exist on an
        /// open connection, or the insert has nothing to run on. An empty or non-numeric id box
        /// makes `Convert.ToInt32` throw `FormatException` before anything is written.
        /// </summary>
        private void gravaPreVendaPagamentos(int IdFormaPagamento, decimal Valor, string cartao, decimal Troco, decimal PercentuaDeconto)
        {
            // The record lives in a form field, so each call replaces it; after several payments
            // the field holds only the last one written.
            rmPreVendaPagamento = new PreVendaPagamento();

            rmPreVendaPagamento.pre_venda_id = Convert.ToInt32(ctl_pre_venda_id.Text);
            rmPreVendaPagamento.forma_pagamento_id = IdFormaPagamento;
            rmPreVendaPagamento.valor = Valor;
            rmPreVendaPagamento.Troco = Troco;
            rmPreVendaPagamento.Cartao = cartao;
            rmPreVendaPagamento.PercentualDesconto = PercentuaDeconto;

            rmPreVendaPagamentoDAO.InserirRegistro(rmPreVendaPagamento, tran);
        }
        #endregion
        #region GeraDivergenciaEstoque

        /// <summary>
        /// Totals the requested quantity per product and compares each total with the stock in the
        /// selected local stock, splitting products into the short and available lists. If any
        /// product is short, it shows `FrmDivergenciaPreVendaEstoque`. Returns false when the
        /// dialog leaves `GerouNota` at "N", or when a note was generated while payments already
        /// exist. Returns true when nothing is short or the dialog finished otherwise. Exceptions
        /// are passed up to the caller.
        /// </summary>
        private bool GeraDivergenciaEstoque()
        {

            string sql;
            decimal variavel;

            variavel = 0;


            // Grouping by product merges repeated lines of the same item. For example, lines of 3
            // and 2 units of one product become a single row of 5, so the stock check sees the
            // whole amount asked for.
            sql = "   SELECT P.produto_id , SUM(I.quantidade) AS quantidade  , p.nome_produto ";

            sql += " FROM pre_venda_item I(NOLOCK) ";
            sql += " INNER JOIN produto P (NOLOCK)ON(P.produto_id = i.produto_id) ";

            // The id is converted to `int` before being concatenated into the SQL text, so a
            // non-numeric box throws `FormatException` before any query runs.
            sql += " WHERE i.pre_venda_id = " + Convert.ToInt32(ctl_pre_venda_id.Text) + " GROUP BY P.produto_id , p.nome_produto";

            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    PreVendaDAO dao_pre_venda = new PreVendaDAO(conn);
                    // Both lists are form fields reused on every check. Clearing them keeps
                    // products from an earlier check from reaching the dialog again.
                    ListaComEstoque.Clear();
                    ListaSemEstoque.Clear();
                    foreach (PreVendaItem res in dao_pre_venda.GeraDivergenciaEstoque(sql))
                    {
                        // `ValorEstoque` opens its own connection for each product, so a pre-sale
                        // with N distinct products opens N extra connections while this one stays
                        // open.
                        variavel = ValorEstoque(res.produto_id);
                        // The comparison is strictly greater. Asking for 5 with 5 in stock counts
                        // as available; asking for 6 with 5 in stock goes to the short list with
                        // both quantities kept for the dialog.
                        if (res.quantidade > variavel)
                        {
                            rmPreVendaProdutoSemEstoque = new PreVendaProdutoSemEstoque();

                            rmPreVendaProdutoSemEstoque.produto_id = res.produto_id;
                            rmPreVendaProdutoSemEstoque.NomeProduto = res.NomeProduto;
                            rmPreVendaProdutoSemEstoque.quantidade_pedida = res.quantidade;
                            rmPreVendaProdutoSemEstoque.quantidade_estoque = variavel;
                            ListaSemEstoque.Add(rmPreVendaProdutoSemEstoque); ;
                        }
                        else
                        {
                            rmPreVendaProdutoComEstoque = new PreVendaProdutoComEstoque();
                            rmPreVendaProdutoComEstoque.produto_id = res.produto_id;
                            rmPreVendaProdutoComEstoque.NomeProduto = res.NomeProduto;
                            rmPreVendaProdutoComEstoque.quantidade_pedida = res.quantidade;
                            ListaComEstoque.Add(rmPreVendaProdutoComEstoque);
                        }


                    }
                    // The dialog and the reloads below happen only when at least one product is
                    // short. Otherwise the method falls through and returns true.
                    if (ListaSemEstoque.Count > 0)
                    {
                        int IdPreVenda = 0;
                        int IdModeloDocumentoFiscal = 0;
                        IdPreVenda = Convert.ToInt32(ctl_pre_venda_id.Text);



                        FrmDivergenciaPreVendaEstoque frm = new FrmDivergenciaPreVendaEstoque(ListaSemEstoque, ListaComEstoque, IdPreVenda);
                        frm.ShowDialog();
                        // `GerouNota` is a static field on the dialog class, read after
                        // `ShowDialog` returns. The value "N" stops the closing without touching
                        // the pre-sale.
                        if (FrmDivergenciaPreVendaEstoque.GerouNota == "N")
                        {
                            return false;
                        }

                        // `SelectedValue` is cast only when the combo shows text. Otherwise the
                        // model id stays 0 and 0 is what `AtualizaModelo` receives.
                        if (ctl_tipo_documento_fiscal_id.Text != "")
                        {
                            IdModeloDocumentoFiscal = (int)ctl_tipo_documento_fiscal_id.SelectedValue;
                        }


                        // The dialog may have changed the pre-sale, so its model and header are
                        // refreshed before the screen is reloaded.
                        AtualizaModelo(IdPreVenda, IdModeloDocumentoFiscal, null);

                        AtualizaCabecalho(IdPreVenda);



                        // Blanking the box before writing the same id back makes its text actually
                        // change, so anything bound to a change of this box runs again with the
                        // refreshed data.
                        ctl_pre_venda_id.Text = "";

                        ctl_pre_venda_id.Text = IdPreVenda.ToString();

                        // A generated note invalidates payments already entered in the grid. The
                        // operator is told to redo them, and false stops the caller from going on.
                        if (FrmDivergenciaPreVendaEstoque.GerouNota == "S")
                        {
                            if (gridPreVendaPagamento.RowCount > 0)
                            {
                                MessageBox.Show("Necessário refazer os pagamentos!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                RefazerPagamentos();
                                return false;
                            }

                        }



                    }
                }
            }
            catch (System.Exception erro)
            {
                // No local handling; the exception goes to the caller.
                throw erro;
            }
            return true;
        }

        /// <summary>
        /// Returns the stock of one product in the local stock chosen in `txtLocalEstoque`. The
        /// cast of `SelectedValue` to `int` throws when no local stock is selected. Errors are
        /// rethrown.
        /// </summary>
        private decimal ValorEstoque(int IdProduto)
        {
            decimal Quantidade;
            Quantidade = 0;
            try
            {
                // These locals shadow the form fields `conexaoSQL` and `conn`, so this call does
                // not replace the connection `GeraDivergenciaEstoque` is still using around it.
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    ProdutoDAO produtoDAO = new ProdutoDAO(conn);
                    Quantidade = produtoDAO.ValorEstoque(IdProduto, (int)txtLocalEstoque.SelectedValue);
                }
            }
            catch (System.Exception erro)
            {
                throw erro;
            }

            return Quantidade;
        }
        #endregion
        #region gerNFSaida

        /// <summary>
        /// Finishes the pre-sale without a fiscal note. It checks that a pre-sale and a client
        /// exist, then releases reservations with `bll.EstornarReserva`. Inside one transaction it
        /// deletes the old payment and invoice rows, optionally checks the credit limit, rewrites
        /// payments, invoices and cheques, and marks the pre-sale "F". Returns false on a
        /// validation failure, a limit refusal or any exception. When `EstornarReserva` returns
        /// false the transaction block is skipped, but the screen is still cleared and true is
        /// returned.
        /// </summary>
        private bool FechaVendaSemNf()
        {
            bool gravou = true;

            try
            {


                // Both checks run before returning, so the operator sees a message for each
                // missing field at once.
                if (ctl_pre_venda_id.Text == "")
                {
                    MessageBox.Show("Necessário existir uma Pré-Venda!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    gravou = false;
                }

                if (ctl_pessoa_id.Text == "")
                {
                    MessageBox.Show("Necessário existir um Cliente!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    gravou = false;
                }

                if (!gravou)
                {
                    return false;
                }



                // Everything from here to `btnNovo_Click` is skipped when a validation check
                // failed above.
                if (bll.EstornarReserva(gridPreVendaItem))
                {
                    int PreVenda = Convert.ToInt32(ctl_pre_venda_id.Text);

                    #region  Inicia Banco de dados

                    try
                    {
                        // This assigns the form fields, not locals, so the helper methods called
                        // below work on this same connection.
                        conexaoSQL = new ConexaoSql();
                        using (conn = conexaoSQL.Open())
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem1, "gerNFSaida : antes estoque");




                            // The DAOs are stored in form fields bound to this connection.
                            // `gravaFatura`, `gravaCheque`, `AtualizaPreVendaPagamento` and
                            // `gravaPreVendaPagamentos` use them together with `tran`.
                            rmPreVendaPagamentoDAO = new PreVendaPagamentoDAO(conn);
                            rmPreVendaDAO = new PreVendaDAO(conn);
                            rmPessoaDAO = new PessoaDAO(conn);
                            rmAuditoriaDAO = new AuditoriaDAO(conn);
                            rmPreVendaFaturaDAO = new PreVendaFaturaDAO(conn);



                            // Every write until `Commit` goes through `tran`. If an exception
                            // leaves the `using` before `Commit`, disposing the connection makes
                            // SQL Server roll the open transaction back.
                            tran = conn.BeginTransaction();

                            // Existing payment and invoice rows are deleted before being rebuilt
                            // from the grids, so closing the same pre-sale again does not
                            // duplicate them.
                            rmPreVendaPagamentoDAO.ExcluirRegistroPreVenda(Convert.ToInt32(ctl_pre_venda_id.Text), tran);
                            rmPreVendaFaturaDAO.ExcluirRegistroFaturaPreVenda(Convert.ToInt32(ctl_pre_venda_id.Text), tran);

                            // The limit check runs after the deletes but inside the transaction,
                            // so the rollback on refusal restores the deleted rows. The early
                            // return then skips the screen clearing below.
                            if (VerificaLimiteCliente)
                            {
                                if (!verificaLimite(Convert.ToInt32(ctl_pessoa_id.Text)))
                                {
                                    tran.Rollback();
                                    return false;
                                }
                            }

                            // Payments are rewritten only after the limit check has passed, within
                            // the same transaction.
                            AtualizaPreVendaPagamento();


                            #region Criação Fatura

                            // The invoice and cheque grids are written only when they have rows;
                            // an empty grid adds nothing.
                            if (gridFatura.RowCount > 0)
                            {
                                gravaFatura();
                            }

                            #endregion Fatura

                            #region Criação Cheque

                            if (gridCheque.RowCount > 0)
                            {
                                gravaCheque();

                            }

                            #endregion Cheque

                            // The "F" status is written last, so the pre-sale is marked closed
                            // only in the same commit that saves all the rows above.
                            AtualizaRegistro("F", tran, rmPreVendaDAO, Convert.ToInt32(ctl_pre_venda_id.Text));

                            // `tran` stays in the form field after commit and is replaced on the
                            // next call.
                            tran.Commit();

                            UteisForms.ArquivoLog(ArquivoMensagem1, "gerNFSaida : depois estoque");
                        }

                    }
                    catch (Exception erro)
                    {
                        // A failure inside the transaction block returns at once, so
                        // `LimpaDadosVenda` and `btnNovo_Click` do not run and the form keeps its
                        // data.
                        gravou = false;
                        MessageBox.Show(erro.Message);
                        return false;
                    }
                    #endregion

                    // Clearing and rewriting the id forces a text change on the box before the
                    // item data is cleared.
                    ctl_pre_venda_id.Clear();
                    ctl_pre_venda_id.Text = PreVenda.ToString();
                    limpaDadosItens();

                }
                // Runs after a successful commit and also when `EstornarReserva` returned false.
                LimpaDadosVenda();

                // Calling the button handler with null sender and arguments puts the form into the
                // new-record state for the next sale.
                btnNovo_Click(null, null);

            }

            catch (Exception erro)
            {
                gravou = false;
                MessageBox.Show(erro.Message);
            }
            return gravou;
        }

        /// <summary>
        /// Reads each cheque grid row by fixed column positions 1 to 15 (column 0 is not read) and
        /// inserts it as a `PreVendaFatura` through `rmPreVendaFaturaDAO` in the shared `tran`. The
        /// grid's column order must match these indices. An empty cell gives a null `Value` and a
        /// `NullReferenceException`; a non-numeric text gives a `FormatException`. Either stops the
        /// remaining rows and reaches the caller's transaction handling.
        /// </summary>
        private void gravaCheque()
        {

            // `i <= Count - 1` is the same as `i < Count`; an empty grid writes nothing.
            for (int i = 0; i <= gridCheque.Rows.Count - 1; i++)
            {
                int preVendaId = Convert.ToInt32(gridCheque.Rows[i].Cells[1].Value.ToString());
                string tipo = gridCheque.Rows[i].Cells[2].Value.ToString();
                int Pessoa = Convert.ToInt32(gridCheque.Rows[i].Cells[3].Value.ToString());
                int PlanoConta = Convert.ToInt32(gridCheque.Rows[i].Cells[4].Value.ToString());
                int CentroReceita = Convert.ToInt32(gridCheque.Rows[i].Cells[5].Value.ToString());
                int TipoDocumento = Convert.ToInt32(gridCheque.Rows[i].Cells[6].Value.ToString());
                // The due date text is parsed with the current culture, so the grid must hold
                // dates in that culture's format.
                DateTime DataVencimento = Convert.ToDateTime(gridCheque.Rows[i].Cells[7].Value.ToString());
                string NumeroDocumento = gridCheque.Rows[i].Cells[8].Value.ToString();
                decimal Valor = Convert.ToDecimal(gridCheque.Rows[i].Cells[9].Value.ToString());
                int ContaBancaria = Convert.ToInt32(gridCheque.Rows[i].Cells[10].Value.ToString());
                string Agencia = gridCheque.Rows[i].Cells[11].Value.ToString();
                int Banco = Convert.ToInt32(gridCheque.Rows[i].Cells[12].Value.ToString());
                int Emitente = Convert.ToInt32(gridCheque.Rows[i].Cells[13].Value.ToString());
                string ContaEmitente = gridCheque.Rows[i].Cells[14].Value.ToString();
                int Departamento = Convert.ToInt32(gridCheque.Rows[i].Cells[15].Value.ToString());


                PreVendaFatura rmPreVendaFatura = new PreVendaFatura();
                rmPreVendaFatura.pre_venda_id = preVendaId;
                rmPreVendaFatura.tipo = tipo;
                rmPreVendaFatura.pessoa_id = Pessoa;
                rmPreVendaFatura.plano_conta_id = PlanoConta;
                rmPreVendaFatura.centro_receita_id = CentroReceita;
                rmPreVendaFatura.tipo_documento_id = TipoDocumento;
                rmPreVendaFatura.data_vencimento = DataVencimento;
                rmPreVendaFatura.numero_documento = NumeroDocumento;
                rmPreVendaFatura.valor = Valor;
                rmPreVendaFatura.conta_bancaria_id = ContaBancaria;
                rmPreVendaFatura.agencia = Agencia;
                rmPreVendaFatura.banco_id = Banco;
                rmPreVendaFatura.emitente_id = Emitente;
                rmPreVendaFatura.conta_emitente = ContaEmitente;
                rmPreVendaFatura.departamento_id = Departamento;


                try
                {
                    rmPreVendaFaturaDAO.InserirRegistro(rmPreVendaFatura, tran);
                }
                catch (System.Exception erro)
                {
                    // Rethrown so that `FechaVendaSemNf` sees the failure and leaves the
                    // transaction uncommitted.
                    throw erro;
                }

            }


        }

        /// <summary>
        /// Builds a new `Pessoa` flagged only as a client. Its name and corporate name come from
        /// `txtPessoa`, and the address and CPF/CNPJ from the delivery fields. Every other field is
        /// empty, zero, null or "N". The person is inserted through the shared `rmPessoaDAO` and
        /// `tran`, and the method returns whatever `pessoa_id` holds after the insert.
        /// </summary>
        private int InsereCliente()
        {
            int Id = 0;

            try
            {
                Pessoa rmPessoa = new Pessoa();

                rmPessoa.nome_pessoa = txtPessoa.Text;
                rmPessoa.razao_social = txtPessoa.Text;
                // Only the client role is "S"; each other role flag is set to "N".
                rmPessoa.tipo_cliente = "S";
                rmPessoa.tipo_fornecedor = "N";
                rmPessoa.tipo_fabricante = "N";
                rmPessoa.tipo_funcionario = "N";
                rmPessoa.tipo_transportador = "N";
                rmPessoa.tipo_emitente = "N";
                rmPessoa.tipo_vendedor = "N";
                rmPessoa.tipo_tecnico = "N";
                rmPessoa.tipo_entregador = "N";
                rmPessoa.codigo_migracao = "";
                // The new person belongs to the company in `UteisEmpresa.IdEmpresa`.
                rmPessoa.empresa_id = UteisEmpresa.IdEmpresa;

                PessoaEndereco rmPessoaEndereco = new PessoaEndereco();

                // The delivery address typed for this sale becomes the client's registered
                // address.
                rmPessoaEndereco.logradouro = ctl_entrega_logradouro.Text;
                rmPessoaEndereco.numero = ctl_entrega_numero.Text;
                rmPessoaEndereco.complemento = ctl_entrega_complemento.Text;
                rmPessoaEndereco.referencia = ctl_entrega_referencia.Text;
                rmPessoaEndereco.bairro = ctl_entrega_bairro.Text;
                rmPessoaEndereco.cep = ctl_entrega_cep.Text;
                rmPessoaEndereco.codibge = ctl_entrega_codibge.Text;

                rmPessoa.EnderecoPessoa = rmPessoaEndereco;

                PessoaDocumento rmPessoaDocumento = new PessoaDocumento();

                rmPessoaDocumento.ie = "";
                rmPessoaDocumento.im = "";
                rmPessoaDocumento.cpfCnpj = ctl_cpfcnpj.Text;
                rmPessoaDocumento.rg = "";
                rmPessoaDocumento.orgao_emissor_rg = "";
                rmPessoaDocumento.data_emissao_rg = null;
                rmPessoaDocumento.pis = "";
                rmPessoaDocumento.cnh = "";
                rmPessoaDocumento.ctps = "";
                rmPessoaDocumento.titulo_eleitor = "";
                rmPessoaDocumento.titulo_zona = "";
                rmPessoaDocumento.titulo_secao = "";

                rmPessoa.DocumentoPessoa = rmPessoaDocumento;

                PessoaContato rmPessoaContato = new PessoaContato();

                rmPessoaContato.nome_contato = "";
                rmPessoaContato.telefone_celular = "";
                rmPessoaContato.telefone_residencial = "";
                rmPessoaContato.telefone_comercial = "";
                rmPessoaContato.facebook = "";
                rmPessoaContato.whatsapp = "";
                rmPessoaContato.email = "";
                rmPessoaContato.site = "";
                rmPessoaContato.linkedin = "";
                rmPessoaContato.skype = "";

                rmPessoa.ContatoPessoa = rmPessoaContato;

                PessoaInformacao rmPessoaInformacao = new PessoaInformacao();

                rmPessoaInformacao.foto = null;
                rmPessoaInformacao.data_ultimavenda = null;
                rmPessoaInformacao.data_ultimacompra = null;
                rmPessoaInformacao.data_nascimento = null;
                rmPessoaInformacao.nome_pai = "";
                rmPessoaInformacao.nome_mae = "";
                rmPessoaInformacao.local_trabalho = "";
                rmPessoaInformacao.renda_mensal = 0;
                rmPessoaInformacao.cargo_id = 0;
                rmPessoaInformacao.data_admissao = null;
                rmPessoaInformacao.data_demissao = null;
                rmPessoaInformacao.tipo_sanguineo = "";
                rmPessoaInformacao.naturalidade = "";
                rmPessoaInformacao.escolaridade = "";
                rmPessoaInformacao.nome_conjuge = "";
                rmPessoaInformacao.quantidade_filhos = 0;
                rmPessoaInformacao.observacao = "";
                rmPessoaInformacao.foto_caminho = null;

                rmPessoa.InformacaoPessoa = rmPessoaInformacao;

                PessoaVenda rmPessoaVenda = new PessoaVenda();

                rmPessoaVenda.rota_id = 0;
                rmPessoaVenda.vendedor_id = 0;
                rmPessoaVenda.planoconta_id = 0;
                rmPessoaVenda.tipo_venda_id = 0;
                rmPessoaVenda.departamento_id = 0;
                rmPessoaVenda.descontomaximo = 0;
                rmPessoaVenda.limitecredito = 0;
                rmPessoaVenda.saldo_credor = 0;
                rmPessoaVenda.saldo_devedor = 0;
                rmPessoaVenda.vendedor = "N";
                rmPessoaVenda.bloqueio = "";
                rmPessoaVenda.motivo_bloqueio = "";
                rmPessoaVenda.tipo_bloqueio = "";

                rmPessoa.VendaPessoa = rmPessoaVenda;



                // Needs `rmPessoaDAO` and `tran` already created on an open connection, so the
                // insert commits or rolls back with the rest of the caller's work.
                rmPessoaDAO.InserirRegistro(rmPessoa, tran);
                Id = rmPessoa.pessoa_id;
            }
            catch (System.Exception erro)
            {
                throw erro;
            }

            return Id;
        }

        /// <summary>
        /// Stores `FrmFechamentoCupom.NumeroNotaGerada` on the current pre-sale through the shared
        /// DAO and `tran`. It must run before `LimpaDadosVenda` resets that number to 0.
        /// </summary>
        private void AtualizaPreVenda()
        {
            try
            {
                rmPreVendaDAO.AtualizarPreVenda(Convert.ToInt32(ctl_pre_venda_id.Text), FrmFechamentoCupom.NumeroNotaGerada, tran);
            }
            catch (System.Exception erro)
            {
                throw erro;
            }
        }

        /// <summary>
        /// Resets the form for the next sale. It clears all text boxes, reloads the item grid,
        /// resets the static note flag and note number, and deletes the file at `strPathFile` when
        /// it exists.
        /// </summary>
        private void LimpaDadosVenda()
        {
            UteisForms.ArquivoLog(ArquivoMensagem1, "gerNFSaida : antes LimpaDadosVenda");

            UteisForms.limparTextBoxes(this);
            // Reloads the item grid with -1 in place of a pre-sale id, after the id box was
            // emptied above.
            carregaPreVendaItens(-1);

            // These are static values shared with other forms; resetting them keeps the next sale
            // from seeing this sale's note.
            ConfigFrenteCaixa.GerouNota = "N";
            FrmFechamentoCupom.NumeroNotaGerada = 0;

            UteisForms.ArquivoLog(ArquivoMensagem1, "gerNFSaida : depois LimpaDadosVenda");

            // The existence check keeps `File.Delete` from being reached for a path that is not
            // there.
            if (File.Exists(strPathFile) == true)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1, "gerNFSaida : antes apagar arquivo");
                File.Delete(strPathFile);
                UteisForms.ArquivoLog(ArquivoMensagem1, "gerNFSaida : depois apagar arquivo");
            }
        }



        #endregion
        #region TEF

        /// <summary>
        /// Finaliza Atualiza na tabela o status das transacoes TEF.
        /// </summary>
        /// <param name="Comfirma">0 ou 1 (1 = retorno do TEF rodou com sucesso) (0 = Cancelar pois nao rodou com sucesso)</param>
        /// 
        public void FinalizaTef(int Comfirma)
        {
            // Every pending TEF transaction of this terminal is sent to CliSitef with the same
            // `Comfirma` value, then marked "C" or "F" in the database. A confirmation also prints
            // the receipts. Errors are shown in a message box and not rethrown.
            TimeSpan? horaTransacao = null;
            DateTime? dataTransacao = null;
            UteisForms uteisForms = new UteisForms();

            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();

                using (SqlConnection conn = conexaoSQL.Open())
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "Finaliza TEF : Entrou");

                    TransacaoTefDAO dao = new TransacaoTefDAO(conn);

                    // All pending transactions of the terminal are handled in one pass, so several
                    // open card payments are all confirmed or all cancelled together.
                    foreach (TransacaoTef transacaoTef in dao.TransacaoPendente(ConfigFrenteCaixa.IdTerminal))
                    {
                        int NumeroCupom = transacaoTef.NumCupom;


                        horaTransacao = transacaoTef.HoraTransacao;
                        dataTransacao = transacaoTef.DataTransacao;

                        string dtTransacao = UteisForms.formataDataTef(dataTransacao.ToString());
                        string hrTransacao = UteisForms.formataHoraTef(horaTransacao.ToString());
                        // The coupon number is turned by `UteisForms.getCodigo` into a code of
                        // length 6 before being sent.
                        string Nsu = UteisForms.getCodigo(NumeroCupom, 6);

                        // Each string is sent as ASCII bytes with a terminating "\0", the
                        // null-terminated form a native C API reads up to.
                        byte[] Str1 = Encoding.ASCII.GetBytes(Nsu + "\0");
                        byte[] DataTransacao = Encoding.ASCII.GetBytes(dtTransacao + "\0");
                        byte[] HoraTransacao = Encoding.ASCII.GetBytes(hrTransacao + "\0");


                        // `clisitef` must already have been created by `InstanciaCliSitef`.
                        clisitef.FinalizaTransacao(Comfirma, Str1, DataTransacao, HoraTransacao);

                        if (Comfirma == 0) // cancelar transacao pelo usuario via teclado 
                        {
                            // `atualizaStatus` opens its own connection and swallows its own
                            // errors, so a failed update does not stop the loop.
                            atualizaStatus("C", transacaoTef.IdTransacaoTef, ConfigFrenteCaixa.IdTerminal);
                            UteisForms.ArquivoLog(ArquivoMensagem, "Finaliza TEF : Atualiza Estatus C");
                        }
                        else // transacao confirmada => pagamento efetivado (imprime comprovantes)
                        {
                            atualizaStatus("F", transacaoTef.IdTransacaoTef, ConfigFrenteCaixa.IdTerminal);
                            UteisForms.ArquivoLog(ArquivoMensagem, "Finaliza TEF : Atualiza Estatus F");

                            imprimeComprovanteTEF(transacaoTef.ComprovanteCliente, transacaoTef.ComprovanteEstabelecimento);

                        }

                    }



                }
                conexaoSQL.Close();
            }
            catch (System.Exception erro)
            {
                MessageBox.Show(erro.ToString());
            }
        }

        /// <summary>
        /// Creates the `CliSitefAPI` wrapper kept in `clisitef`, which `FinalizaTef` calls to
        /// finalize transactions.
        /// </summary>
        private void InstanciaCliSitef()
        {
            clisitef = new CliSitefAPI();
        }

        /// <summary>
        /// Prints the client receipt and then the establishment receipt as two separate jobs on the
        /// default printer. A message box before each one lets the operator time each print. The
        /// text to draw passes through the form field `Impressao`, which `printDocument_PrintPage`
        /// reads.
        /// </summary>
        private void imprimeComprovanteTEF(string ComprovanteCliente, string ComprovanteEstabelecimento)
        {
            MessageBox.Show("Pressione <Enter> para imprimir o comprovante TEF - Cliente", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

            UteisForms.ArquivoLog(ArquivoMensagem, "imprimeComprovanteTEF : Entrou");

            using (PrintDocument doc = new PrintDocument())
            {
                // `Impressao` must be set before `Print`, because the page handler draws whatever
                // the field holds at that moment.
                Impressao = ComprovanteCliente;
                UteisForms.ArquivoLog(ArquivoMensagem, "Comprovante TEF - Cliente : " + Impressao);

                doc.PrintPage += printDocument_PrintPage;
                // `Print` runs the page handler before returning, so overwriting `Impressao` for
                // the second job does not affect this one.
                doc.Print();


                UteisForms.ArquivoLog(ArquivoMensagem, "Comprovante TEF - Cliente : Imprimiu");
            }

            MessageBox.Show("Pressione <Enter> para imprimir o comprovante TEF - Estabelecimento", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

            using (PrintDocument doc = new PrintDocument())
            {
                Impressao = ComprovanteEstabelecimento;
                UteisForms.ArquivoLog(ArquivoMensagem, "Comprovante TEF - Estabelecimento : " + Impressao);

                doc.PrintPage += printDocument_PrintPage;
                doc.Print();

                UteisForms.ArquivoLog(ArquivoMensagem, "Comprovante TEF - Estabelecimento : Imprimiu");
            }

            UteisForms.ArquivoLog(ArquivoMensagem, "imprimeComprovanteTEF : Saiu");
        }

        /// <summary>
        /// Draws the whole `Impressao` text in 9-point Times New Roman inside a rectangle the size
        /// of the printable area, starting at 0,0. `HasMorePages` is never set, so each job is one
        /// page, and text taller than that area is not drawn.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            var doc = sender as PrintDocument;

            if (doc != null)
                using (Font font1 = new Font("Times New Roman", 9))
                {
                    using (SolidBrush solidBrush = new SolidBrush(Color.Black))
                    {
                        e.Graphics.DrawString(
                            Impressao, font1, solidBrush, new RectangleF(0, 0,
                            doc.DefaultPageSettings.PrintableArea.Width,
                            doc.DefaultPageSettings.PrintableArea.Height));
                    }
                }

        }

        /// <summary>
        /// Writes a new status for one TEF transaction on its own connection. Errors only show a
        /// message, so `FinalizaTef` still prints receipts and goes on to the next transaction when
        /// the update fails.
        /// </summary>
        private void atualizaStatus(string Status, int IdTransacaoTef, int IdTerminal)
        {
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();

                using (SqlConnection conn = conexaoSQL.Open())
                {
                    TransacaoTefDAO dao = new TransacaoTefDAO(conn);

                    TransacaoTef transacaoTef = new TransacaoTef();
                    transacaoTef.StatusTransacao = Status;
                    transacaoTef.IdTerminal = IdTerminal;
                    transacaoTef.IdTransacaoTef = IdTransacaoTef;

                    dao.AtualizarStatus(transacaoTef);
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        #endregion
        #region EstoqueServices

        /// <summary>
        /// Delegates to `UteisProdutos.BaixaEstoqueNFSaida` with the note id and the first two
        /// characters of the document type combo text. It also passes the machine name,
        /// `rmUteisEstoque`, the caller's transaction, the operator and the company. The combo text
        /// must have at least two characters or `Substring` throws. Exceptions are rethrown after
        /// the flag is set to false.
        /// </summary>
        private bool BaixaEstoque(int Operacao, int IdNfSaida, SqlTransaction Tran)
        {
            bool TrataEstoque = false;
            try
            {
                TrataEstoque = UteisProdutos.BaixaEstoqueNFSaida(IdNfSaida, ctl_tipo_documento_fiscal_id.Text.Substring(0, 2), Environment.MachineName, rmUteisEstoque, Tran, ConfigFrenteCaixa.IdOperador, UteisEmpresa.IdEmpresa); ;

            }
            catch (System.Exception erro)
            {
                TrataEstoque = false;
                throw erro;
            }
            return TrataEstoque;
        }

        /// <summary>
        /// Loads the note's items on a separate connection. For each item whose `consolida_estoque`
        /// is "N", it posts a stock movement through `atualizaEstoque` unless the item's CFOP is
        /// one of the four listed. Returns true when no exception occurs; any exception is
        /// rethrown.
        /// </summary>
        private bool acertaEstoque(int Operacao, int IdNfSaida, SqlTransaction Tran)
        {

            bool TrataEstoque = true;

            try
            {

                ConexaoSql conexaoSQL = new ConexaoSql();

                using (SqlConnection conn = conexaoSQL.Open())
                {

                    NfSaidaItensDAO daoNfSaidaItens = new NfSaidaItensDAO(conn);

                    // The items are copied into a list before the loop, so the whole result is
                    // read before any movement is posted.
                    IList<NfSaidaItens> rmListaNfSaidaItens = new List<NfSaidaItens>(daoNfSaidaItens.TodosRegistros(IdNfSaida, null));
                    foreach (NfSaidaItens res in rmListaNfSaidaItens)
                    {
                        if (res.consolida_estoque == "N")
                        {
                            int IdOperacaoEstorno = 0;
                            int IdProduto = res.produto_id;
                            int IdLocalEstoque = (int)res.local_estoque_id;
                            decimal Quantidade = res.quantidade;
                            decimal PrecoVenda = res.preco_venda;
                            decimal QuantidadeAnterior = res.quantidade_anterior;
                            string Cfop = res.cfop;
                            string Historico = "";
                            int NfSaidaItensId = res.nf_saida_itens_id;
                            decimal PrecoCusto = res.valor_custo;
                            DateTime? DataSaida = res.data_saida;

                            // Terminal 3 and note 120 give "VendaPDV - Terminal : 3 - IdNota :
                            // 120".
                            Historico = "VendaPDV - Terminal : " + ConfigFrenteCaixa.IdTerminal.ToString() + " - IdNota : " + IdNfSaida.ToString();

                            // Items with a previous quantity above zero get reversal operation id
                            // 10; all others keep 0.
                            if (QuantidadeAnterior > 0)
                            {
                                IdOperacaoEstorno = 10;
                            }

                            // Items with any of these four CFOP codes produce no stock movement.
                            if (Cfop != "5929" && Cfop != "6929" && Cfop != "5922" && Cfop != "6922")
                            {
                                // A missing exit date reaches `Convert.ToDateTime` as a null
                                // object and becomes `DateTime.MinValue`.
                                atualizaEstoque(IdProduto, IdLocalEstoque, Quantidade, PrecoVenda, Historico, NfSaidaItensId, QuantidadeAnterior, Operacao,
                                                IdOperacaoEstorno, Cfop, (decimal)PrecoCusto, IdNfSaida, Convert.ToDateTime(DataSaida));
                            }
                        }
                    }
                }

            }
            catch (System.Exception erro)
            {
                TrataEstoque = false;
                throw erro;
            }
            return TrataEstoque;
        }

        /// <summary>
        /// Fills a `MovimentaEstoque` from the parameters plus the company and operator, and hands
        /// it to `rmUteisEstoque.atualizaEstoque` with the form field `tran`. When the operation id
        /// is 6 it shows the item-removed message afterwards. Exceptions are rethrown.
        /// </summary>
        private void atualizaEstoque(int IdProduto, int IdLocalEstoque, decimal Quantidade, decimal PrecoVenda,
                                             string Historico, int IdNfItens, decimal QuantidadeAnterior,
                                             int Operacao, int IdOperacaoEstorno, string Cfop, decimal PrecoCusto, int idNfSaida,
                                             DateTime DataSaida)
        {
            try
            {
                rmMovimentaEstoque = new MovimentaEstoque();


                rmMovimentaEstoque.IdEmpresa = UteisEmpresa.IdEmpresa;
                rmMovimentaEstoque.IdLocalEstoque = IdLocalEstoque;
                rmMovimentaEstoque.IdProduto = IdProduto;
                rmMovimentaEstoque.IdOperacaoMovimentaEstoque = Operacao;
                rmMovimentaEstoque.Quantidade = Quantidade;
                rmMovimentaEstoque.PrecoCusto = PrecoCusto;
                rmMovimentaEstoque.Historico = Historico;
                rmMovimentaEstoque.IdUsuarioCadastro = ConfigFrenteCaixa.IdOperador;
                rmMovimentaEstoque.IdNfItens = IdNfItens;
                rmMovimentaEstoque.QuantidadeAnterior = QuantidadeAnterior;
                rmMovimentaEstoque.IdOperacaoEstorno = IdOperacaoEstorno;
                rmMovimentaEstoque.CFOP = Cfop;
                rmMovimentaEstoque.data_movimento = DataSaida;
                rmMovimentaEstoque.nf_saida_id = idNfSaida;

                rmUteisEstoque.atualizaEstoque(rmMovimentaEstoque, tran);
                if (rmMovimentaEstoque.IdOperacaoMovimentaEstoque == 6)
                {
                    MessageBox.Show("Item Excluído com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            catch (System.Exception erro)
            {
                throw erro;
            }
        }

        #endregion


        #region ArquivoLogVenda

        /// <summary>
        /// Loads the fiscal note with the given id into the form field `rmNotaFiscal`. On an error
        /// it only shows a message, and `rmNotaFiscal` keeps whatever it held before.
        /// </summary>
        private void DadosNotaFiscal(int IdNotaFiscal)
        {
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();

                using (SqlConnection conn = conexaoSQL.Open())
                {
                    NfSaidaDAO dao_notaFiscal = new NfSaidaDAO(conn);

                    rmNotaFiscal = dao_notaFiscal.LocalizarRegistro(new object[] { IdNotaFiscal });

                }
                conexaoSQL.Close();
            }
            catch (System.Exception erro)
            {
                MessageBox.Show(" Erro :: " + erro.Message);
            }

        }

        /// <summary>
        /// Writes a text file named `strPathFileLogVendas`, then the note number, a dot and the
        /// terminal id padded to three digits. For example, note 1520 on terminal 7 gives
        /// "1520.007". The file holds one header line, one line per item, one "PAGAMENTO;" line per
        /// payment and one "RECEBER;" line per receivable, all separated by ";". `File.Create`
        /// overwrites a file of the same name.
        /// </summary>
        private void gerarArquivoLogVenda()
        {

            // The note is looked up by `FrmFechamentoCupom.NumeroNotaGerada`, so this must run
            // before `LimpaDadosVenda` resets that value to 0.
            DadosNotaFiscal(FrmFechamentoCupom.NumeroNotaGerada);

            string DataTemp = "";

            try
            {
                // When no note was found, no file is created.
                if (rmNotaFiscal == null)
                {
                    return;
                }
                using (FileStream fs = File.Create(strPathFileLogVendas + rmNotaFiscal.numero_nota.ToString() + "." + ConfigFrenteCaixa.IdTerminal.ToString().PadLeft(3, '0')))
                {
                    //Add some text to the file.
                    using (StreamWriter m_streamWriter = new StreamWriter(fs))
                    {
                        // The order of these fields fixes the header's column positions. Decimals
                        // and the emission date are turned into text with the current culture's
                        // format.
                        m_streamWriter.WriteLine(rmNotaFiscal.numero_nota.ToString() + ";" +
                                                ConfigFrenteCaixa.CpfCnpj + ";" +
                                                rmNotaFiscal.modelo + ";" +
                                                rmNotaFiscal.serie + ";" +
                                                rmNotaFiscal.subserie + ";" +
                                                rmNotaFiscal.data_emissao.ToString() + ";" +
                                                rmNotaFiscal.valor_produtos + ";" +
                                                rmNotaFiscal.valor_nf + ";" +
                                                rmNotaFiscal.chavenfe + ";" +
                                                rmNotaFiscal.valor_frete + ";" +
                                                rmNotaFiscal.valor_ipi + ";" +
                                                rmNotaFiscal.valor_despesas + ";" +
                                                rmNotaFiscal.valor_seguro + ";" +
                                                rmNotaFiscal.valor_desconto + ";" +
                                                rmNotaFiscal.valor_icms + ";" +
                                                rmNotaFiscal.valor_icms_st + ";" +
                                                rmNotaFiscal.valor_iss + ";" +
                                                rmNotaFiscal.valor_pis + ";" +
                                                rmNotaFiscal.valor_cofins + ";" +
                                                rmNotaFiscal.base_icms + ";" +
                                                rmNotaFiscal.base_icms_st + ";" +
                                                rmNotaFiscal.base_pis + ";" +
                                                rmNotaFiscal.base_cofins + ";" +
                                                rmNotaFiscal.codigo_migracao);
                        // Errors while reading items, payments or receivables are only logged.
                        // Lines already written stay in the file, and it is still closed.
                        try
                        {

                            //Gerando Itens da Nf
                            ConexaoSql conexaoSQL = new ConexaoSql();
                            using (SqlConnection conn = conexaoSQL.Open())
                            {
                                NfSaidaItensDAO daoNfSaidaItens = new NfSaidaItensDAO(conn);

                                // Items, payments and receivables are all selected by the same id
                                // used to load `rmNotaFiscal`.
                                foreach (NfSaidaItens res in daoNfSaidaItens.TodosRegistros(" WHERE NS.nf_saida_id = " + FrmFechamentoCupom.NumeroNotaGerada.ToString()))
                                {

                                    // A missing validity date gives an empty string from
                                    // `ToString`, and that case is written as the literal text
                                    // null.
                                    if (res.data_validade.ToString().Trim() != "")
                                    {
                                        DataTemp = res.data_validade.ToString();
                                    }
                                    else
                                    {
                                        DataTemp = "null";
                                    }

                                    // Item lines end with a trailing ";", unlike the header line.
                                    m_streamWriter.WriteLine(res.EAN + ";" +
                                                             res.unidademedida_id + ";" +
                                                             res.quantidade + ";" +
                                                             res.preco_venda + ";" +
                                                             res.valor_frete + ";" +
                                                             res.valor_ipi + ";" +
                                                             res.valor_despesas + ";" +
                                                             res.valor_seguro + ";" +
                                                             res.valor_desconto + ";" +
                                                             res.valor_icms + ";" +
                                                             res.valor_iss + ";" +
                                                             res.valor_pis + ";" +
                                                             res.valor_cofins + ";" +
                                                             res.valor_icms_st + ";" +
                                                             res.valor_simples_nacional + ";" +
                                                             res.percentual_frete + ";" +
                                                             res.percentual_ipi + ";" +
                                                             res.percentual_despesas + ";" +
                                                             res.percentual_seguro + ";" +
                                                             res.percentual_desconto + ";" +
                                                             res.percentual_mva + ";" +
                                                             res.aliquota_icms_debito + ";" +
                                                             res.aliquota_icms_st_credito + ";" +
                                                             res.aliquota_icms_st_debito + ";" +
                                                             res.aliquota_iss + ";" +
                                                             res.aliquota_pis + ";" +
                                                             res.aliquota_cofins + ";" +
                                                             res.aliquota_simples_nacional + ";" +
                                                             res.base_calc_icms + ";" +
                                                             res.base_calc_icms_st + ";" +
                                                             res.base_pis + ";" +
                                                             res.base_cofins + ";" +
                                                             res.cfop + ";" +
                                                             res.cst + ";" +
                                                             res.tipo_pis_cofins_id + ";" +
                                                             res.reducao_base_caulculo + ";" +
                                                             res.local_estoque_id + ";" +
                                                             DataTemp + ";" +
                                                             res.consolida_estoque + ";" +
                                                             res.quantidade_anterior + ";" +
                                                             res.valor_total + ";");
                                }

                            }

                            conexaoSQL.Close();



                            //Gerando Todas formasPagamentos
                            ConexaoSql conexaoSQL2 = new ConexaoSql();
                            using (SqlConnection conn = conexaoSQL2.Open())
                            {
                                CaixaFormaPagamentosDAO daoCaixaFormaPagamentos = new CaixaFormaPagamentosDAO(conn);

                                foreach (CaixaFormaPagamentos res in daoCaixaFormaPagamentos.TodosRegistros(" WHERE nf_saida_id = " + FrmFechamentoCupom.NumeroNotaGerada.ToString()))
                                {

                                    // Each payment line is the word PAGAMENTO, the payment form id
                                    // and the value.
                                    m_streamWriter.WriteLine("PAGAMENTO;" +
                                                             res.IdFormaPagamento + ";" +
                                                             res.Valor + ";");


                                }
                            }

                            conexaoSQL2.Close();

                            //Gerando contaReceber
                            ConexaoSql conexaoSQL3 = new ConexaoSql();
                            using (SqlConnection conn = conexaoSQL3.Open())
                            {
                                ContaPagarReceberDAO daoContaPagarReceber = new ContaPagarReceberDAO(conn);

                                foreach (ContaPagarReceber res in daoContaPagarReceber.TodosRegistros(" WHERE CP.nf_saida_id = " + FrmFechamentoCupom.NumeroNotaGerada.ToString(), null))
                                {
                                    // Each receivable line is the word RECEBER, the migration
                                    // code, the value, the emission date and the due date.
                                    m_streamWriter.WriteLine("RECEBER;" +
                                                             res.codigo_migracao + ";" + res.valor + ";" + res.data_emissao + ";" + res.data_vencimento + ";");


                                }
                            }

                            conexaoSQL3.Close();
                        }
                        catch (System.Exception erro)
                        {
                            // Logged under the names "FrmCaixa" and "GeraArquivoLogVenda", which
                            // are the keys to look for in the error log.
                            UteisForms.ArquivoLogErros("FrmCaixa", "GeraArquivoLogVenda", erro.Message);
                        }

                        m_streamWriter.Close();
                        m_streamWriter.Dispose();
                    }
                }
            }
            catch (System.Exception erro)
            {
                // Failures creating the file or writing the header are logged and also shown to
                // the operator.
                UteisForms.ArquivoLogErros("FrmCaixa", "GeraArquivoLogVenda", erro.Message);
                MessageBox.Show(erro.Message);
            }
        }

        #endregion
    }
}
