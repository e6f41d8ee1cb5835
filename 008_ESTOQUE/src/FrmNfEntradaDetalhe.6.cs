/*
 * Persists and deletes an incoming invoice (nota de entrada) and writes the payables, cheque and
 * account-movement rows tied to it. atualizaNF totals the item grid, reads header fields and
 * checkbox flags from the form, and hands them to atualizaNfEntrada, which fills an NfEntrada and
 * updates it through NfEntradaDAO. excluirRegistro opens its own connection into conn_TRAN,
 * creates the DAO fields and begins tran, then deletes items, the note and its payments before
 * committing and auditing. geraFatura, gerarContasPagarChequeProprio, compensarCheque and
 * geraContaMovimentacao all write through those DAO fields and tran, so a caller must open
 * conn_TRAN, create the DAOs and begin tran first. setValores loads rmFormaPagamento, whose
 * purchase account ids feed the own-cheque and movement entries.
 */
using System;
using System.Windows.Forms;
using UTEIS;
using DAO;
using POJOS;
using System.Data;
using FORMSPADRAO;
using DB;
using System.Data.SqlClient;

namespace ESTOQUE
{

    public partial class FrmNfEntradaDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Rebuilds the note header from the form and saves it with the given status. Every amount
        /// column of gridItensNota is added up, the header fields are parsed from text boxes, and
        /// each checkbox becomes "S" or "N". All of it goes to atualizaNfEntrada, which runs on
        /// conn_TRAN and tran, so the caller must already have begun the transaction.
        /// </summary>
        private bool atualizaNF(int IdNfEntrada, string StatusNfEntrada)
        {
            bool retorno = true;

            // Any exception, from parsing or from the database, is rethrown to the caller; the
            // method never returns false on failure.
            try
            {
                decimal vr_produto = 0;
                decimal valor_desconto = 0;
                decimal valor_cofins = 0;
                decimal valor_pis = 0;
                decimal valor_frete = 0;
                decimal valor_despesas = 0;
                decimal valor_seguro = 0;
                decimal valor_ipi = 0;
                decimal valor_icms = 0;
                decimal valor_icms_st = 0;
                decimal base_icms = 0;
                decimal base_icms_st = 0;
                decimal base_cofins = 0;
                decimal base_pis = 0;
                decimal valor_despesa_financeira = 0;
                decimal valor_bonificacao = 0;
                decimal valor_fcp_st = 0;
                decimal valor_fcp = 0;
                decimal valor_icms_desonerado = 0;
                decimal valor_frete_nao_incluso = 0;
                decimal valor_despesa_nao_incluso = 0;
                decimal valor_seguro_nao_incluso = 0;
                decimal valor_icms_st_nao_incluso = 0;

                // Each total is the column sum over all item rows. With two rows holding 100.00
                // and 50.50 in column 9, vr_produto ends at 150.50. The column indexes are fixed
                // positions, so reordering or inserting grid columns changes which value goes into
                // which total.
                for (int i = 0; i < gridItensNota.Rows.Count; i++)
                {
                    // Convert.ToDecimal on a null cell value yields 0, so an empty cell adds
                    // nothing. Text that is not a number throws and ends the whole update.
                    vr_produto += Convert.ToDecimal(gridItensNota.Rows[i].Cells[9].Value);
                    valor_desconto += Convert.ToDecimal(gridItensNota.Rows[i].Cells[10].Value);
                    valor_frete += Convert.ToDecimal(gridItensNota.Rows[i].Cells[17].Value);
                    valor_despesas += Convert.ToDecimal(gridItensNota.Rows[i].Cells[18].Value);
                    valor_seguro += Convert.ToDecimal(gridItensNota.Rows[i].Cells[19].Value);
                    valor_ipi += Convert.ToDecimal(gridItensNota.Rows[i].Cells[20].Value);
                    base_icms += Convert.ToDecimal(gridItensNota.Rows[i].Cells[21].Value);
                    valor_icms += Convert.ToDecimal(gridItensNota.Rows[i].Cells[24].Value);
                    base_icms_st += Convert.ToDecimal(gridItensNota.Rows[i].Cells[25].Value);
                    valor_icms_st += Convert.ToDecimal(gridItensNota.Rows[i].Cells[26].Value);
                    base_cofins += Convert.ToDecimal(gridItensNota.Rows[i].Cells[27].Value);
                    valor_cofins += Convert.ToDecimal(gridItensNota.Rows[i].Cells[28].Value);
                    base_pis += Convert.ToDecimal(gridItensNota.Rows[i].Cells[29].Value);
                    valor_pis += Convert.ToDecimal(gridItensNota.Rows[i].Cells[30].Value);
                    valor_despesa_financeira += Convert.ToDecimal(gridItensNota.Rows[i].Cells[37].Value);
                    valor_bonificacao += Convert.ToDecimal(gridItensNota.Rows[i].Cells[38].Value);
                    valor_fcp += Convert.ToDecimal(gridItensNota.Rows[i].Cells[43].Value);
                    valor_fcp_st += Convert.ToDecimal(gridItensNota.Rows[i].Cells[44].Value);
                    valor_icms_desonerado += Convert.ToDecimal(gridItensNota.Rows[i].Cells[45].Value);
                    valor_frete_nao_incluso += Convert.ToDecimal(gridItensNota.Rows[i].Cells[46].Value);
                    valor_despesa_nao_incluso += Convert.ToDecimal(gridItensNota.Rows[i].Cells[47].Value);
                    valor_seguro_nao_incluso += Convert.ToDecimal(gridItensNota.Rows[i].Cells[48].Value);
                    valor_icms_st_nao_incluso += Convert.ToDecimal(gridItensNota.Rows[i].Cells[49].Value);
                }

                // The header values below come from the form controls. Products total, note total,
                // ISS, INSS and the difference come from their text boxes, not from the grid sums
                // above.
                int IdEmpresa = UteisEmpresa.IdEmpresa;
                // Convert.ToInt32, Convert.ToDateTime and int.Parse throw on empty or non-numeric
                // text, so the nature of operation, dates, supplier code and note number must all
                // be filled before saving.
                int IdNaturezaOperacao = Convert.ToInt32(txtNaturezaOperacao.Text);
                // The nullable DateTime always gets a value here, because Convert.ToDateTime
                // either parses the text or throws.
                DateTime? DataEmissao = Convert.ToDateTime(txtEmissao.Text);
                DateTime? DataEntrada = Convert.ToDateTime(txtEntrada.Text);
                int IdFornecedor = int.Parse(txtCodFornecedor.Text);
                string ChaveNfe = txtChaveNfe.Text;
                int NumeroNota = int.Parse(txtNumNota.Text);
                string Serie = txtSerie.Text;
                string SubSerie = txtSubSerie.Text;
                decimal ValorProdutos = txtTotalProduto.Value;
                decimal ValorNf = txtTotalNota.Value;
                decimal ValorIss = txtIss.Value;
                decimal ValorInss = txtInss.Value;
                decimal ValorDiferenca = txtDiferenca.Value;
                // The "not included" and "not in ICMS base" flags are stored as one-letter
                // strings. Each checkbox gives "S" when checked and "N" otherwise, and every
                // branch below sets its flag.
                string SubstituicaoTributacaoNaoIncluso = "";
                string FreteNaoIncluso = "";
                string DespesaNaoIncluso = "";
                string SeguroNaoIncluso = "";
                string IpiNaoInclusoBaseIcms = "";
                string FreteNaoInclusoBaseIcms = "";
                string DespesaNaoInclusoBaseIcms = "";
                string NfImportada = "";
                
                // Observacao is passed on as an empty string, so the saved note observation is
                // blank after this update.
                string Observacao = "";
                
                string PautaFiscal = "";
                string DescontoNaoIncluso = "";
                
                if (txtImportada.Checked)
                {
                    NfImportada = "S";
                }
                else
                {
                    NfImportada = "N";
                }

                if (txtSubNaoNf.Checked)
                {
                    SubstituicaoTributacaoNaoIncluso = "S";
                }
                else
                {
                    SubstituicaoTributacaoNaoIncluso = "N";
                }
                if (txtFreteNaoNf.Checked)
                {
                    FreteNaoIncluso = "S";
                }
                else
                {
                    FreteNaoIncluso = "N";
                }
                if (txtDespesasNaoNf.Checked)
                {
                    DespesaNaoIncluso = "S";
                }
                else
                {
                    DespesaNaoIncluso = "N";
                }
                if (txtSeguroNaoNf.Checked)
                {
                    SeguroNaoIncluso = "S";
                }
                else
                {
                    SeguroNaoIncluso = "N";
                }
                if (txtIpiNaoBc.Checked)
                {
                    IpiNaoInclusoBaseIcms = "S";
                }
                else
                {
                    IpiNaoInclusoBaseIcms = "N";
                }
                if (txtFreteNaoBc.Checked)
                {
                    FreteNaoInclusoBaseIcms = "S";
                }
                else
                {
                    FreteNaoInclusoBaseIcms = "N";
                }
                if (txtDespesasNaoBC.Checked)
                {
                    DespesaNaoInclusoBaseIcms = "S";
                }
                else
                {
                    DespesaNaoInclusoBaseIcms = "N";
                }

                if (txtPautaFiscal.Checked)
                {
                    PautaFiscal = "S";
                }
                else
                {
                    PautaFiscal = "N";
                }
                if (txtDescontoNaoIncluso.Checked)
                {
                    DescontoNaoIncluso = "S";
                }
                else
                {
                    DescontoNaoIncluso = "N";
                }

                // Model and the typed freight, expenses, insurance and discount values are taken
                // as entered, separately from the grid-derived freight, expenses, insurance and
                // discount sums.
                string Modelo = txtModelo.Text;
                decimal ValorFreteDigitado = txtFreteDigitado.Value;
                decimal ValorDespesasDigitado = txtDespesasDigitado.Value;
                decimal ValorSeguroDigitado = txtSeguroDigitado.Value;
                decimal ValorDescontoDigitado = txtDescontoDigitado.Value;
                if (txtCondicaoPagamento.SelectedValue != null)
                {
                    int idCondicaoPagamento = (int)txtCondicaoPagamento.SelectedValue;
                }
                // Stays 0 when the installments field is empty. Non-numeric text makes int.Parse
                // throw, and the catch below rethrows it.
                int QtdeParcela = 0;
                if (txtQtdeParcelas.Text != "")
                {
                    QtdeParcela = int.Parse(txtQtdeParcelas.Text);
                }

                                
                // The arguments are positional and are matched by order only against
                // atualizaNfEntrada's parameter list. Swapping two decimals of the same type
                // compiles and silently stores values in the wrong columns.
                retorno = atualizaNfEntrada(
                    IdNfEntrada,
                    IdEmpresa,
                    IdNaturezaOperacao,
                    DataEmissao,
                    DataEntrada,
                    IdFornecedor,
                    ChaveNfe,
                    NumeroNota,
                    Serie,
                    SubSerie,
                    ValorProdutos,
                    ValorNf,
                    valor_frete,
                    valor_ipi,
                    valor_despesas,
                    valor_seguro,
                    valor_desconto,
                    valor_icms,
                    valor_icms_st,
                    ValorIss,
                    valor_pis,
                    valor_cofins,
                    ValorInss,
                    valor_bonificacao,
                    valor_despesa_financeira,
                    ValorDiferenca,
                    base_icms,
                    base_icms_st,
                    base_pis,
                    base_cofins,
                    SubstituicaoTributacaoNaoIncluso,
                    FreteNaoIncluso,
                    DespesaNaoIncluso,
                    SeguroNaoIncluso,
                    IpiNaoInclusoBaseIcms,
                    FreteNaoInclusoBaseIcms,
                    DespesaNaoInclusoBaseIcms,
                    NfImportada, Observacao,
                    StatusNfEntrada,
                    PautaFiscal,
                    DescontoNaoIncluso,
                    Modelo,
                    ValorFreteDigitado,
                    ValorDespesasDigitado,
                    ValorSeguroDigitado,
                    ValorDescontoDigitado,
                    valor_fcp,
                    valor_fcp_st,
                    valor_icms_desonerado,
                    valor_frete_nao_incluso,
                    valor_despesa_nao_incluso,
                    valor_seguro_nao_incluso,
                    valor_icms_st_nao_incluso);

                // The result is true whenever no exception escapes the call above.
                retorno = true;
            }
            catch (Exception ex)
            {
                // The flag is set before rethrowing, but since the exception propagates, the
                // caller never sees this value.
                retorno = false;
                throw ex;
            }
            return retorno;
        }

        private void FrmNfEntrataDetalhe_FormClosing(object sender, FormClosingEventArgs e)
        {
           
        }
        /// <summary>
        /// Deletes the open note in one transaction: items, then the note row, then its payments.
        /// It then commits, writes an audit entry, clears the form and reports success. Errors are
        /// shown in a message box and are not passed to the caller.
        /// </summary>
        private void excluirRegistro()
        {
            try
            {
                // The new connection and its transaction are stored in the shared fields conn_TRAN
                // and tran, which the other write helpers in this class also use.
                conexaoSQL_TRAN = new ConexaoSql();
                SqlConnection conn;
                conn = conn_TRAN = conexaoSQL_TRAN.Open();
                // The using block disposes the connection when the block ends, even when an
                // exception jumps to the catch.
                using (conn)
                {
                    // Every DAO field is rebound to this connection, so later helpers that use
                    // rmContaPagarReceberDAO or rmContaMovimentacaoDAO work against it and tran.
                    NfEntradaDAO nfEntradaDAO = new NfEntradaDAO(conn_TRAN);
                    rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn_TRAN);
                    rmFormaPagamentoDAO = new FormaPagamentoDAO(conn_TRAN);
                    rmNfEntradaPagamentoDAO = new NfEntradaPagamentoDAO(conn_TRAN);
                    rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn_TRAN);
                    rmPagamentoDAO = new PagamentoDAO(conn_TRAN);
                    NfEntrada rmEntrada = new NfEntrada();
                    // The transaction begins before any delete, so the item, note and payment
                    // deletions commit together at tran.Commit.
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                    // txtCodigo holds the note id; int.Parse throws if it is empty, and the
                    // message-box catch below handles it.
                    rmEntrada.nf_entrada_id = int.Parse(txtCodigo.Text);
                    // Items are removed before the note row itself is deleted.
                    excluiTodosItem(6);
                    nfEntradaDAO.ExcluirRegistro(rmEntrada, tran);
                    // The boleto check runs with the note id and its result is passed to
                    // ExcluiPagamentos, which receives "E" and the same id.
                    BoletoFechado = VerificaBoletoFechado(Convert.ToInt32(txtCodigo.Text));
                    rmContaPagarReceberDAO.ExcluiPagamentos(tran, "E", Convert.ToInt32(txtCodigo.Text), BoletoFechado);
                    // Only after the commit do the audit entry, form reset and success message
                    // run; a failure before this point skips them.
                    tran.Commit();

                    // The audit row is written after the commit, outside tran. It records the note
                    // number, series and supplier name as shown on the form, before btnNovo_Click
                    // clears them.
                    AuditoriaDAO.InsereRegistro(
                   ConfigRetaguarda.IdUsuario,
                   UteisForms.DataServidor(),
                   "Nota de Entrada",
                   "Excluir a nota de entrada : " + txtNumNota.Text + " série : " + txtSerie.Text + " - " + txtFornecedor.Text,
                   this.Name,
                   "2",
                   UteisEmpresa.IdEmpresa);

                    // Called with null sender and args to reset the form for a new entry.
                    btnNovo_Click(null, null);

                    MessageBox.Show("Nota Fiscal Excluida com sucesso !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
                conexaoSQL_TRAN.Close();
            }
            catch (Exception ex)
            {
                // Any failure, including one during parsing or the commit, ends here with the
                // exception message shown to the user.
                MessageBox.Show("Ocorreu um erro ao excluir a Nota Fiscal !\n" + ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Copies every given value, plus a few read directly from form controls, into a new
        /// NfEntrada and updates the stored row through NfEntradaDAO within tran. Returns true on
        /// success; any exception is rethrown, so false is never returned to the caller.
        /// </summary>
        private bool atualizaNfEntrada(
        int IdNfEntrada,
        int IdEmpresa,
        int IdNaturezaOperacao,
        DateTime? DataEmissao,
        DateTime? DataEntrada,
        int IdFornecedor,
        string ChaveNfe,
        int NumeroNota,
        string Serie,
        string SubSerie,
        decimal ValorProdutos,
        decimal ValorNf,
        decimal ValorFrete,
        decimal ValorIpi,
        decimal ValorDespesas,
        decimal ValorSeguro,
        decimal ValorDesconto,
        decimal ValorIcms,
        decimal ValorIcmsSt,
        decimal ValorIss,
        decimal ValorPis,
        decimal ValorCofins,
        decimal ValorInss,
        decimal ValorBonificacao,
        decimal ValorDespesaFinanceira,
        decimal ValorDiferenca,
        decimal BaseIcms,
        decimal BaseIcmsSt,
        decimal BasePis,
        decimal BaseCofins,
        string SubstituicaoTributacaoNaoIncluso,
        string FreteNaoIncluso,
        string DespesaNaoIncluso,
        string SeguroNaoIncluso,
        string IpiNaoInclusoBaseIcms,
        string FreteNaoInclusoBaseIcms,
        string DespesaNaoInclusoBaseIcms,
        string NfImportada,
        string Observacao,
        string StatusNfEntrada,
        string PautaFiscal,
        string DescontoNaoIncluso,
        string Modelo,
        decimal ValorFreteDigitado,
        decimal ValorDespesasDigitado,
        decimal ValorSeguroDigitado,
        decimal ValorDescontoDigitado,
        decimal ValorFCP,
        decimal ValorFCP_ST,
        decimal ValorICMSDesonerado,
        decimal valor_frete_nao_incluso,
        decimal valor_despesa_nao_incluso,
        decimal valor_seguro_nao_incluso,
        decimal valor_icms_st_nao_incluso)
        {
            bool retorno = false;

            try
            {
                // rmEntradaDAO is bound to conn_TRAN, and the update below passes tran, so both
                // must belong to the same open connection.
                rmEntradaDAO = new NfEntradaDAO(conn_TRAN);
                NfEntrada rmEntrada = new NfEntrada();
                // Defaults to "N" and becomes "S" only when the desonerated-ICMS discount box is
                // checked.
                string desonerar = "N";
                if (ctl_descontar_icms_desonerado.Checked)
                {
                    desonerar = "S";
                }
                rmEntrada.descontar_icms_desonerado = desonerar;
                rmEntrada.nf_entrada_id = IdNfEntrada;
                rmEntrada.fornecedor_id = IdFornecedor;
                rmEntrada.natureza_operacao_id = IdNaturezaOperacao;
                rmEntrada.modelo = Modelo;
                rmEntrada.serie = Serie;
                rmEntrada.subserie = SubSerie;
                rmEntrada.numero_nota = NumeroNota;
                rmEntrada.data_entrada = DataEntrada;
                rmEntrada.data_emissao = DataEmissao;
                rmEntrada.observacao = Observacao;
                rmEntrada.chavenfe = ChaveNfe;
                rmEntrada.base_icms = BaseIcms;
                rmEntrada.base_icms_st = BaseIcmsSt;
                rmEntrada.base_cofins = BaseCofins;
                rmEntrada.base_pis = BasePis;
                rmEntrada.valor_despesa_financeira = ValorDespesaFinanceira;
                rmEntrada.valor_inss = ValorInss;
                rmEntrada.valor_icms = ValorIcms;
                rmEntrada.valor_icms_st = ValorIcmsSt;
                rmEntrada.valor_cofins = ValorCofins;
                rmEntrada.valor_pis = ValorPis;
                rmEntrada.valor_bonificacao = ValorBonificacao;
                rmEntrada.valor_iss = ValorIss;
                rmEntrada.valor_frete = ValorFrete;
                rmEntrada.valor_despesas = ValorDespesas;
                rmEntrada.valor_ipi = ValorIpi;
                rmEntrada.valor_seguro = ValorSeguro;
                rmEntrada.valor_desconto = ValorDesconto;
                rmEntrada.valor_desconto_digitado = ValorDescontoDigitado;
                rmEntrada.valor_seguro_digitado = ValorSeguroDigitado;
                rmEntrada.valor_frete_digitado = ValorFreteDigitado;
                rmEntrada.valor_despesas_digitado = ValorDespesasDigitado;
                rmEntrada.valor_produtos = ValorProdutos;
                rmEntrada.valor_nf = ValorNf;
                rmEntrada.valor_diferenca = ValorDiferenca;
                rmEntrada.substituicao_tributacao_nao_incluso_nf = SubstituicaoTributacaoNaoIncluso;
                rmEntrada.frete_naoincluso_nf = FreteNaoIncluso;
                rmEntrada.despesa_naoincluso_nf = DespesaNaoIncluso;
                rmEntrada.seguro_naoincluso_nf = SeguroNaoIncluso;
                rmEntrada.ipi_naoincluso_baseicms = IpiNaoInclusoBaseIcms;
                rmEntrada.frete_naoincluso_baseicms = FreteNaoInclusoBaseIcms;
                rmEntrada.despesa_naoincluso_baseicms = DespesaNaoInclusoBaseIcms;
                rmEntrada.PautaFiscal = PautaFiscal;
                rmEntrada.desconto_naoincluso_nf = DescontoNaoIncluso;
                rmEntrada.valor_FCP = ValorFCP;
                rmEntrada.valor_FCP_ST = ValorFCP_ST;
                rmEntrada.valor_icms_desonerado = ValorICMSDesonerado;
                rmEntrada.nf_importada = NfImportada;
                rmEntrada.status_nf_entrada = StatusNfEntrada;
                // The user id is written both as usuario_cadastro_id and as usuario_alteracao_id
                // on every update.
                rmEntrada.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                rmEntrada.valor_frete_nao_incluso = valor_frete_nao_incluso;
                rmEntrada.valor_despesas_nao_incluso = valor_despesa_nao_incluso;
                rmEntrada.valor_seguro_nao_incluso = valor_seguro_nao_incluso;
                rmEntrada.valor_icms_st_nao_incluso = valor_icms_st_nao_incluso;
                // The typed ICMS ST value and the two checkbox flags below are read from the form
                // here rather than passed in as parameters.
                rmEntrada.valor_icms_st_digitado = txtValorSTDigitado.Value;
                // The change timestamp comes from UteisForms.DataServidor, not from the local
                // clock.
                rmEntrada.data_ultima_alteracao = UteisForms.DataServidor();
                rmEntrada.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                rmEntrada.nao_atualiza_preco_custo = ctl_nao_atualiza_preco_custo.Checked ? "S" : "N";

                // Every field of the row is rewritten from rmEntrada, so a field left unset on the
                // object is saved with its default value.
                rmEntradaDAO.AtualizarRegistro(rmEntrada, tran);

                retorno = true;
            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }
            return retorno;
        }
        /// <summary>
        /// Looks up a payment method by id and pre-fills the own-cheque or boleto fields with the
        /// given amount and a count of 1. It uses its own short-lived connection, not conn_TRAN,
        /// and the loaded method stays in the rmFormaPagamento field for later cheque and movement
        /// entries.
        /// </summary>
        private void setValores(int IdFormaPagamento, decimal Valor)
        {
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                     // This local DAO takes the same name as the class field, so the field
                     // rmFormaPagamentoDAO is not changed here.
                     FormaPagamentoDAO rmFormaPagamentoDAO = new FormaPagamentoDAO(conn);
                    // The field rmFormaPagamento is overwritten, including with null when no
                    // method is found; gerarChequeProprio and geraContaMovimentacao read it later.
                    rmFormaPagamento = rmFormaPagamentoDAO.LocalizarRegistro(IdFormaPagamento);

                    // When the method is missing, or its destino matches neither branch below, no
                    // form field is changed.
                    if (rmFormaPagamento != null)
                    {
                        //CHEQUE PROPRIO
                        if (rmFormaPagamento.destino == "3")
                        {
                            // Valor.ToString uses the current culture's decimal separator.
                            txtValorChequeProprio.Text = Valor.ToString();
                            txtQuantidadeCh.Text = "1";
                        }

                        //BOLETO
                        if (rmFormaPagamento.destino == "2")
                        {
                            txtValorFatura.Text = Valor.ToString();
                            txtQtdeParcelas.Text = "1";
                        }

                    }
                    conexaoSQL.Close();
                }
            }
            catch (Exception ex)
            {
                // Lookup errors are only shown; the caller continues as if the form had not been
                // filled.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Turns each gridFatura row into one payable record by calling geraFatura with the row's
        /// 16 cells in fixed column order. It has no try block, so any parse or insert error stops
        /// the loop and propagates. Rows inserted before the failure remain in tran until the
        /// caller commits or rolls back.
        /// </summary>
        private void gravaFatura()
        {
            for (int i = 0; i <= gridFatura.Rows.Count - 1; i++)
            {
                // Value.ToString throws on a null cell, so every one of columns 0 to 15 must be
                // filled in every row.
                string Tipo = gridFatura.Rows[i].Cells[0].Value.ToString();
                int IdPessoa = Convert.ToInt32(gridFatura.Rows[i].Cells[1].Value.ToString());
                int IdPlanoConta = Convert.ToInt32(gridFatura.Rows[i].Cells[2].Value.ToString());
                int IdCentroReceita = Convert.ToInt32(gridFatura.Rows[i].Cells[3].Value.ToString());
                int IdDepartamento = Convert.ToInt32(gridFatura.Rows[i].Cells[4].Value.ToString());
                int IdTipoDocumento = Convert.ToInt32(gridFatura.Rows[i].Cells[5].Value.ToString());
                int IdNfEntrada = Convert.ToInt32(gridFatura.Rows[i].Cells[6].Value.ToString());
                int IdNfSaida = Convert.ToInt32(gridFatura.Rows[i].Cells[7].Value.ToString());
                DateTime DataLancamento = Convert.ToDateTime(gridFatura.Rows[i].Cells[8].Value.ToString());
                DateTime DataEmissao = Convert.ToDateTime(gridFatura.Rows[i].Cells[9].Value.ToString());
                DateTime DataVencimento = Convert.ToDateTime(gridFatura.Rows[i].Cells[10].Value.ToString());
                string NumeroDocumento = gridFatura.Rows[i].Cells[11].Value.ToString();
                decimal ValorNota = Convert.ToDecimal(gridFatura.Rows[i].Cells[12].Value.ToString());
                decimal ValorDocumento = Convert.ToDecimal(gridFatura.Rows[i].Cells[13].Value.ToString());
                decimal Valor = Convert.ToDecimal(gridFatura.Rows[i].Cells[14].Value.ToString());
                int IdContaBancaria = Convert.ToInt32(gridFatura.Rows[i].Cells[15].Value.ToString());
                // The cost-centre id is always 0 for invoice-generated payables.
                int IdCentroCusto = 0;
                geraFatura(Tipo, IdPessoa, IdPlanoConta, IdCentroReceita, IdDepartamento, IdTipoDocumento, IdNfEntrada, IdNfSaida
                    , DataLancamento, DataEmissao, DataVencimento, NumeroDocumento, ValorNota, ValorDocumento, Valor, IdContaBancaria, IdCentroCusto);
            }
        }
        /// <summary>
        /// Builds a payable ("P") ContaPagarReceber from the given values and inserts it within
        /// tran through rmContaPagarReceberDAO. Both come from the shared fields, so the caller
        /// must have set them up, as excluirRegistro does.
        /// </summary>
        private void geraFatura(string Tipo, int IdPessoa, int IdPlanoConta, int IdCentroReceita, int IdDepartamento, int IdTipoDocumento, int IdNfEntrada, 
            int IdNfSaida, DateTime DataLancamento, DateTime DataEmissao, DateTime DataVencimento, string NumeroDocumento, decimal ValorNota, 
            decimal ValorDocumento, decimal Valor, int IdContaBancaria, int IdCentroCusto)
        {
            // The shared rmContaPagarReceber field is replaced on each call, so after a loop it
            // holds only the last row inserted.
            rmContaPagarReceber = new ContaPagarReceber();

            rmContaPagarReceber.tipo = Tipo;
            rmContaPagarReceber.pessoa_id = IdPessoa;
            rmContaPagarReceber.plano_conta_id = IdPlanoConta;
            rmContaPagarReceber.centro_receita_id = IdCentroReceita;
            rmContaPagarReceber.departamento_id = IdDepartamento;
            rmContaPagarReceber.tipo_documento_id = IdTipoDocumento;
            rmContaPagarReceber.nf_entrada_id = IdNfEntrada;
            rmContaPagarReceber.nf_saida_id = IdNfSaida;
            rmContaPagarReceber.data_lancamento = DataLancamento;
            rmContaPagarReceber.data_emissao = DataEmissao;
            rmContaPagarReceber.data_vencimento = DataVencimento;
            // A new payable starts unpaid: no payment or return date, and discount, interest, paid
            // and updated values all zero.
            rmContaPagarReceber.data_pagamento = null;
            rmContaPagarReceber.data_devolucao = null;
            rmContaPagarReceber.numero_documento = NumeroDocumento;
            rmContaPagarReceber.valor_nota = ValorNota;
            rmContaPagarReceber.valor_documento = ValorDocumento;
            rmContaPagarReceber.valor = Valor;
            rmContaPagarReceber.valor_desconto = 0;
            rmContaPagarReceber.valor_juros = 0;
            rmContaPagarReceber.valor_pago = 0;
            rmContaPagarReceber.valor_atualizado = 0;
            rmContaPagarReceber.conta_bancaria_id = IdContaBancaria;
            rmContaPagarReceber.agencia = "";
            rmContaPagarReceber.banco_id = 0;
            rmContaPagarReceber.emitente_id = 0;
            rmContaPagarReceber.local_pagamento_id = 0;
            // The observation text is built from the note number and supplier name currently on
            // the form.
            rmContaPagarReceber.observacao = "Fatura gerada para a compra NF: " + txtNumNota.Text + " - " + txtFornecedor.Text;
            rmContaPagarReceber.conciliado = "N";
            rmContaPagarReceber.cheque_devolvido = "N";
            rmContaPagarReceber.alinea = "";
            rmContaPagarReceber.receber_pagar = "P";
            rmContaPagarReceber.forma_pagamento_id = 0;
            rmContaPagarReceber.conta_pagar_receber_filha_id = 0;
            rmContaPagarReceber.conta_emitente = "";
            rmContaPagarReceber.sincronizado = "S";
            rmContaPagarReceber.empresa_id = UteisEmpresa.IdEmpresa;
            

                    try
                    {
                        // Null is passed for the rateio, so these payables get no distribution
                        // record, unlike the own-cheque entries.
                        rmContaPagarReceberDAO.InserirRegistro(rmContaPagarReceber, null,tran);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
        }
        /// <summary>
        /// Creates one payable for each row of gridChequeProprio, using column 0 as the cheque
        /// number, 1 as the amount and 2 as the due date. rmFormaPagamento must already be loaded,
        /// for example by setValores; if it is null, reading its ids throws before the helper is
        /// called.
        /// </summary>
        private void gerarChequeProprio()
        {
            for (int i = 0; i <= gridChequeProprio.Rows.Count - 1; i++)
            {
                string NumeroDocumento = gridChequeProprio.Rows[i].Cells[0].Value.ToString();
                decimal Valor = Convert.ToDecimal(gridChequeProprio.Rows[i].Cells[1].Value.ToString());
                DateTime Vencimento = Convert.ToDateTime(gridChequeProprio.Rows[i].Cells[2].Value.ToString());
                // The helper returns false rather than throwing on insert errors, and this loop
                // does not check that value, so it moves on to the next row.
                gerarContasPagarChequeProprio(NumeroDocumento, Valor, Vencimento, rmFormaPagamento.plano_conta_compra_id, rmFormaPagamento.centro_custo_compra_id, rmFormaPagamento.departamento_compra_id, rmFormaPagamento.tipo_documento_id_compra_id);
            }
        }
        /// <summary>
        /// Inserts one own-cheque payable of type "CHE" for the current note and supplier, with a
        /// rateio sending 100 percent to the payment method's centro_custo_compra_id. Any error is
        /// shown in a message box and turned into a false return instead of being propagated.
        /// </summary>
        private bool gerarContasPagarChequeProprio(string NumeroDocumento, decimal Valor, DateTime Vencimento, int IdplanoConta, int IdCentroReceita, int IdDepartamento, int IdTipoDocumento)
        {
            bool retorno = true;
            try
            {
                rmContaPagarReceber = new ContaPagarReceber();
                rmContaPagarReceber.tipo = "CHE";
                // The supplier code and note id are parsed from the form; empty or non-numeric
                // text throws and leads to the false return.
                rmContaPagarReceber.pessoa_id = int.Parse(txtCodFornecedor.Text);
                rmContaPagarReceber.plano_conta_id = IdplanoConta;
                rmContaPagarReceber.centro_receita_id = IdCentroReceita;
                rmContaPagarReceber.departamento_id = IdDepartamento;
                rmContaPagarReceber.tipo_documento_id = IdTipoDocumento;
                rmContaPagarReceber.nf_entrada_id = Convert.ToInt32(txtCodigo.Text);
                rmContaPagarReceber.nf_saida_id = 0;
                // Both the launch date and the emission date are taken from the note's emission
                // date on the form; only the due date varies per cheque.
                rmContaPagarReceber.data_lancamento = Convert.ToDateTime(txtEmissao.Text);
                rmContaPagarReceber.data_emissao = Convert.ToDateTime(txtEmissao.Text);
                rmContaPagarReceber.data_vencimento = Vencimento;
                rmContaPagarReceber.data_pagamento = null;
                rmContaPagarReceber.data_devolucao = null;
                rmContaPagarReceber.numero_documento = NumeroDocumento;
                // valor_nota holds the total of all own cheques, while valor_documento and valor
                // hold this single cheque's amount.
                rmContaPagarReceber.valor_nota = txtValorChequeProprio.Value;
                rmContaPagarReceber.valor_documento = Valor;
                rmContaPagarReceber.valor = Valor;
                rmContaPagarReceber.valor_desconto = 0;
                rmContaPagarReceber.valor_juros = 0;
                rmContaPagarReceber.valor_pago = 0;
                // Unlike geraFatura, the updated value starts at the cheque amount instead of
                // zero.
                rmContaPagarReceber.valor_atualizado = Valor;
                // The unboxing cast throws when no bank account is selected, since SelectedValue
                // is then null.
                rmContaPagarReceber.conta_bancaria_id = (Int32)txtContaBancaria.SelectedValue;
                rmContaPagarReceber.agencia = "";
                rmContaPagarReceber.banco_id = 0;
                rmContaPagarReceber.emitente_id = 0;
                rmContaPagarReceber.local_pagamento_id = 0;
                rmContaPagarReceber.observacao = "Cheque Emitido de Nº: " + NumeroDocumento + " para a compra NF: " + txtNumNota.Text + " - " + txtFornecedor.Text;
                rmContaPagarReceber.conciliado = "N";
                rmContaPagarReceber.cheque_devolvido = "N";
                rmContaPagarReceber.alinea = "";
                rmContaPagarReceber.receber_pagar = "P";
                rmContaPagarReceber.pagamento_id = 0;
                rmContaPagarReceber.forma_pagamento_id = 0;
                rmContaPagarReceber.conta_emitente = "";
                rmContaPagarReceber.valor_atual = 0;
                rmContaPagarReceber.conta_pagar_receber_filha_id = 0;
                rmContaPagarReceber.empresa_id = UteisEmpresa.IdEmpresa;
                rmContaPagarReceber.sincronizado = "S";

                // A single rateio line with 100 percent puts the whole cheque on one cost centre.
                ContaPagarReceberRateio rmContaPagarReceberRateio = new ContaPagarReceberRateio();
                rmContaPagarReceberRateio.IdCentroCusto = rmFormaPagamento.centro_custo_compra_id;
                rmContaPagarReceberRateio.Percentual = 100;

                
                    try
                    {
                        // The insert runs within the shared tran on rmContaPagarReceberDAO, which
                        // the caller must have prepared.
                        rmContaPagarReceberDAO.InserirRegistro(rmContaPagarReceber, rmContaPagarReceberRateio,tran);
                    }
                    catch (Exception)
                    {
                        // The inner catch marks failure and rethrows to the outer catch, which
                        // produces the message and the false return.
                        retorno = false;
                        throw;
                    }
            }
            catch (Exception ex)
            {
                // The message box appears once per failing cheque, because the calling loop
                // carries on with the next row.
                MessageBox.Show(" Erro :: " + ex.Message);
                retorno = false;

            }

            return retorno;
        }
        /// <summary>
        /// Settles each third-party cheque listed in gridChequeTerceiro against this note. Column 0
        /// holds the conta_pagar_receber id, and every cheque uses the same payment date and
        /// payment method. The first failure stops the loop and is rethrown.
        /// </summary>
        private void gerarChequeTerceiros(DateTime DataPagamento, int IdFormaPagamento)
        {
            try
            {
                    for (int i = 0; i <= gridChequeTerceiro.Rows.Count - 1; i++)
                    {
                        // Convert.ToInt32 on a null cell gives 0, which is then passed on as the
                        // id to settle.
                        int IdContaPagarReceber = Convert.ToInt32(gridChequeTerceiro.Rows[i].Cells[0].Value);
                        compensarCheque(IdContaPagarReceber, IdFormaPagamento, DataPagamento);
                    }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Marks one third-party cheque as paid by this note through pagaChequeTerceiro within
        /// tran. Returns true or throws; it never returns false.
        /// </summary>
        private bool compensarCheque(int IdContaPagarReceber, int IdFormaPagamento, DateTime DataCompensacao)
        {
            bool retorno = true;
            try
            {
                // Only the id, payment date, payment method, observation and note links are set;
                // the DAO receives an otherwise empty object.
                rmContaPagarReceber = new ContaPagarReceber();
                rmContaPagarReceber.data_pagamento = DataCompensacao;
                rmContaPagarReceber.forma_pagamento_id = IdFormaPagamento;
                rmContaPagarReceber.observacao = "Compra NF: " + txtNumNota.Text + " - " + txtFornecedor.Text;
                rmContaPagarReceber.conta_pagar_receber_id = IdContaPagarReceber;
                rmContaPagarReceber.nf_entrada_id = Convert.ToInt32(txtCodigo.Text);
                rmContaPagarReceber.nf_saida_id = 0;
                rmContaPagarReceber.pagamento_id = 0;
                
                    rmContaPagarReceberDAO.pagaChequeTerceiro(rmContaPagarReceber,tran);
              

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// Records the purchase payment as a debit movement on the payment method's purchase bank
        /// account, within tran. It does nothing when rmFormaPagamento has not been loaded, so
        /// setValores or another loader must run first for the entry to be written.
        /// </summary>
        private void geraContaMovimentacao(DateTime Data, decimal Valor, int IdFormaPagamento)
        {
            try
            {
                if (rmFormaPagamento != null)
                {
                    rmContaMovimentacao = new ContaMovimentacao();

                    // Plan account, bank account and cost centre all come from the loaded payment
                    // method's purchase settings, not from the form.
                    rmContaMovimentacao.plano_conta_id = rmFormaPagamento.plano_conta_compra_id;
                    rmContaMovimentacao.conta_bancaria_id = rmFormaPagamento.conta_bancaria_compra_Id;
                    rmContaMovimentacao.pagamento_id = 0;
                    rmContaMovimentacao.centro_receita_id = 0;
                    rmContaMovimentacao.centro_custo_id = rmFormaPagamento.centro_custo_compra_id;
                    rmContaMovimentacao.data_lancamento = Data;
                    // The movement is a pure debit: the full Valor goes to valor_debito and
                    // valor_credito is 0.
                    rmContaMovimentacao.valor_debito = Valor;
                    rmContaMovimentacao.valor_credito = 0;
                    rmContaMovimentacao.observacao = "Compra NF: " + txtNumNota.Text + " - " + txtFornecedor.Text;                    
                    rmContaMovimentacao.historico_id = 2;
                    rmContaMovimentacao.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    rmContaMovimentacao.conta_pagar_receber_id = 0;
                    rmContaMovimentacao.nf_entrada_id = Convert.ToInt32(txtCodigo.Text);
                    rmContaMovimentacao.nf_saida_id = 0;
                    // The competence date is the same as the launch date.
                    rmContaMovimentacao.data_competencia = Data;
                    rmContaMovimentacao.conta_movimentacao_transferencia_id = 0;
                    rmContaMovimentacao.empresa_id = UteisEmpresa.IdEmpresa;
                    rmContaMovimentacao.forma_pagamento_id = IdFormaPagamento;

                        // The insert uses the shared rmContaMovimentacaoDAO and tran, so both must
                        // be bound to the open conn_TRAN.
                        rmContaMovimentacaoDAO.InserirRegistro(rmContaMovimentacao,tran);
                }

            }
            catch (Exception ex)
            {
                throw ex;

            }
        }
        /// <summary>
        /// Lets the user pick third-party cheques for an open, ordinary note and shows them in
        /// gridChequeTerceiro with their total.
        /// </summary>
        private void btnLocalizarChequeTerceiro_Click(object sender, EventArgs e)
        {
            // The message states that for energy, freight or telecom notes only finalizing the
            // note is needed, so these four model codes stop here before anything else is checked.
            if (txtModelo.Text == "06" || txtModelo.Text == "21" || txtModelo.Text == "22" || txtModelo.Text == "29")
            {
                MessageBox.Show("Para notas de Energia , Frete ou Telecomunicação : Somente é necessario finalizar a nota.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // A closed note cannot receive cheques; this check reads the status label, not the
            // database.
            if (lblSituacaoNota.Text == "Fechada")
            {
                MessageBox.Show("Nota Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            FrmPesquisaChequeTerceiros f = new FrmPesquisaChequeTerceiros();
            // ShowDialog blocks until the search form closes. Its chosen cheques come back through
            // the static ContaPagarReceberDAO.listaChequesTerceiros rather than through the form
            // object.
            f.ShowDialog();
            gridChequeTerceiro.DataSource = ContaPagarReceberDAO.listaChequesTerceiros;
            // Column formatting and the total run only when rows were returned; with an empty
            // result the grid is rebound but txtTotalChequeTerceiro keeps its previous text.
            if (gridChequeTerceiro.RowCount > 0)
            {
                formataChequeTerceiro();
                txtTotalChequeTerceiro.Text = TotalChequeTerceiros().ToString();
            }

        }

    }
}
