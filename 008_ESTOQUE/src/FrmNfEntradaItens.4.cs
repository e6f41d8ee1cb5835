/*
 * Copies an incoming invoice's header fields, totals and option checkboxes from the open form
 * named "FrmNfEntradaDetalhe" into this form's fields, then builds the nfEntrada record from them
 * and inserts or updates it within the shared transaction tran. carregaDadosNf has to run before
 * SalvarRegistro, because SalvarRegistro reads only the fields that carregaDadosNf fills, never
 * the other form's controls. Checkbox states become "S" or "N" strings that are stored unchanged
 * on the record. Most totals are saved as the header value plus this form's item value. For
 * expenses, freight, insurance and ICMS ST, the item amount goes to either the regular or the
 * not-included total, depending on the current checkbox. A text-change handler recalculates the
 * financial expense, the debits and the net cost as a percentage is typed.
 */
using System;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using BLL;
using DAO;
using FORMSPADRAO;


namespace ESTOQUE
{
    public partial class FrmNfEntradaItens : Form
    {
        /// <summary>
        /// METODO QUE TRAS OS VALORES DA NFENTRADA
        /// </summary>
        private void carregaDadosNf()
        {
            // Any failure while reading is only shown in a message box. Fields assigned before the
            // failing line keep their new values, and fields after it keep whatever they held
            // before.
            try
            {

                // This checks only that some form is open. If "FrmNfEntradaDetalhe" is not among
                // them, the OpenForms indexer returns null, and the first Controls access throws
                // into the catch below.
                if (Application.OpenForms.Count > 0)
                {
                    var nota_entrada = Application.OpenForms["FrmNfEntradaDetalhe"];
                    // An empty code yields IdNota 0, which SalvarRegistro takes to mean the record
                    // must be inserted rather than updated.
                    if (((TextBox)nota_entrada.Controls["gbCabecalho"].Controls["txtCodigo"]).Text == "")
                    {
                        IdNota = 0;
                    }
                    else
                    {
                        IdNota = int.Parse(((TextBox)nota_entrada.Controls["gbCabecalho"].Controls["txtCodigo"]).Text);
                    }

                    // int.Parse throws FormatException on empty or non-numeric text, so the
                    // supplier, the note number and the operation nature all need a numeric value
                    // before loading succeeds.
                    IdFornecedor = int.Parse(((TextBox)nota_entrada.Controls["gbCabecalho"].Controls["txtCodFornecedor"]).Text);
                    Modelo = ((TextBox)nota_entrada.Controls["gbCabecalho"].Controls["txtModelo"]).Text;
                    Estado = ((TextBox)nota_entrada.Controls["gbCabecalho"].Controls["txtEstado"]).Text;
                    Serie = ((TextBox)nota_entrada.Controls["gbCabecalho"].Controls["txtSerie"]).Text;
                    SubSerie = ((TextBox)nota_entrada.Controls["gbCabecalho"].Controls["txtSubSerie"]).Text;
                    NumNota = int.Parse(((TextBox)nota_entrada.Controls["gbCabecalho"].Controls["txtNumNota"]).Text);
                    IdNaturezaOperacao = int.Parse(((TextBox)nota_entrada.Controls["gbCabecalho"].Controls["txtNaturezaOperacao"]).Text);
                    NomeNaturezaOperacao = ((Label)nota_entrada.Controls["gbCabecalho"].Controls["lblNatureza"]).Text;
                    // The date pickers are read through their Text and converted with
                    // Convert.ToDateTime, so the parse follows the current culture's date format.
                    DataEmissao = Convert.ToDateTime(((DateTimePicker)nota_entrada.Controls["gbCabecalho"].Controls["txtEmissao"]).Text);
                    DataEntrada = Convert.ToDateTime(((DateTimePicker)nota_entrada.Controls["gbCabecalho"].Controls["txtEntrada"]).Text);
                    // The observation box lives in the tabObservacao page inside pgNotaEntrada,
                    // not in gbCabecalho like the other header fields.
                    if (((RichTextBox)nota_entrada.Controls["pgNotaEntrada"].Controls["tabObservacao"].Controls["txtInfoNf"]).Text != "")
                    {
                        Obs = ((RichTextBox)nota_entrada.Controls["pgNotaEntrada"].Controls["tabObservacao"].Controls["txtInfoNf"]).Text;
                    }
                    else
                    {
                        Obs = "";
                    }
                    if (((TextBox)nota_entrada.Controls["gbCabecalho"].Controls["txtChaveNfe"]).Text != "")
                    {
                        ChaveNfe = ((TextBox)nota_entrada.Controls["gbCabecalho"].Controls["txtChaveNfe"]).Text;
                    }
                    else
                    {
                        ChaveNfe = "";
                    }

                    // The FCP and exempted-ICMS values read here are later added to this form's
                    // matching ctl_ controls when the record is saved.
                    valor_fcp = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtValorFCP"]).Value;
                    valor_fcp_ST = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtValorFCP_ST"]).Value;
                    valor_icms_desonerado = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtValorICMSDesonerado"]).Value;

                    // These totals from the tabTotais page are the base amounts that
                    // SalvarRegistro adds this form's item values to. For example, a stored
                    // BaseIcms of 500 plus a txtBaseIcms of 100 saves 600.
                    BaseIcms = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtBaseIcms"]).Value;
                    SubTotal = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtSubTotal"]).Value;
                    BaseIcmsSt = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtBaseIcmsSt"]).Value;
                    BaseCofins = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtBaseCofins"]).Value;
                    BasePis = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtBasePis"]).Value;
                    DespesaFinanceira = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtDespesaFinanceira"]).Value;
                    Inss = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtInss"]).Value;
                    Icms = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtIcms"]).Value;
                    IcmsSt = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtIcmsSt"]).Value;
                    Cofins = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtCofins"]).Value;
                    Pis = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtPis"]).Value;
                    Bonificacao = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtBonificacao"]).Value;
                    Iss = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtIss"]).Value;
                    Frete = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtFrete"]).Value;
                    Despesas = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtDespesas"]).Value;
                    Ipi = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtIpi"]).Value;
                    Seguro = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtSeguro"]).Value;
                    Desconto = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtDescontos"]).Value;
                    TotalProduto = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtTotalProduto"]).Value;
                    TotalNota = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtTotalNota"]).Value;
                    Diferenca = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtDiferenca"]).Value;

                    // The typed values in GroupBox5 are copied to the record as they are, with no
                    // item value added.
                    SeguroDigitado = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabParametrizacao"].Controls["GroupBox5"].Controls["txtSeguroDigitado"]).Value;
                    DespesasDigitado = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabParametrizacao"].Controls["GroupBox5"].Controls["txtDespesasDigitado"]).Value;
                    ValorSTDigitado = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabParametrizacao"].Controls["GroupBox5"].Controls["txtValorSTDigitado"]).Value;
                    FreteDigitado = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabParametrizacao"].Controls["GroupBox5"].Controls["txtFreteDigitado"]).Value;
                    DescontoDigitado = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabParametrizacao"].Controls["GroupBox5"].Controls["txtDescontoDigitado"]).Value;


                    // Every checkbox from here on is turned into "S" when checked and "N"
                    // otherwise, and SalvarRegistro copies those strings straight into the record.
                    if (((CheckBox)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["txtImportada"]).Checked)
                    {
                        _NotaImportada = "S";
                    }
                    else
                    {
                        _NotaImportada = "N";
                    }


                    if (((CheckBox)nota_entrada.Controls["pgNotaEntrada"].Controls["tabTotais"].Controls["ctl_descontar_icms_desonerado"]).Checked)
                    {
                        _DescontarICMSDesonerado = "S";
                    }
                    else
                    {
                        _DescontarICMSDesonerado = "N";
                    }



                    // PautaFiscal sits directly on tabParametrizacao, while the checkboxes that
                    // follow are nested one level deeper, in gbNaoBase or gbNaoNf.
                    if (((CheckBox)nota_entrada.Controls["pgNotaEntrada"].Controls["tabParametrizacao"].Controls["txtPautaFiscal"]).Checked)
                    {
                        PautaFiscal = "S";
                    }
                    else
                    {
                        PautaFiscal = "N";
                    }

                    if (((CheckBox)nota_entrada.Controls["pgNotaEntrada"].Controls["tabParametrizacao"].Controls["gbNaoBase"].Controls["txtIpiNaoBc"]).Checked)
                    {
                        IpiNaoBc = "S";
                    }
                    else
                    {
                        IpiNaoBc = "N";
                    }

                    if (((CheckBox)nota_entrada.Controls["pgNotaEntrada"].Controls["tabParametrizacao"].Controls["gbNaoBase"].Controls["txtFreteNaoBc"]).Checked)
                    {
                        FreteNaoBc = "S";
                    }
                    else
                    {
                        FreteNaoBc = "N";
                    }

                    if (((CheckBox)nota_entrada.Controls["pgNotaEntrada"].Controls["tabParametrizacao"].Controls["gbNaoBase"].Controls["txtDespesasNaoBC"]).Checked)
                    {
                        DespesasNaoBC = "S";
                    }
                    else
                    {
                        DespesasNaoBC = "N";
                    }

                    if (((CheckBox)nota_entrada.Controls["pgNotaEntrada"].Controls["tabParametrizacao"].Controls["gbNaoBase"].Controls["txtSeguroNaoBc"]).Checked)
                    {
                        SeguroNaoBc = "S";
                    }
                    else
                    {
                        SeguroNaoBc = "N";
                    }

                    // These gbNaoNf flags are saved on the record. SalvarRegistro decides where
                    // each item amount goes from this form's own checkboxes, not from these
                    // fields.
                    if (((CheckBox)nota_entrada.Controls["pgNotaEntrada"].Controls["tabParametrizacao"].Controls["gbNaoNf"].Controls["txtFreteNaoNf"]).Checked)
                    {
                        FreteNaoNf = "S";
                    }
                    else
                    {
                        FreteNaoNf = "N";
                    }
                    if (((CheckBox)nota_entrada.Controls["pgNotaEntrada"].Controls["tabParametrizacao"].Controls["gbNaoNf"].Controls["txtSubNaoNf"]).Checked)
                    {
                        SubNaoNf = "S";
                    }
                    else
                    {
                        SubNaoNf = "N";
                    }
                    if (((CheckBox)nota_entrada.Controls["pgNotaEntrada"].Controls["tabParametrizacao"].Controls["gbNaoNf"].Controls["txtDespesasNaoNf"]).Checked)
                    {
                        DespesasNaoNf = "S";
                    }
                    else
                    {
                        DespesasNaoNf = "N";
                    }
                    if (((CheckBox)nota_entrada.Controls["pgNotaEntrada"].Controls["tabParametrizacao"].Controls["gbNaoNf"].Controls["txtSeguroNaoNf"]).Checked)
                    {
                        SeguroNaoNf = "S";
                    }
                    else
                    {
                        SeguroNaoNf = "N";
                    }
                    if (((CheckBox)nota_entrada.Controls["pgNotaEntrada"].Controls["tabParametrizacao"].Controls["gbNaoNf"].Controls["txtDescontoNaoIncluso"]).Checked)
                    {
                        DescontoNaoIncluso = "S";
                    }
                    else
                    {
                        DescontoNaoIncluso = "N";
                    }

                    if (((CheckBox)nota_entrada.Controls["pgNotaEntrada"].Controls["tabParametrizacao"].Controls["gbNaoNf"].Controls["ctl_nao_atualiza_preco_custo"]).Checked)
                    {
                        NaoAtualizaPrecoCusto = "S";
                    }
                    else
                    {
                        NaoAtualizaPrecoCusto = "N";
                    }

                    // The not-included totals read here are the starting amounts that
                    // SalvarRegistro raises or lowers by this form's item values.
                    IcmsStNI = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabParametrizacao"].Controls["GroupBox5"].Controls["ctl_valor_icms_st_nao_incluso"]).Value;
                    DespesasNI = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabParametrizacao"].Controls["GroupBox5"].Controls["ctl_valor_despesas_nao_incluso"]).Value;
                    FreteNI = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabParametrizacao"].Controls["GroupBox5"].Controls["ctl_valor_frete_nao_incluso"]).Value;
                    SeguroNI = ((MaskedNumber.MaskedNumber)nota_entrada.Controls["pgNotaEntrada"].Controls["tabParametrizacao"].Controls["GroupBox5"].Controls["ctl_valor_seguro_nao_incluso"]).Value;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// METODO QUE SALVA OS VALORES DA NOTA NA NFENTRADA
        /// </summary>
        /// <returns></returns>
        private bool SalvarRegistro()
        {
            // result becomes true only after the insert or update returns. Any exception is
            // rethrown instead of producing false, so the caller gets either true or an exception.
            bool result = false;
            try
            {
                // The DAO is built on conn_TRAN, and every write below passes tran. This method
                // neither commits nor rolls back, so the caller controls the transaction's
                // outcome.
                NfEntradaDAO nem = new NfEntradaDAO(conn_TRAN);

                try
                {
                    //GERA O OBJETO FORNECEDORES
                    this.nfEntrada.fornecedor_id = this.IdFornecedor;
                    // The emitter type is fixed at "1" on every save, whatever the detail form
                    // shows.
                    this.nfEntrada.tipo_emitente = "1";

                    // INDICA SE NÃO DEVE ATUALIZAR O PRECO E CUSTO DA NOTA BLOQUEADO PARA ICMS ST DE SAIDA
                    this.nfEntrada.nao_atualiza_preco_custo = this.NaoAtualizaPrecoCusto;

                    //DESCONTAR O ICMS DESONERADA
                    this.nfEntrada.descontar_icms_desonerado = this._DescontarICMSDesonerado;

                    this.nfEntrada.natureza_operacao_id = IdNaturezaOperacao;

                    nfEntrada.modelo = this.Modelo;
                    nfEntrada.serie = Serie;
                    nfEntrada.subserie = SubSerie;
                    nfEntrada.numero_nota = NumNota;
                    nfEntrada.data_entrada = DataEntrada;
                    nfEntrada.data_emissao = DataEmissao;
                    nfEntrada.observacao = Obs;
                    nfEntrada.chavenfe = ChaveNfe;

                    // Each of these nine totals is the header value loaded by carregaDadosNf plus
                    // the matching value on this form.
                    nfEntrada.base_icms = BaseIcms + txtBaseIcms.Value;
                    nfEntrada.base_icms_st = BaseIcmsSt + txtBaseCalcSt.Value;
                    nfEntrada.base_cofins = BaseCofins + txtBaseCofins.Value;
                    nfEntrada.base_pis = BasePis + txtBasePis.Value;
                    nfEntrada.valor_despesa_financeira = DespesaFinanceira + txtValorDespFinanceira.Value;
                    nfEntrada.valor_inss = Inss + txtValorInss.Value;
                    nfEntrada.valor_icms = Icms + txtValorIcms.Value;
                    nfEntrada.valor_cofins = Cofins + txtValorCofins.Value;
                    nfEntrada.valor_pis = Pis + txtValorPis.Value;
                    // Bonus and ISS take only the header values, with nothing added from this
                    // form.
                    nfEntrada.valor_bonificacao = Bonificacao;
                    nfEntrada.valor_iss = Iss;

                    // These default to 0, so that when a matching _ant flag is not "S" nothing is
                    // taken away from the opposite total below.
                    decimal despesa = 0;
                    decimal frete = 0;
                    decimal seguro = 0;
                    decimal subtributaria = 0;


                    // When an _ant flag is "S", this form's amount for that charge is held here
                    // and later subtracted from whichever total the current checkbox does not
                    // choose.
                    if (DespesasNaoNf_ant == "S")
                    {
                        despesa = txtValorDespesas.Value;
                    }

                    if (FreteNaoNf_ant == "S")
                    {
                        frete = txtValorFrete.Value;
                    }

                    if (SeguroNaoNf_ant == "S")
                    {
                        seguro = txtValorSeguro.Value;
                    }

                    if (SubNaoNf_ant == "S")
                    {
                        subtributaria = txtValorIcmsSt.Value;
                    }

                    // Checked sends the item expense to the not-included total. For example, with
                    // Despesas 100, DespesasNI 30, item 10 and DespesasNaoNf_ant "S", checked
                    // saves 40 not included and 90 regular, while unchecked saves 20 not included
                    // and 110 regular.
                    if (txtDespesasNaoNf.Checked)
                    {
                        nfEntrada.valor_despesas_nao_incluso = DespesasNI + txtValorDespesas.Value;
                        nfEntrada.valor_despesas = Despesas - despesa;

                    }
                    else
                    {
                        nfEntrada.valor_despesas_nao_incluso = DespesasNI - despesa;
                        nfEntrada.valor_despesas = Despesas + txtValorDespesas.Value;
                    }

                    // Freight follows the same rule as expenses, using txtFreteNaoNf,
                    // FreteNaoNf_ant and txtValorFrete.
                    if (txtFreteNaoNf.Checked)
                    {
                        nfEntrada.valor_frete_nao_incluso = FreteNI + txtValorFrete.Value;
                        nfEntrada.valor_frete = Frete - frete;
                    }
                    else
                    {
                        nfEntrada.valor_frete_nao_incluso = FreteNI - frete;
                        nfEntrada.valor_frete = Frete + txtValorFrete.Value;
                    }

                    // Insurance follows the same rule, using txtSeguroNaoNf, SeguroNaoNf_ant and
                    // txtValorSeguro.
                    if (txtSeguroNaoNf.Checked)
                    {
                        nfEntrada.valor_seguro_nao_incluso = SeguroNI + txtValorSeguro.Value;
                        nfEntrada.valor_seguro = Seguro - seguro;
                    }
                    else
                    {
                        nfEntrada.valor_seguro_nao_incluso = SeguroNI - seguro;
                        nfEntrada.valor_seguro = Seguro + txtValorSeguro.Value;
                    }

                    //VALOR SUBSTITUIÇÃO TRIBUTARIA
                    if (txtSubNaoNf.Checked)
                    {
                        nfEntrada.valor_icms_st_nao_incluso = IcmsStNI + txtValorIcmsSt.Value;
                        nfEntrada.valor_icms_st = IcmsSt - subtributaria;
                    }
                    else
                    {
                        nfEntrada.valor_icms_st_nao_incluso = IcmsStNI - subtributaria;
                        nfEntrada.valor_icms_st = IcmsSt + txtValorIcmsSt.Value;
                    }

                    // IPI and discount are always the header value plus this form's value, with no
                    // not-included split.
                    nfEntrada.valor_ipi = Ipi + txtValorIpi.Value;
                    nfEntrada.valor_desconto = Desconto + txtValorDesconto.Value;
                    nfEntrada.valor_desconto_digitado = DescontoDigitado;
                    nfEntrada.valor_seguro_digitado = SeguroDigitado;
                    nfEntrada.valor_frete_digitado = FreteDigitado;
                    nfEntrada.valor_despesas_digitado = DespesasDigitado;
                    nfEntrada.valor_icms_st_digitado = ValorSTDigitado;
                    // The product total, note total and difference are copied from the header as
                    // loaded, without adding this form's values.
                    nfEntrada.valor_produtos = TotalProduto;
                    nfEntrada.valor_nf = TotalNota;
                    nfEntrada.valor_diferenca = Diferenca;
                    // The "S"/"N" option flags captured by carregaDadosNf are stored as they are,
                    // so the saved record mirrors the detail form's checkboxes.
                    nfEntrada.substituicao_tributacao_nao_incluso_nf = SubNaoNf;
                    nfEntrada.frete_naoincluso_nf = FreteNaoNf;
                    nfEntrada.despesa_naoincluso_nf = DespesasNaoNf;
                    nfEntrada.seguro_naoincluso_nf = SeguroNaoNf;
                    nfEntrada.ipi_naoincluso_baseicms = IpiNaoBc;
                    nfEntrada.frete_naoincluso_baseicms = FreteNaoBc;
                    nfEntrada.despesa_naoincluso_baseicms = DespesasNaoBC;
                    nfEntrada.PautaFiscal = PautaFiscal;
                    nfEntrada.desconto_naoincluso_nf = DescontoNaoIncluso;
                    nfEntrada.nf_importada = this._NotaImportada;
                    // The status is set to "A" on both insert and update, so saving always leaves
                    // the note in that status.
                    nfEntrada.status_nf_entrada = "A";
                    // Each FCP base and value, and the exempted ICMS, is the header amount plus
                    // this form's ctl_ control value.
                    this.nfEntrada.base_FCP = base_fcp + ctl_base_fcp.Value;
                    this.nfEntrada.base_FCP_ST = base_fcp_ST + ctl_base_fcp_st.Value;
                    this.nfEntrada.valor_FCP = valor_fcp + ctl_valor_fcp.Value;
                    this.nfEntrada.valor_FCP_ST = valor_fcp_ST + ctl_valor_fcp_st.Value;
                    this.nfEntrada.valor_icms_desonerado = valor_icms_desonerado + ctl_valor_icms_desonerado.Value;

                    // The registering user and company come from static configuration, not from
                    // the detail form.
                    this.nfEntrada.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    this.nfEntrada.empresaid = UteisEmpresa.IdEmpresa;
                    nfEntrada.nf_saida_id = 0;
                    // IdNota 0, produced when the detail form's code was empty, selects insert.
                    // Any other value updates the existing note with that id.
                    if (IdNota == 0)
                    {

                        nem.InserirRegistro(this.nfEntrada, tran);

                        // Only the insert path writes an audit entry, and it uses the same
                        // transaction, so it is kept or discarded together with the new note.
                        rmAuditoriaDAO.InsereRegistroTransacao(POJOS.ConfigRetaguarda.IdUsuario, UTEIS.UteisForms.DataServidor(), "Nota de Entrada", "Inseriu a Nota de Entrada :" + nfEntrada.numero_nota.ToString() + " série : " + nfEntrada.serie, "FrmNfEntradaDetalhe", "0", UTEIS.UteisEmpresa.IdEmpresa, tran);

                    }
                    else
                    {
                        // Before updating, the record gets its id, the server's date as the
                        // alteration date, and the current user as the one who altered it.
                        this.nfEntrada.nf_entrada_id = IdNota;
                        nfEntrada.data_ultima_alteracao = UTEIS.UteisForms.DataServidor();
                        nfEntrada.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        nem.AtualizarRegistro(this.nfEntrada, tran);

                    }

                    result = true;


                }
                catch (Exception ex)
                {
                    // The exception is rethrown so that it reaches the caller. Because this uses
                    // throw ex, the stack trace restarts at this line.
                    throw ex;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Reached only if no exception was thrown, at which point result is true.
            return result;
        }

        /// <summary>
        /// Clears the validity date field by setting its text to empty.
        /// </summary>
        private void limpaDatas()
        {
            txtValidade.Text = "";
        }

        /// <summary>
        /// Each change to the percentage recomputes the financial expense value from txtTotal using
        /// UteisForms.calculaValor. It then refreshes the total debits and calls custoLiquido, in
        /// that order, after the new expense value has been written.
        /// </summary>
        private void txtPerDespFinanceira_TextChanged(object sender, EventArgs e)
        {
            txtValorDespFinanceira.Text = UteisForms.calculaValor(txtTotal.Value, txtPerDespFinanceira.Value).ToString();
            txtTotalDebitos.Text = calculaDebito().ToString();
            custoLiquido();
        }

        private void label51_Click(object sender, EventArgs e)
        {

        }

        private void txtTipoPisCofins_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

    }
}
