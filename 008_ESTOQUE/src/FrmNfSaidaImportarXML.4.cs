/*
 * Saves an imported outgoing note from this form into the database, using the form-level
 * transaction tran on conn_TRAN. SalvarRegistro copies the header controls into the shared nfSaida
 * object, inserts it and keeps its id in IdNota. SalvarPagamento, SalvarFatura (through
 * GeraFatura) and SalvarRegistroItem then link their rows to the note through IdNota, so the
 * header must be saved first. SalvarRegistroItem walks the item grid. For each row it loads the
 * product into rmProduto and the PIS/COFINS data into CstPisCofins, AliquotaPis and
 * AliquotaCofins, fills the reused nfSaidaItens object and inserts it. Lookup helpers, the
 * error-grid layout, an XML check and a few event handlers complete the part.
 */
using ACBrLib.Core.NFe;
using ACBrLib.Core.NFCe;
using BLL;
using DAO;
using DB;
using MERCAFACIL;
using Produto = POJOS.Produto;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using UTEIS;
using System.Xml;
using ACBrLib.Core.DFe;



namespace ESTOQUE
{
    public partial class FrmNfSaidaImportarXML : Form
    {
        #region NF SAIDA
        /// <summary>
        /// Copies the header fields from the form controls into nfSaida and inserts it within tran.
        /// The value left in nfSaida.nf_saida_id afterwards becomes IdNota. It returns true
        /// whenever it returns. On any failure it logs the message and rethrows, so callers see an
        /// exception rather than false.
        /// </summary>
        private bool SalvarRegistro()
        {
            bool Retorno = true;

            try
            {
                NfSaidaDAO daoStatusEquip = new NfSaidaDAO(conn_TRAN);

                nfSaida.modelo_importado = "";
                nfSaida.lista_notas_importada = "";

                // Convert.ToInt32 and Convert.ToDateTime throw FormatException on empty or
                // non-numeric text in these boxes; the catch below logs and rethrows it before
                // anything is inserted.
                nfSaida.pessoa_id = Convert.ToInt32(txtCodFornecedor.Text);
                // SelectedValue is cast straight to int, so the combo needs a selection whose
                // value is an int; with no selection the cast of null throws.
                nfSaida.natureza_operacao_id = (int)txtNaturezaOperacao.SelectedValue;
                nfSaida.modelo = txtModelo.Text;
                nfSaida.serie = txtSerie.Text;
                nfSaida.subserie = txtSubSerie.Text;
                nfSaida.numero_nota = Convert.ToInt32(txtNumNota.Text);

                nfSaida.data_saida = Convert.ToDateTime(txtEntrada.Text);
                nfSaida.data_emissao = Convert.ToDateTime(txtEmissao.Text);
                nfSaida.observacao = txtInfoNf.Text;
                nfSaida.chavenfe = txtChaveNfe.Text;

                // Tax bases and values come from the form's numeric controls as decimals, while
                // the four "_digitado" amounts are set to zero.
                nfSaida.base_icms = txtBaseIcms.Value;
                nfSaida.base_icms_st = txtBaseIcmsSt.Value;
                nfSaida.base_cofins = txtBaseCofins.Value;
                nfSaida.base_pis = txtBasePis.Value;
                nfSaida.valor_icms = txtIcms.Value;
                nfSaida.valor_icms_st = txtIcmsSt.Value;
                nfSaida.valor_cofins = txtCofins.Value;
                nfSaida.valor_pis = txtPis.Value;
                nfSaida.valor_iss = txtIss.Value;
                nfSaida.valor_frete = txtFrete.Value;
                nfSaida.valor_despesas = txtDespesas.Value;
                nfSaida.valor_ipi = txtIpi.Value;
                nfSaida.valor_seguro = txtSeguro.Value;
                nfSaida.valor_desconto = txtDesconto.Value;
                nfSaida.valor_desconto_digitado = 0;
                nfSaida.valor_seguro_digitado = 0;
                nfSaida.valor_frete_digitado = 0;
                nfSaida.valor_despesas_digitado = 0;




                nfSaida.valor_produtos = txtTotalProduto.Value;
                nfSaida.valor_nf = txtTotalNota.Value;
                nfSaida.valor_diferenca = 0;

                nfSaida.ipi_naoincluso_baseicms = "N";
                nfSaida.frete_naoincluso_baseicms = "N";
                nfSaida.despesa_naoincluso_baseicms = "N";

                nfSaida.nf_importada = "S";

                nfSaida.status_nf_saida = "A";
                nfSaida.usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario;
                nfSaida.empresa_id = UteisEmpresa.IdEmpresa;

                //Campos que serão gravados default:
                nfSaida.nf_saida_id = 0;
                // These assignments run after the block above, so for fields set in both places
                // the values here are the ones inserted: observacao is saved empty,
                // status_nf_saida as "F", and the _naoincluso_baseicms flags and _digitado amounts
                // as set here.
                nfSaida.pre_venda_id = 0;
                nfSaida.nome_pessoa = txtFornecedor.Text;
                nfSaida.orcamento_id = 0;
                nfSaida.cpfcnpj = txtCnpj.Text;
                nfSaida.xml_cancelamento = "";
                nfSaida.xml_envio = "";
                // The imported XML text in xmlImportado is stored as xml_retorno, with
                // status_sefaz fixed at 100 and empty receipt, protocol, sending and cancellation
                // XML.
                nfSaida.xml_retorno = xmlImportado;
                nfSaida.tipo_frete = "9";
                nfSaida.status_sefaz = 100;
                nfSaida.ipi_naoincluso_baseicms = "N";
                nfSaida.frete_naoincluso_baseicms = "N";
                nfSaida.despesa_naoincluso_baseicms = "N";
                nfSaida.seguro_naoincluso_baseicms = "N";
                nfSaida.recibo_sefaz = "";
                nfSaida.protocolo_sefaz = "";
                // The emission type comes from system configuration, not from the imported
                // document; finNFe, indFinal and tipo_frete are fixed values.
                nfSaida.tpEmis = ConfiguracaoSistema.TipoEmissaoNFe;
                nfSaida.finNFe = "1";
                nfSaida.observacao = "";
                nfSaida.indFinal = "0";
                nfSaida.dhCont = "";
                nfSaida.xJust = "";
                nfSaida.indPres = "";
                nfSaida.status_nf_saida = "F";
                nfSaida.valor_desconto_digitado = 0;
                nfSaida.valor_seguro_digitado = 0;
                nfSaida.valor_frete_digitado = 0;
                nfSaida.valor_despesas_digitado = 0;

                nfSaida.FCPUFDest = 0;
                nfSaida.ICMSUFDest = 0;
                nfSaida.ICMSUFRemet = 0;



                UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistro : antes rmEntradaDAO.InserirRegistro ");
                // The insert joins tran; this method neither commits nor rolls back, so the row
                // only persists if tran is committed later.
                rmSaidaDAO.InserirRegistro(nfSaida, tran);
                UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistro : apos rmEntradaDAO.InserirRegistro ");

                // IdNota is the link that the payment, receivable and item rows use, so it must be
                // set before any of them are saved.
                IdNota = nfSaida.nf_saida_id;
            }
            catch (Exception ex)
            {
                Retorno = false;
                UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistro : erro: " + ex.Message);
                throw ex;
            }
            return Retorno;
        }

        /// <summary>
        /// Inserts one payment row in tran for the whole note total, with fixed forma_pagamento_id
        /// 1, Destino "1" and Cartao "N", linked by IdNota. It returns true or rethrows after
        /// logging, like SalvarRegistro.
        /// </summary>
        private bool SalvarPagamento()
        {
            bool Retorno = true;

            try
            {
                NfSaidaPagamento rmnfSaidaPagamento = new NfSaidaPagamento();
                rmnfSaidaPagamento.nf_saida_id = IdNota;
                // The payment amount is the form's note total, so a note with several entries in
                // listaFaturas still gets a single payment row.
                rmnfSaidaPagamento.valor = txtTotalNota.Value;
                rmnfSaidaPagamento.forma_pagamento_id = 1;
                rmnfSaidaPagamento.Destino = "1";
                rmnfSaidaPagamento.Cartao = "N";

                UteisForms.ArquivoLog(ArquivoMensagem, "Salvarpagamento : antes rmEntradaDAO.InserirRegistro ");
                rmnfSaidaPagamentoDAO.InserirRegistro(rmnfSaidaPagamento, tran);
                UteisForms.ArquivoLog(ArquivoMensagem, "Salvarpagamento : apos rmEntradaDAO.InserirRegistro ");

            }
            catch (Exception ex)
            {
                Retorno = false;
                UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistro : erro: " + ex.Message);
                throw ex;
            }
            return Retorno;
        }

        /// <summary>
        /// Inserts one receivable per entry of listaFaturas through GeraFatura, all linked to
        /// IdNota. An empty list inserts nothing and returns true. A failure mid-list leaves the
        /// earlier entries inserted in tran and rethrows.
        /// </summary>
        private bool SalvarFatura()
        {
            bool Retorno = true;

            try
            {
                foreach (ValviRiaContasReceber fatura in listaFaturas)
                {
                    // The customer id is re-read from the text box on every pass. The plan account
                    // is the configured plano_conta_cmv, and both launch and issue dates use the
                    // server date.
                    int IdPessoa = Convert.ToInt32(txtCodFornecedor.Text);
                    int IdPlanoConta = ConfiguracaoSistema.plano_conta_cmv;
                    int IdTipoDocumento = 1;  //nota

                    // Each entry's Valor is passed as note value, document value and amount alike.
                    // An unparseable DataVencimento makes Convert.ToDateTime throw, which the
                    // catch logs and rethrows.
                    GeraFatura(IdPessoa, IdPlanoConta, IdNota, IdTipoDocumento, UteisForms.DataServidor(),
                                UteisForms.DataServidor(), Convert.ToDateTime(fatura.DataVencimento), fatura.NumeroDocumento,
                                fatura.Valor, fatura.Valor, fatura.Valor);
                }
            }
            catch (Exception ex)
            {
                Retorno = false;
                UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistro : erro: " + ex.Message);
                throw ex;
            }
            return Retorno;

        }


        /// <summary>
        /// Builds a receivable with tipo "CR" and receber_pagar "R", linked through nf_saida_id
        /// with nf_entrada_id 0. It has no payment or return date and zero discount, interest, paid
        /// and updated amounts. It is inserted in tran with a null apportionment. tipo_documento_id
        /// is written as 1 whatever IdTipoDocumento holds.
        /// </summary>
        private void GeraFatura(int IdPessoa, int IdPlanoConta, int IdnfSaida, int IdTipoDocumento, DateTime DataLancamento,
                                            DateTime DataEmissao, DateTime DataVencimento, string NumeroDocumento, decimal ValorNota,
                                            decimal ValorDocumento, decimal Valor)
        {
            ContaPagarReceber rmContaPagarReceber = new ContaPagarReceber();
            rmContaPagarReceber.tipo = "CR";
            rmContaPagarReceber.pessoa_id = IdPessoa;
            rmContaPagarReceber.plano_conta_id = IdPlanoConta;
            rmContaPagarReceber.centro_receita_id = 0;
            rmContaPagarReceber.departamento_id = 1;
            rmContaPagarReceber.tipo_documento_id = 1;
            rmContaPagarReceber.nf_entrada_id = 0;
            rmContaPagarReceber.nf_saida_id = IdnfSaida;
            rmContaPagarReceber.data_lancamento = DataLancamento;
            rmContaPagarReceber.data_emissao = DataEmissao;
            rmContaPagarReceber.data_vencimento = DataVencimento;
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
            rmContaPagarReceber.conta_bancaria_id = 0;
            rmContaPagarReceber.agencia = "";
            rmContaPagarReceber.banco_id = 0;
            rmContaPagarReceber.emitente_id = 0;
            rmContaPagarReceber.local_pagamento_id = 0;
            // The note number typed in txtNumNota is appended to the text, so every receivable of
            // one note carries the same observation.
            rmContaPagarReceber.observacao = "Fatura gerada para Venda NF: " + txtNumNota.Text;
            rmContaPagarReceber.conciliado = "N";
            rmContaPagarReceber.cheque_devolvido = "N";
            rmContaPagarReceber.alinea = "";
            rmContaPagarReceber.receber_pagar = "R";
            rmContaPagarReceber.forma_pagamento_id = 0;
            rmContaPagarReceber.conta_pagar_receber_filha_id = 0;
            rmContaPagarReceber.conta_emitente = "";
            rmContaPagarReceber.sincronizado = "N";
            rmContaPagarReceber.empresa_id = UteisEmpresa.IdEmpresa;

            // Insert failures propagate unchanged to SalvarFatura, which logs and rethrows them.
            try
            {
               //Insere o Contas a Receber
               rmContaPagarReceberDAO.InserirRegistro(rmContaPagarReceber, (ContaPagarReceberRateio)null, tran);
           }
           catch (Exception err)
           {
               throw err;
           }
       }

        #endregion

        #region NF SAIDA ITEM

        /// <summary>
        /// Leaves its result in the rmProduto field instead of returning it; SalvarRegistroItem
        /// checks that field for null afterwards. The lookup runs by produto_id for the current
        /// company through conn_TRAN inside tran, so it sees rows written earlier in the same
        /// transaction. Errors are logged and rethrown.
        /// </summary>
        private void LocalizaDadosProduto(Int32 IdProduto)
        {
            try
            {
               ProdutoDAO daoPDVVenda = new ProdutoDAO(conn_TRAN);
                rmProduto = new Produto();
                rmProduto = daoPDVVenda.LocalizarRegistro(IdProduto.ToString(), "produto_id", tran, UteisEmpresa.IdEmpresa, false);
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmFechamentoCupom", "localizaDadosProduto ", ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the group's margem_padrao, or 0 when the group is not found. Lookup errors are
        /// shown in a message box and also yield 0, so callers cannot tell a failure from a zero
        /// margin.
        /// </summary>
        private decimal CarregaMargensGrupo(int grupo_id)
        {
            decimal Retorno;
            Retorno = 0;


            try
            {
                GrupoDAO _select = new GrupoDAO(conn_TRAN);
                Grupo rmGrupo = null;
                rmGrupo = _select.LocalizarRegistro(grupo_id,tran);

                //Carrega a Margem Padrão do Grupo
                if (rmGrupo != null)
                {
                    Retorno = rmGrupo.margem_padrao;
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }

            return Retorno;
        }


        /// <summary>
        /// Finds a product id by EAN suffix: the filter ends in like '%EAN', with single quotes
        /// doubled. For example, "7891234" also matches a stored "07891234". A null or empty EAN
        /// gives '%', which matches any non-null ean_principal. It opens its own connection and
        /// takes no part in tran. It returns "" when nothing is found or on error, which is shown
        /// in a message box.
        /// </summary>
        private string localizaProduto(string EAN)
        {
            string Retorno = "";
            string Filtro = "  WHERE P.ean_principal like '%" + (EAN ?? "").Replace("'", "''") + "'";


            try
            {
                ConexaoSql Conec = new ConexaoSql();
                using (SqlConnection conn = Conec.Open())
                {
                    ProdutoDAO daoPDVVenda = new ProdutoDAO(conn);
                    // The found record is also kept in the rmProdutoXMLEan field; when nothing is
                    // found the field holds whatever LocalizarIdProdutoEan returned.
                    rmProdutoXMLEan = daoPDVVenda.LocalizarIdProdutoEan(Filtro);
                    if (rmProdutoXMLEan != null)
                    {
                        Retorno = rmProdutoXMLEan.produto_id.ToString();
                    }
                    
                    Conec.Close();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }

            return Retorno;
        }

        /// <summary>
        /// Sets CstPisCofins, AliquotaCofins and AliquotaPis from the entry CST and the credit
        /// rates of the given PIS/COFINS type, read in tran. If no record is found or the lookup
        /// fails, the three fields keep whatever values they held before; errors only show a
        /// message box.
        /// </summary>
        private void LocalizaCst(int IdTipoPisCofins)
        {
            try
            {
                TipoPisCofinsDAO daoTipoPisCofins = new TipoPisCofinsDAO(conn_TRAN);
                TipoPisCofins rmTipoPisCofins = null;
                rmTipoPisCofins = daoTipoPisCofins.LocalizarCst(IdTipoPisCofins,tran);

                if (rmTipoPisCofins != null)
                {
                    CstPisCofins = rmTipoPisCofins.NomeCstEntrada;
                    AliquotaCofins = rmTipoPisCofins.aliq_cofins_credito;
                    AliquotaPis = rmTipoPisCofins.aliq_pis_credito;
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }


        }

        /// <summary>
        /// Walks every row of gridItensNota in order, reading cells at fixed indexes. For each row
        /// it checks the product association, loads the product and its PIS/COFINS data, and
        /// computes PIS/COFINS, percentages and final cost. It then fills nfSaidaItens and inserts
        /// it in tran. At the first row without a product id or with an unknown product it returns
        /// false, and rows before it are already inserted in tran. Any exception is logged with the
        /// product id, the item object is dumped, and the exception is rethrown.
        /// </summary>
        private bool SalvarRegistroItem()
        {

            ArrayList ListaErros = new ArrayList();
            ManistacaoNotaErros rmManistacaoNotaErros = null;
            // Item numbers start at 1 and advance only after a successful insert, so saved items
            // are numbered 1, 2, 3 in grid order.
            int numero_item = 1;
            string IdProduto = "";

            bool Retorno = true;

            try
            {
                for (int i = 0; i < gridItensNota.Rows.Count; i++)
                    {

                    decimal qtdeCaixa;
                    qtdeCaixa = 0;
                    decimal qtde;
                    qtde = 0;
                    decimal valorNota;
                    valorNota = 0;
                    int codigo_und = 0;
                    IdProduto = "";

                    string CfopAux = "";
                    decimal BaseIcmsAux;
                    BaseIcmsAux = 0;

                    decimal IpiAjustado;
                    IpiAjustado = 0;

                    decimal FreteAjustado;
                    FreteAjustado = 0;
                    decimal DespesaAjustado;
                    DespesaAjustado = 0;
                    decimal SeguroAjustado;
                    SeguroAjustado = 0;
                    decimal DescontoAjustado;
                    DescontoAjustado = 0;

                    decimal ValorIcmsAjustado;
                    ValorIcmsAjustado = 0;
                    decimal ValorIssAjustado;
                    ValorIssAjustado = 0;
                    decimal ValorStAjustado;
                    ValorStAjustado = 0;

                    decimal BaseSimplesAjustado;
                    BaseSimplesAjustado = 0;

                    decimal ValorSimplesAjustado;
                    ValorSimplesAjustado = 0;

                    decimal MvaAjustado;
                    MvaAjustado = 0;

                    decimal IcmsDebitoAjustado;
                    IcmsDebitoAjustado = 0;

                    decimal AliquotaSimplesAjustada;
                    AliquotaSimplesAjustada = 0;

                    decimal AliquotaIcmsSTCreditoAjustada;
                    AliquotaIcmsSTCreditoAjustada = 0;

                    decimal AliquotaIcmsSTDebitoAjustada;
                    AliquotaIcmsSTDebitoAjustada = 0;

                    decimal AliquotaIssAjustada;
                    AliquotaIssAjustada = 0;

                    decimal PerIvaStAjustada;
                    PerIvaStAjustada = 0;


                    string Cst = "";
                    string CodNatRec = "";
                    int TipoPisCofinsId = 0;
                    decimal ReducaoBaseCalculoIcmsAliquotaEntrada;
                    ReducaoBaseCalculoIcmsAliquotaEntrada = 0;
                    // Every item is assigned the configured entry stock location; a non-numeric
                    // setting makes Convert.ToInt32 throw.
                    int local_estoque_id = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueEntrada);
                    string prod_ean = "";
                    string prod_descricao = "";
                    decimal TotalDespesasNota = 0;


                    if (this.gridItensNota.RowCount > 0)
                    {
                        // CstPisCofins is cleared per row so LocalizaCst sets it fresh;
                        // AliquotaPis and AliquotaCofins are not cleared and keep the previous
                        // row's rates if the lookup finds nothing.
                        CstPisCofins = "";
                        // Cell positions are fixed: 0 product id, 2 EAN, 3 description, 5 CFOP, 8
                        // quantity, 9 unit price, 10 line value. A null cell throws
                        // NullReferenceException on ToString and non-numeric text throws
                        // FormatException, both ending in the catch below.
                        prod_ean = this.gridItensNota.Rows[i].Cells[2].Value.ToString();

                        prod_descricao = this.gridItensNota.Rows[i].Cells[3].Value.ToString();
                        qtdeCaixa = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[9].Value.ToString());
                        valorNota = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[10].Value.ToString());
                        qtde = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[8].Value.ToString());
                        IdProduto = this.gridItensNota.Rows[i].Cells[0].Value.ToString();
                        // An empty product id skips the unit lookup and gives unit 0; such a row
                        // is then rejected by the check that follows.
                        codigo_und = IdProduto == "" ? 0 : RetornaUnidadeProduto(Convert.ToInt32(IdProduto));
                        string cfop = this.gridItensNota.Rows[i].Cells[1].Value.ToString();
                        string desc_cfop = this.gridItensNota.Rows[i].Cells[1].Value.ToString();
                        string infoItem = this.gridItensNota.Rows[i].Cells[4].Value.ToString();
                        string CfopStr = this.gridItensNota.Rows[i].Cells[5].Value.ToString();

                        decimal ClasrevDec = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[14].Value.ToString());
                        decimal ipi = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[15].Value.ToString());
                        decimal CofinsDec = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[16].Value.ToString());
                        decimal icms_st = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[19].Value.ToString());
                        decimal perc_icms_st = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[20].Value.ToString());
                        decimal icms_st_total = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[21].Value.ToString());
                        decimal Bc_Simples = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[30].Value.ToString());
                        decimal icms_debito = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[31].Value.ToString());
                        decimal VlIpi = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[32].Value.ToString());
                        string CstNota = this.gridItensNota.Rows[i].Cells[33].Value.ToString();
                        decimal VlrFrete = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[34].Value.ToString());
                        decimal VlrDesconto = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[35].Value.ToString());
                        decimal Desconto = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[36].Value.ToString());
                        decimal ReducaoIcms = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[37].Value.ToString());
                        decimal ValorIss = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[38].Value.ToString());
                        decimal PerIss = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[39].Value.ToString());
                        decimal PerSimples = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[40].Value.ToString());
                        decimal IcmsStCred = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[41].Value.ToString());
                        decimal IcmsStDeb = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[42].Value.ToString());
                        decimal Mva = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[43].Value.ToString());
                        decimal VlrOutrasDespesas = Convert.ToDecimal(this.gridItensNota.Rows[i].Cells[44].Value.ToString());

                        TotalDespesasNota = TotalDespesasNota + VlrFrete;

                        //Verifica se a Existe no Cadastro de Produtos
                        if (IdProduto == "")
                        {
                            // The error goes into the local ListaErros, which is bound to
                            // gridErros and formatted before the error tab is selected. Because
                            // the method returns right after, the list only ever holds this one
                            // row.
                            rmManistacaoNotaErros = new ManistacaoNotaErros();
                            rmManistacaoNotaErros.produto_id = "";
                            rmManistacaoNotaErros.ean_principal = prod_ean;
                            rmManistacaoNotaErros.nome_produto = prod_descricao;
                            rmManistacaoNotaErros.descricao_erro = "Produto não associado ou não cadastrado";
                            ListaErros.Add(rmManistacaoNotaErros);

                            gridErros.DataSource = ListaErros;
                            FormataErros();

                            MessageBox.Show("Ocorreu um erro durante a Importação da Nota!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                            Dados.SelectedTab = tabErros;

                            return false;
                        }



                        //Dados Produtos
                        UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem: antes : LocalizaDadosProduto");
                        LocalizaDadosProduto(Convert.ToInt32(IdProduto));
                        // An id with no product record stops the save with a message only; no
                        // entry is added to the error grid.
                        if (rmProduto == null)
                        {
                            MessageBox.Show("Produto : " + IdProduto + " não cadastrado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            
                            return false;
                        }

                        UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem: ANTES : CarregaMargensGrupo -  Produto id: " + IdProduto.ToString() + " CFOP :" + CfopStr);
                        
                        decimal MargemGrupo = CarregaMargensGrupo(rmProduto.grupo_id);
                        decimal DespesaOpe = rmProduto.ProdutoCusto.despesa_operacional;
                        // The ICMS debit rate comes from the product's ECF aliquot via produtoBll
                        // and is later stored as aliquota_icms_debito.
                        decimal iCmsDec = produtoBll.CarregaAliquotaIcms(rmProduto.ProdutoCusto.aliquota_ecf_id);

                        UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem: entrou : rmProduto !=  null - Produto ID: " + IdProduto.ToString() + "  CFOP :" + CfopStr);
                        

                        decimal IrDeb = rmProduto.ProdutoCusto.ir_debito;
                        decimal CsDeb = rmProduto.ProdutoCusto.cs_debito;
                        decimal ComiDeb = rmProduto.ProdutoCusto.comissao_debito;
                        decimal PrecoVda = rmProduto.ProdutoCusto.preco_venda;

                        TipoPisCofinsId = rmProduto.ProdutoCusto.tipo_piscofins_id;
                        CodNatRec = rmProduto.ProdutoCusto.cod_natureza_receita;


                        // A natureza-receita code of "0" is stored as an empty string.
                        if (CodNatRec == "0")
                        {
                            CodNatRec = "";
                        }

                        //Carrega as Aliquotas do Pis Cofins
                        LocalizaCst(TipoPisCofinsId);

                        decimal BasePis;
                        decimal ValorPis;
                        decimal BaseCofins;
                        decimal ValorCofins;

                        // The PIS rate decides both taxes. When it is positive, both bases are
                        // line value minus discount. For example, 200 value, 20 discount, PIS 1.65
                        // and COFINS 7.6 give base 180, PIS 2.97 and COFINS 13.68. Otherwise all
                        // four amounts are zero, even if the COFINS rate is positive.
                        if (AliquotaPis > 0)
                        {
                            BasePis = valorNota - Desconto;
                            ValorPis = (BasePis * AliquotaPis) / 100;
                            BaseCofins = valorNota - Desconto;
                            ValorCofins = (BaseCofins * AliquotaCofins) / 100;
                        }
                        else
                        {
                            BasePis = 0;
                            ValorPis = 0;
                            BaseCofins = 0;
                            ValorCofins = 0;
                        }


                        decimal Aliquota = 0;
                        if (ConfiguracaoSistema.TipoMargemLucro == "1") 
                        {
                            Aliquota = rmProduto.ProdutoCusto.margem_lucro1;
                        }
                        else
                        {
                            Aliquota = rmProduto.ProdutoCusto.margem_lucro2;
                        }



                        //Carrega os Itens na Lista de Itens da venda
                        nfSaidaItens.nf_saida_id = IdNota;
                        nfSaidaItens.produto_id = Convert.ToInt32(IdProduto);
                        nfSaidaItens.orig_N11 = "0";
                        nfSaidaItens.gerou_nota = "N";
                        nfSaidaItens.unidademedida_id = codigo_und;
                        nfSaidaItens.quantidade = qtde;
                        nfSaidaItens.consolida_estoque = "N";
                        nfSaidaItens.quantidade_anterior = 0;
                        // The total is quantity times the cell-9 unit price: 3 units at 12.50 give
                        // 37.50. Cell 9 is also stored as preco_venda.
                        nfSaidaItens.valor_total = qtde * qtdeCaixa; ;

                        nfSaidaItens.preco_venda = qtdeCaixa; 
                        nfSaidaItens.aliquota_FCP = 0;
                        
                        //Calcula os percentuais
                        decimal PercDesconto = UteisForms.calculaPercentual(valorNota, Desconto);

                        decimal PercFrete = 0;
                        decimal PercIpi = 0;
                        decimal PercSeguro = 0;

                        // Cell 14 is the base for these percentages when positive, otherwise the
                        // line value in cell 10. With cell 14 at 0 and cell 10 at 200, all three
                        // use 200.
                        if (ClasrevDec > 0)
                        {
                            PercFrete = UteisForms.calculaPercentual(ClasrevDec, VlIpi);
                            PercIpi = UteisForms.calculaPercentual(ClasrevDec, icms_debito);
                            PercSeguro = UteisForms.calculaPercentual(ClasrevDec, VlrDesconto);
                        }
                        else
                        {                            
                            PercFrete = UteisForms.calculaPercentual(valorNota, VlIpi);
                            PercIpi = UteisForms.calculaPercentual(valorNota, icms_debito);
                            PercSeguro = UteisForms.calculaPercentual(valorNota, VlrDesconto);
                        }


                        //Se Houver despesas soma o percentual;
                        decimal PercDespesas = 0;
                        // The despesas percentage is computed only when cell 34 is positive,
                        // against the same base choice as above; otherwise it stays 0.
                        if (VlrFrete > 0)
                        {
                            if (ClasrevDec > 0)
                            {
                                PercDespesas = UteisForms.calculaPercentual(ClasrevDec, VlrFrete);
                            }
                            else
                            {
                                PercDespesas = UteisForms.calculaPercentual(valorNota, VlrFrete);
                            }
                        }
                        decimal PercSimples = UteisForms.calculaPercentual(valorNota, BaseSimplesAjustado);

                        decimal PercIcms = UteisForms.calculaPercentual(valorNota, ValorIcmsAjustado);


                        nfSaidaItens.custo_final = rmProduto.ProdutoCusto.custo_final;
                        nfSaidaItens.valor_custo = rmProduto.ProdutoCusto.custo_liquido;
                        // Item values map from cells: valor_frete from 32, valor_ipi from 31,
                        // valor_despesas from 34, valor_seguro from 35, valor_desconto from 36,
                        // valor_icms from 16 and valor_icms_st from 21. Each percentage above uses
                        // the same cell as its matching value.
                        nfSaidaItens.valor_frete = VlIpi;
                        nfSaidaItens.valor_ipi = icms_debito;
                        nfSaidaItens.valor_despesas = VlrFrete;
                        nfSaidaItens.valor_seguro = VlrDesconto;
                        nfSaidaItens.valor_desconto = Desconto;
                        nfSaidaItens.valor_icms = CofinsDec;
                        // valor_iss and valor_simples_nacional receive the zeros their variables
                        // were initialised with, since nothing in the loop assigns them.
                        nfSaidaItens.valor_iss = ValorIssAjustado;
                        nfSaidaItens.valor_icms_st = icms_st_total;
                        nfSaidaItens.valor_simples_nacional = ValorSimplesAjustado;

                        //Grava os percentuais
                        nfSaidaItens.percentual_frete = PercFrete;
                        nfSaidaItens.percentual_ipi = PercIpi;
                        nfSaidaItens.percentual_despesas = PercDespesas;
                        nfSaidaItens.percentual_seguro = PercSeguro;
                        nfSaidaItens.percentual_desconto = PercDesconto;
                        nfSaidaItens.percentual_mva = perc_icms_st;


                        nfSaidaItens.aliquota_icms_debito = iCmsDec;
                        // The ICMS ST, ISS and Simples rates are likewise saved as the zeros set
                        // at the top of the row.
                        nfSaidaItens.aliquota_icms_st_credito = AliquotaIcmsSTCreditoAjustada;
                        nfSaidaItens.aliquota_icms_st_debito = AliquotaIcmsSTDebitoAjustada;
                        nfSaidaItens.aliquota_iss = AliquotaIssAjustada;
                        nfSaidaItens.aliquota_simples_nacional = AliquotaSimplesAjustada;

                        // base_calc_icms comes from cell 14, base_calc_icms_st from cell 19, the
                        // CFOP from cell 5, the CST from cell 33 and percentual_mva from cell 20.
                        nfSaidaItens.base_calc_icms = ClasrevDec;
                        nfSaidaItens.base_calc_icms_st = icms_st;
                        nfSaidaItens.cfop = CfopStr;
                        nfSaidaItens.cst = CstNota;

                        nfSaidaItens.base_pis = BasePis;
                        nfSaidaItens.valor_pis = ValorPis;
                        nfSaidaItens.aliquota_pis = AliquotaPis;
                        nfSaidaItens.base_cofins = BaseCofins;
                        nfSaidaItens.aliquota_cofins = AliquotaCofins;
                        nfSaidaItens.valor_cofins = ValorCofins;

                        nfSaidaItens.tipo_pis_cofins_id = TipoPisCofinsId;
                        nfSaidaItens.cst_pis_cofins = CstPisCofins;
                        nfSaidaItens.cod_natureza_receita = CodNatRec;
                        
                        nfSaidaItens.reducao_base_caulculo = ReducaoIcms;

                        nfSaidaItens.local_estoque_id = local_estoque_id;
                        nfSaidaItens.data_validade = null;

                        // The item's credit type and base nature are saved empty; the form-level
                        // fields of the same name filled by RegistroM105 are not copied here.
                        nfSaidaItens.tipo_credito_pis_cofins = "";
                        nfSaidaItens.natureza_base_calculo_pis_cofins = "";

                        nfSaidaItens.numero_item = numero_item;


                        //Carrega o Custo Final do Produto
                        decimal custoFinal;
                        custoFinal = 0;
                        // With margin type "1" the product's stored custo_final is used. Otherwise
                        // the cost is computed from a net unit price: preco_venda minus discount
                        // per unit plus despesas per unit. For example, price 10, discount 6,
                        // despesas 3 and quantity 3 give 10 - 2 + 1 = 9. A zero quantity throws
                        // DivideByZeroException.
                        if (ConfiguracaoSistema.TipoMargemLucro == "1")
                        {
                            custoFinal = rmProduto.ProdutoCusto.custo_final;
                        }
                        else
                        {
                            custoFinal = UteisForms.CalculaCustoFinalnaVenda(nfSaidaItens.produto_id, nfSaidaItens.preco_venda - (nfSaidaItens.valor_desconto / nfSaidaItens.quantidade) + (nfSaidaItens.valor_despesas / nfSaidaItens.quantidade), nfSaidaItens.aliquota_pis, nfSaidaItens.aliquota_cofins, nfSaidaItens.aliquota_icms_debito, nfSaidaItens.valor_custo, nfSaidaItens.reducao_base_caulculo);
                        }



                        // A computed cost of zero falls back to the product's custo_liquido.
                        if (custoFinal == 0)
                        {
                            nfSaidaItens.custo_final = rmProduto.ProdutoCusto.custo_liquido;
                        }
                        else
                        {
                            nfSaidaItens.custo_final = custoFinal;

                        }

                        UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem: ANTES : rmDAOItems.InserirRegistro : EAN:" + prod_ean);
                        // nfSaidaItens is the same object on every row, so any field not assigned
                        // in this loop keeps the value from the previous row.
                        rmDAOItems.InserirRegistro(nfSaidaItens, tran);
                        UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem: APOS: rmDAOItems.InserirRegistro : EAN: " + prod_ean);

                        numero_item++;
                    }
                    }
            }
            catch (Exception ex)
            {
                Retorno = false;
                UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem:  produto_id: " + IdProduto.ToString() + " ERRO : nfSaidaItens : " + ex.Message);
                // The dump runs before the rethrow so the log shows the state of nfSaidaItens at
                // the failing row.
                ImprimirObjeto(IdProduto);
                throw ex;
            }

            return Retorno;

        }

        /// <summary>
        /// Logs every property of nfSaidaItens through reflection, including non-public and static
        /// ones. List values are logged one element per line; any other value is logged as name and
        /// value. Both branches write the same line format.
        /// </summary>
        private void ImprimirObjeto(string IdProduto)
        {
            Type type = nfSaidaItens.GetType();

            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))   //Fill all properties of object    
            {
                object propValue = property.GetValue(nfSaidaItens, null); //value of perticular obj 

                var elems = propValue as IList;
                if (elems != null)
                {
                    foreach (var item in elems)
                    {

                        UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem:  item : " + item);
                    }
                }
                else
                {
                    if (property.PropertyType.Assembly == type.Assembly)
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem:  property.Name : " + property.Name + " propValue: " + propValue);
                    }
                    else
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistroItem: property.Name : " + property.Name + " propValue: " + propValue);
                    }
                }
            }
        }
        /// <summary>
        /// Defines the four error-grid columns in the order Id. Produto, EAN, Descrição and Erro,
        /// and hands them to formataGrade1 for gridErros. gridErros_DoubleClick reads the product
        /// id from the first column, so that column must stay first.
        /// </summary>
        private void FormataErros()
        {
            FormataColunaDataGrid FormataColuna = null;
            List<FormataColunaDataGrid> ListaFormataColunaDataGrid = new List<FormataColunaDataGrid>();
            ListaFormataColunaDataGrid.Clear();

            FormataColuna = new FormataColunaDataGrid();
            FormataColuna.NomeColuna = "Id. Produto";
            // Widths are strings: 60 for the id, 100 for the EAN, and 400 each for description and
            // error.
            FormataColuna.TamanhoColuna = "60";
            FormataColuna.FormatoColuna = "";
            FormataColuna.InvisivelColuna = "";
            FormataColuna.TravarColuna = "";
            FormataColuna.AlinharColuna = "";
            ListaFormataColunaDataGrid.Add(FormataColuna);

            FormataColuna = new FormataColunaDataGrid();
            FormataColuna.NomeColuna = "EAN";
            FormataColuna.TamanhoColuna = "100";
            FormataColuna.FormatoColuna = "";
            FormataColuna.InvisivelColuna = "";
            FormataColuna.TravarColuna = "x";
            FormataColuna.AlinharColuna = "";
            ListaFormataColunaDataGrid.Add(FormataColuna);

            FormataColuna = new FormataColunaDataGrid();
            FormataColuna.NomeColuna = "Descrição";
            FormataColuna.TamanhoColuna = "400";
            FormataColuna.FormatoColuna = "";
            FormataColuna.InvisivelColuna = "";
            FormataColuna.TravarColuna = "x";
            FormataColuna.AlinharColuna = "";
            ListaFormataColunaDataGrid.Add(FormataColuna);

            FormataColuna = new FormataColunaDataGrid();
            FormataColuna.NomeColuna = "Erro";
            FormataColuna.TamanhoColuna = "400";
            FormataColuna.FormatoColuna = "";
            FormataColuna.InvisivelColuna = "";
            FormataColuna.TravarColuna = "x";
            FormataColuna.AlinharColuna = "";
            ListaFormataColunaDataGrid.Add(FormataColuna);

            //Procedimento para formatar o grid
            UteisForms.formataGrade1(gridErros, ListaFormataColunaDataGrid);
        }

        #endregion

        #region CFOP CRÉDITO

        /// <summary>
        /// Returns true when a CfopCreditoPisCofins record exists for the CFOP in tran. A missing
        /// record or a lookup error returns false; an error is also shown in a message box.
        /// </summary>
        private bool verificaCfop(string Cfop)
        {
            bool Retorno = false;

            try
            {
                CfopCreditoPisCofinsDAO _select = new CfopCreditoPisCofinsDAO(conn_TRAN);
                CfopCreditoPisCofins rmGrupo = null;

                rmGrupo = _select.LocalizarRegistro(Cfop,tran);


                if (rmGrupo != null)
                {
                    Retorno = true;
                }


                return Retorno;

            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }

            return Retorno;
        }

        #endregion

        #region Carrega Dados do M105

        /// <summary>
        /// Loads the credit type and base nature for the CFOP into the form fields and returns true
        /// when found. When not found, it clears both fields, warns and returns false. On an
        /// exception it shows the message and returns true, its initial value, with the fields
        /// unchanged.
        /// </summary>
        private bool RegistroM105(string Cfop)
        {
            bool Retorno = true;

            try
            {
                ValidaRegistroM105DAO _select = new ValidaRegistroM105DAO(conn_TRAN);
                ValidaRegistroM105 rmValidaRegistroM105 = null;
                rmValidaRegistroM105 = _select.LocalizarRegistroCfop(Cfop,tran);

                //Carrega os dados do rmValidaRegistroM105
                if (rmValidaRegistroM105 != null)
                {
                    tipo_credito_pis_cofins = rmValidaRegistroM105.tipo_credito_pis_cofins;
                    natureza_base_calculo_pis_cofins = rmValidaRegistroM105.natureza_base_calculo_pis_cofins;

                    Retorno = true;
                }
                else
                {

                    tipo_credito_pis_cofins = "";
                    natureza_base_calculo_pis_cofins = "";
                    MessageBox.Show("CFOP " + Cfop + " (CFOP vinculado a produto gerador de Crédito PIS/COFINS). \nCFOP não localizado na validação do registro M105", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    Retorno = false;
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }

            return Retorno;
        }
        #endregion
        private void button3_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the product detail screen for the double-clicked error row. Rows added for
        /// unassociated products carry an empty id, so they only show a warning.
        /// </summary>
        private void gridErros_DoubleClick(object sender, EventArgs e)
        {
            if (this.gridErros.RowCount > 0)
            {
                string produto_id = this.gridErros.CurrentRow.Cells[0].Value.ToString();
                if (produto_id == "")
                {
                    MessageBox.Show("Produto não associado ou não cadastrado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                Form frmCad = null;
                frmCad = new FrmProdutoDetalhe();

                // The menu key is "ESTOQUE." followed by the new form's Name, and the product id
                // goes as the parameter.
                MenuSistema.menuPrincipal("ESTOQUE." + frmCad.Name, (produto_id ?? "").ToString(), "RETAGUARDA");
            }
        }

        /// <summary>
        /// Returns false when the document has a resNFe element and true when it does not: Item(0)
        /// returns null for an empty list, so reading InnerText throws and the catch returns true.
        /// </summary>
        private bool RetornoResNfe(XmlDocument xmlDocument)
        {
            try
            {
                var res = xmlDocument.GetElementsByTagName("resNFe").Item(0).InnerText;
                return false;
            }
            catch (Exception ex)
            {
                return true;
            }

        }

        private void imprimirDanfeToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The Yes/No question is shown, and the method does nothing with the answer.
            MessageBox.Show("Deseja imprimir o Danfe?", "Diamante NFC-e", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

        }
    }
}
