/*
 * Supports the inbound note (nota de entrada) detail form. It saves a freight document
 * (conhecimento de frete) linked to the open note, handles the item grid, totals item values,
 * finds an existing note from supplier, model, series and number, exports items to a text file and
 * loads the partes boi breakdown. Most methods open their own ConexaoSql connection in a using
 * block and show any exception in a MessageBox. SalvarRegistro and SalvarRegistroItem instead fill
 * the shared nfEntrada and nfEntradaItens objects and insert them under the form's tran
 * transaction without committing.
 */
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmNfEntradaDetalhe : FrmCadPadraoDetalhes
    {
        #region [SALVAR CONHECIMENTO FRETE]

        /// <summary>
        /// Asks for confirmation, builds a ConhecimentoFrete from the freight tab, then either
        /// updates the record identified by IdConhecimento or inserts a new one. Returns true only
        /// after a confirmed save that succeeds; declining the prompt or a database error returns
        /// false. The note code, note number and carrier code are parsed before the try block, so
        /// empty or non-numeric text in those boxes throws to the caller instead of reaching the
        /// error box.
        /// </summary>
        private bool salvarConhecimentoFrete()
        {
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                string Acao = null;
                // "S" selects insert and "N" selects update; any other value leaves Acao null,
                // which falls into the insert branch below.
                if (AcaoConhecimento == "S")
                {
                    Acao = "incluir";
                }
                else if (AcaoConhecimento == "N")
                {
                    Acao = "alterar";
                }

                ConhecimentoFrete cf = new ConhecimentoFrete();

                cf.IdNfEntrada = int.Parse(txtCodigo.Text);
                //Verifica se esta preenchido para nao dar erro ao converter
                if (txtEntradaConhecimento.Text.Trim() == "")
                {
                    cf.DataEntrada = null;
                }
                else
                {
                    // Convert.ToDateTime parses with the current culture, and it sits outside the
                    // try, so text in another date format throws to the caller.
                    cf.DataEntrada = Convert.ToDateTime(txtEntradaConhecimento.Text);
                }

                //Verifica se esta preenchido para nao dar erro ao converter
                if (txtEmissaoConhecimento.Text.Trim() == "")
                    cf.DataEmissao = null;
                else
                    cf.DataEmissao = Convert.ToDateTime(txtEmissaoConhecimento.Text);

                cf.Serie = txtSerieConhecimento.Text;
                cf.SubSerie = txtSubSerieConhecimento.Text;
                cf.NumeroNota = int.Parse(txtNumNotaConhecimento.Text);
                cf.IdTransportador = int.Parse(txtCodTransportador.Text);
                //Se os estados forem diferentes será de fora sendo cfop 2.353
                if (EstadoTransportador != UteisEmpresa.Estado)
                    cf.Cfop = "2353";
                else
                    cf.Cfop = "1353";

                cf.ValorNf = txtTotalNotaConhecimento.Value;
                cf.BaseIcms = txtBaseIcmsConhecimento.Value;
                cf.AliquotaIcms = txtAliquotaConhecimento.Value;
                cf.ValorIcms = txtIcmsConhecimento.Value;
                cf.ValorOutras = txtValorOutrasConhecimento.Value;
                cf.ValorIsentas = txtIsentasConhecimento.Value;
                cf.Modelo = txtModeloConhecimento.Text;
                cf.ChaveNfe = txtChaveConhecimento.Text;

                try
                {
                    ConexaoSql Conexao = new ConexaoSql();
                    using (SqlConnection Conn = Conexao.Open())
                    {
                        ConhecimentoFreteDAO cfDAO = new ConhecimentoFreteDAO(Conn);

                        //Verifica se é Alteração
                        if (Acao == "alterar")
                        {
                            // The update targets the id held in IdConhecimento, so that field and
                            // AcaoConhecimento = "N" have to be set together before this save
                            // runs.
                            cf.IdConhecimentoFrete = IdConhecimento;

                            try
                            {
                                cfDAO.AtualizarRegistro(cf);

                                MessageBox.Show("Conhecimento de frete alterado com sucesso!");
                                AcaoConhecimento = "S"; //Resetando o valor pra saber próxima ação pra próximo uso.
                                IdConhecimento = 0;  //Resetando o valor pra saber próxima ação pra próximo uso.
                            }
                            catch (Exception)
                            {
                                // The rethrow hands the exception to the outer catch, which shows
                                // it and returns false; the mode fields are not reset on that
                                // path, so a retry repeats the same action.
                                throw;
                            }
                        }
                        else
                        {
                            try
                            {
                                cfDAO.InserirRegistro(cf);

                                MessageBox.Show("Conhecimento de frete incluído com sucesso!");
                                AcaoConhecimento = "S"; //Resetando o valor pra saber próxima ação pra próximo uso.
                                IdConhecimento = 0;  //Resetando o valor pra saber próxima ação pra próximo uso.
                            }
                            catch (Exception)
                            {
                                throw;
                            }
                        }

                        // Closes the ConexaoSql wrapper; leaving the using block then disposes the
                        // SqlConnection too.
                        Conexao.Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(" Erro :: " + ex.Message);
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets the freight tab's text boxes to blank text and the amount boxes to "0,00", with
        /// the comma as the decimal separator these boxes show. It leaves the entry and issue dates
        /// untouched, and it does not reset AcaoConhecimento or IdConhecimento. The save does not
        /// read the CFOP box, because it derives the CFOP from the carrier's state.
        /// </summary>
        private void limpaConhecimentoFrete()
        {
            txtSerieConhecimento.Text = "";
            txtSubSerieConhecimento.Text = "";
            txtNumNotaConhecimento.Text = "";
            txtCodTransportador.Text = "";
            txtTransportador.Text = "";
            txtcfopConhecimento.Text = "";
            txtBaseIcmsConhecimento.Text = "0,00";
            txtAliquotaConhecimento.Text = "0,00";
            txtTotalNotaConhecimento.Text = "0,00";
            txtValorOutrasConhecimento.Text = "0,00";
            txtIcmsConhecimento.Text = "0,00";
            txtIsentasConhecimento.Text = "0,00";
            txtModeloConhecimento.Text = "";
            txtChaveConhecimento.Text = "";
        }
        #endregion

        /// <summary>
        /// Opens the double-clicked item for editing through insereItem. This happens only when the
        /// grid has rows, the note is not a return note and the note is not closed.
        /// </summary>
        private void gridItensNota_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.gridItensNota.RowCount > 0)
            {
                // SalvarRegistro writes nf_saida_id = 0 for the notes it creates, so "0" means a
                // regular entry note. Any other value marks a return (devolução) note, whose items
                // cannot be edited here.
                if (this.ctl_nf_saida_id.Text != "0")
                {
                    System.Windows.Forms.MessageBox.Show("Nota de Devolução!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (this.lblSituacaoNota.Text == "Fechada")
                {
                    MessageBox.Show("Nota Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // Both the row index and the item id in the first column come from CurrentRow, the
                // row the double click made current. A null first cell makes ToString throw.
                int rowIndex = this.gridItensNota.CurrentRow.Cells[0].RowIndex;
                IdNfEntradaItens = int.Parse(this.gridItensNota.CurrentRow.Cells[0].Value.ToString());

                insereItem(IdNfEntradaItens, rowIndex);
            }
        }

        private void button1_Click_1(object sender, EventArgs e)
        {

        }

        #region CARREGDADOS DA NOTA
        /// <summary>
        /// Sums the cells at index 9 of every item row into txtSubTotal, then refreshes
        /// txtDiferenca. UteisForms.ArredonaDecimal is applied with 2 places after each addition,
        /// so every partial sum is rounded, not just the final one. An empty grid gives 0.
        /// </summary>
        private void carregaValores()
        {
            decimal total = 0.0m;

            for (int k = 0; k < this.gridItensNota.Rows.Count; k++)
            {
                // Convert.ToDecimal reads a null cell as 0 and parses text cells with the current
                // culture.
                total = total + Convert.ToDecimal(this.gridItensNota.Rows[k].Cells[9].Value);
                total = UteisForms.ArredonaDecimal(total, 2);
            }

            this.txtSubTotal.Text = total.ToString();
            this.txtDiferenca.Text = calculaDiferenca().ToString();
        }
        #endregion

        private void txtNumNota_TextChanged(object sender, EventArgs e)
        {
        }


        #region BUSCA NOTA DE ENTRADA
        /// <summary>
        /// Looks up an already registered note by supplier, model, series, sub-series and number.
        /// On a match, that note's id replaces the text in txtCodigo; with no match, txtCodigo
        /// keeps its current text.
        /// </summary>
        private void buscaNfEntrada(int CodFornecedor, string Modelo, string Serie, string SubSerie, string NumNota)
        {
            try
            {
                DB.ConexaoSql Conn = new DB.ConexaoSql();
                using (SqlConnection con = Conn.Open())
                {
                    NfEntradaDAO NfEntradaDAO = new NfEntradaDAO(con);
                    NfEntrada obj = null;

                    obj = NfEntradaDAO.LocalizarNota(CodFornecedor, Modelo, Serie, SubSerie, NumNota);
                    if (obj != null)
                    {
                        this.txtCodigo.Clear();
                        txtCodigo.Text = obj.nf_entrada_id.ToString();
                    }
                    Conn.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// The number, series and sub-series boxes all call verificaNfEntrada on Leave. The lookup
        /// therefore reruns whenever any of them is left while every required field is filled.
        /// </summary>
        private void txtNumNota_Leave(object sender, EventArgs e)
        {
            verificaNfEntrada();
        }

        /// <summary>
        /// Runs the lookup only when supplier code, model, series and number all contain text; an
        /// empty sub-series is passed through as it is. int.Parse runs here, before
        /// buscaNfEntrada's try, so a non-numeric supplier code throws out of the Leave handler.
        /// </summary>
        private void verificaNfEntrada()
        {
            if (txtCodFornecedor.Text == "")
                return;

            if (txtModelo.Text == "")
                return;

            if (txtSerie.Text == "")
                return;

            if (txtNumNota.Text == "")
                return;


            buscaNfEntrada(int.Parse(txtCodFornecedor.Text), txtModelo.Text, txtSerie.Text, txtSubSerie.Text, txtNumNota.Text);
        }

        /// <summary>
        /// A supplier code with no name next to it is treated as not found: the code is cleared and
        /// focus goes back to it. verificaNfEntrada still runs afterwards, but it stops at its
        /// first check because the code box is now empty.
        /// </summary>
        private void txtCodFornecedor_Leave(object sender, EventArgs e)
        {
            if (txtCodFornecedor.Text != "" && txtFornecedor.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtCodFornecedor.Clear();
                txtCodFornecedor.Focus();
            }

            verificaNfEntrada();
        }

        private void txtModelo_Leave(object sender, EventArgs e)
        {

        }

        private void txtSerie_Leave(object sender, EventArgs e)
        {
            verificaNfEntrada();
        }

        private void txtSubSerie_Leave(object sender, EventArgs e)
        {
            verificaNfEntrada();
        }
        #region Exportar Txt
        /// <summary>
        /// Writes the note's items to NFE-&lt;note number&gt;.txt in the application start-up
        /// folder. File.Create replaces any existing file with that name. The success message is
        /// shown after the writer block closes.
        /// </summary>
        void exportarTxt()
        {
            String filename = string.Concat("NFE-", txtNumNota.Text);
            String path = Application.StartupPath + "\\" + filename + ".txt";

            try
            {
                using (FileStream fs = File.Create(path))
                {
                    using (StreamWriter wf = new StreamWriter(fs))
                    {
                        try
                        {
                            ConexaoSql Conn = new ConexaoSql();
                            using (SqlConnection con = Conn.Open())
                            {
                                NfEntradaItensDAO exec = new NfEntradaItensDAO(con);
                                var columns = exec.TodosRegistros(Convert.ToInt32(txtCodigo.Text));
                                
                                foreach (var row in columns)
                                {
                                    // Each line has six semicolon-separated fields followed by a
                                    // trailing semicolon: main EAN, unit quantity, discount,
                                    // expenses, supplier cost per unit, and item total. The cost
                                    // per unit is supplier cost divided by package quantity; for
                                    // example, a cost of 24 with 12 per package gives 2. Numbers
                                    // are written with the current culture's formatting.
                                    wf.WriteLine(row.ean_principal + ";" + row.quantidade_unitaria + ";" + row.valor_desconto + ";" + row.valor_despesas + ";" +
                                    (row.preco_custo_fornecedor / row.quantidade_embalagem) + ";" + row.valor_total + ";");
                                }

                                Conn.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Read errors are shown in full through ex.ToString, and execution
                            // then goes on to close the writer, so the file keeps only the lines
                            // written before the error.
                            MessageBox.Show(ex.ToString());
                        }
                        wf.Close();
                        wf.Dispose();
                    }

                    MessageBox.Show("Nota exportada com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Copies the header values into the shared nfEntrada object and inserts it through
        /// rmEntradaDAO inside the tran transaction; this method neither commits nor rolls back. A
        /// few values come from form controls rather than parameters: the ICMS desonerado flag, the
        /// four não incluso amounts and the flag that skips updating the cost price. Any exception
        /// is shown and the method returns false; otherwise it returns true.
        /// </summary>
        private bool SalvarRegistro(
         int IdEmpresa,
         int IdNaturezaOperacao,
         DateTime? DataEmissao,
         DateTime? DataEntrada,
         int IdFornecedor,
         int IdTipoDocumentoFiscaL,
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
         string RatearDespesa,
         string RatearFrete,
         string RatearDesconto,
         string RatearSeguro,
         string NfImportada,
         string Observacao,
         string StatusNfEntrada,
         string BloquearMva,
         string DespesasTotalBruto,
         string PautaFiscal,
         string RatearSub,
         string DescontoNaoIncluso,
         string NaoCalcularBaseCalculo,
         string Modelo,
         decimal ValorFreteDigitado,
         decimal ValorDespesasDigitado,
         decimal ValorSeguroDigitado,
         decimal ValorDescontoDigitado)
        {
            var ok = true;
            try
            {
                nfEntrada.fornecedor_id = IdFornecedor;
                nfEntrada.natureza_operacao_id = IdNaturezaOperacao;
                nfEntrada.modelo = Modelo;
                nfEntrada.serie = Serie;
                nfEntrada.subserie = SubSerie;
                nfEntrada.numero_nota = NumeroNota;
                nfEntrada.data_entrada = DataEntrada;
                nfEntrada.data_emissao = DataEmissao;
                nfEntrada.observacao = Observacao;
                nfEntrada.chavenfe = ChaveNfe;
                nfEntrada.base_icms = BaseIcms;
                nfEntrada.base_icms_st = BaseIcmsSt;
                nfEntrada.base_cofins = BaseCofins;
                nfEntrada.base_pis = BasePis;
                nfEntrada.valor_despesa_financeira = ValorDespesaFinanceira;
                nfEntrada.valor_inss = ValorInss;
                nfEntrada.valor_icms = ValorIcms;
                nfEntrada.valor_icms_st = ValorIcmsSt;
                nfEntrada.valor_cofins = ValorCofins;
                nfEntrada.valor_pis = ValorPis;
                nfEntrada.valor_bonificacao = ValorBonificacao;
                nfEntrada.valor_iss = ValorIss;
                nfEntrada.valor_frete = ValorFrete;
                nfEntrada.valor_despesas = ValorDespesas;
                nfEntrada.valor_ipi = ValorIpi;
                nfEntrada.valor_seguro = ValorSeguro;
                nfEntrada.valor_desconto = ValorDesconto;
                nfEntrada.valor_desconto_digitado = ValorDescontoDigitado;
                nfEntrada.valor_seguro_digitado = ValorSeguroDigitado;
                nfEntrada.valor_frete_digitado = ValorFreteDigitado;
                nfEntrada.valor_despesas_digitado = ValorDespesasDigitado;
                nfEntrada.valor_produtos = ValorProdutos;
                nfEntrada.valor_nf = ValorNf;
                nfEntrada.valor_diferenca = ValorDiferenca;
                nfEntrada.substituicao_tributacao_nao_incluso_nf = SubstituicaoTributacaoNaoIncluso;
                nfEntrada.frete_naoincluso_nf = FreteNaoIncluso;
                nfEntrada.despesa_naoincluso_nf = DespesaNaoIncluso;
                nfEntrada.seguro_naoincluso_nf = SeguroNaoIncluso;
                nfEntrada.ipi_naoincluso_baseicms = IpiNaoInclusoBaseIcms;
                nfEntrada.frete_naoincluso_baseicms = FreteNaoInclusoBaseIcms;
                nfEntrada.despesa_naoincluso_baseicms = DespesaNaoInclusoBaseIcms;
                nfEntrada.PautaFiscal = PautaFiscal;
                nfEntrada.desconto_naoincluso_nf = DescontoNaoIncluso;
                nfEntrada.nf_importada = NfImportada;
                nfEntrada.status_nf_entrada = StatusNfEntrada;
                nfEntrada.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                nfEntrada.empresaid = IdEmpresa;
                // This is set to 0 here, the value that the item double-click handler reads as a
                // regular, non-return note.
                nfEntrada.nf_saida_id = 0;

                // Checkbox states are stored as "S"/"N" text, the same convention the other yes/no
                // fields on this record use.
                string DescontarIcmsDesonerado = "N";

                if (this.ctl_descontar_icms_desonerado.Checked)
                {
                    DescontarIcmsDesonerado = "S";
                }

                nfEntrada.descontar_icms_desonerado = DescontarIcmsDesonerado;
                nfEntrada.valor_despesas_nao_incluso = this.ctl_valor_despesas_nao_incluso.Value;
                nfEntrada.valor_frete_nao_incluso = this.ctl_valor_frete_nao_incluso.Value;
                nfEntrada.valor_seguro_nao_incluso = this.ctl_valor_seguro_nao_incluso.Value;
                nfEntrada.valor_icms_st_nao_incluso = this.ctl_valor_icms_st_nao_incluso.Value;
                nfEntrada.nao_atualiza_preco_custo = this.ctl_nao_atualiza_preco_custo.Checked ? "S" : "N";

                nfEntrada.tipo_emitente = "1";
                
                // The insert runs on whatever transaction the tran field currently holds; nothing
                // is committed here.
                rmEntradaDAO.InserirRegistro(this.nfEntrada, tran);
                
            }
            catch (Exception ex)
            {
                ok = false;
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return ok;
        }

        #region SALVA ITEMS
        /// <summary>
        /// Fills the shared nfEntradaItens object for one item and inserts it through rmDAOItems
        /// inside tran. Several values come from the form rather than from the matching parameters:
        /// the freight, IPI, expense, insurance and INSS percentages, the PIS and COFINS bases, the
        /// PIS and COFINS rates and the PIS/COFINS type id. The partial-advance percentage is
        /// forced to 0. The method either returns true or rethrows the exception to its caller.
        /// </summary>
        private bool SalvarRegistroItem(
        int IdNfEntrada,
        int IdProduto,
        string RefFornecedor,
        int IdUnidadeMedida,
        decimal Quantidade,
        decimal QuantidadeEmb,
        decimal PrecoCustoFornecedor,
        decimal PrecoCustoDescontado,
        decimal PrecoCustoLiquido,
        decimal PrecoCustoFinal,
        decimal PrecoVendaAtual,
        decimal PrecoVendaSugerido,
        decimal MargemPadrao,
        decimal MargemLucro,
        decimal Markup,
        decimal ValorFrete,
        decimal ValorIpi,
        decimal ValorDespesas,
        decimal ValorSeguro,
        decimal ValorDesconto,
        decimal ValorIcms,
        decimal ValorIss,
        decimal ValorPis,
        decimal ValorCofins,
        decimal ValorInss,
        decimal ValorBonificacao,
        decimal ValorDespesaFinanceira,
        decimal ValorIcmsSt,
        decimal ValorPautaFiscal,
        decimal ValorAntecipacaoParcial,
        decimal ValorSimplesNacional,
        decimal PercentualFrete,
        decimal PercentualIpi,
        decimal PercentualDespesas,
        decimal PercentualSeguro,
        decimal PercentualDesconto,
        decimal PercentualMva,
        decimal PercentualInss,
        decimal PercentualAntecipacaoParcial,
        decimal PercentualDespesaFinanceira,
        decimal AliquotaIcmCredito,
        decimal AliquotaIcmDebito,
        decimal AliquotaIcmStCredito,
        decimal AliquotaIcmStDebito,
        decimal AliquotaIss,
        decimal AliquotaPis,
        decimal AliquotaCofins,
        decimal AliquotaSimplesNacional,
        decimal BaseCalcIcmsSimplesNacional,
        decimal BaseCalcIcms,
        decimal BaseCalcIcmsSt,
        decimal BasePis,
        decimal BaseCofins,
        string Cfop,
        string Cst,
        string CstPisCofins,
        int IdTipoPisCofins,
        string CodNaturezaReceita,
        decimal ReducaoBaseCalculo,
        int IdLocalEstoque,
        string MarcacaoPreco,
        DateTime? DataValidade,
        string Lote,
        string ConsolidaEstoque,
        decimal QuantidadeAnterior,
        decimal ValorTotal,
        int QuantidadeUnitaria)
        {
            var ok = true;

            try
            {
                // MVA and its ICMS base are zeroed here and again just before the insert, so
                // values left in the shared object by an earlier item are never written.
                this.nfEntradaItens.MVA = 0;
                this.nfEntradaItens.base_icms_MVA = 0;

                nfEntradaItens.nf_entrada_id = IdNfEntrada;
                nfEntradaItens.produto_id = IdProduto;
                nfEntradaItens.ref_fornecedor = RefFornecedor;
                nfEntradaItens.unidademedida_id = IdUnidadeMedida;
                nfEntradaItens.quantidade = Quantidade;
                nfEntradaItens.quantidade_embalagem = QuantidadeEmb;
                nfEntradaItens.quantidade_unitaria = QuantidadeUnitaria;
                nfEntradaItens.preco_custo_fornecedor = PrecoCustoFornecedor;
                nfEntradaItens.preco_custo_descontado = PrecoCustoDescontado;
                nfEntradaItens.preco_custo_liquido = PrecoCustoLiquido;
                nfEntradaItens.preco_custo_final = PrecoCustoFinal;
                nfEntradaItens.preco_venda_atual = PrecoVendaAtual;
                nfEntradaItens.preco_venda_sugerido = PrecoVendaSugerido;
                nfEntradaItens.margem_padrao = MargemPadrao;
                nfEntradaItens.margem_lucro = MargemLucro;
                nfEntradaItens.markup = Markup;
                nfEntradaItens.valor_frete = ValorFrete;
                nfEntradaItens.valor_ipi = ValorIpi;
                nfEntradaItens.valor_despesas = ValorDespesas;
                nfEntradaItens.valor_seguro = ValorSeguro;
                nfEntradaItens.valor_desconto = ValorDesconto;
                nfEntradaItens.valor_icms = ValorIcms;
                nfEntradaItens.valor_iss = ValorIss;
                nfEntradaItens.valor_inss = ValorInss;
                nfEntradaItens.valor_bonificacao = ValorBonificacao;
                nfEntradaItens.valor_despesa_financeira = ValorDespesaFinanceira;
                nfEntradaItens.valor_icms_st = ValorIcmsSt;
                nfEntradaItens.valor_pauta_fiscal = ValorPautaFiscal;
                nfEntradaItens.valor_antecipacao_parcial = ValorAntecipacaoParcial;
                nfEntradaItens.valor_simples_nacional = ValorSimplesNacional;
                nfEntradaItens.percentual_frete = this.txtFrete.Value;
                nfEntradaItens.percentual_ipi = this.txtIpi.Value;
                nfEntradaItens.percentual_despesas = this.txtDespesas.Value;
                nfEntradaItens.percentual_seguro = this.txtSeguro.Value;
                nfEntradaItens.percentual_desconto = PercentualDesconto;
                nfEntradaItens.percentual_mva = PercentualMva;
                nfEntradaItens.percentual_inss = this.txtInss.Value;
                nfEntradaItens.percentual_antecipacao_parcial = 0.00m;
                nfEntradaItens.percentual_despesa_financeira = PercentualDespesaFinanceira;
                nfEntradaItens.aliquota_icms_credito = AliquotaIcmCredito;
                nfEntradaItens.aliquota_icms_debito = AliquotaIcmDebito;
                nfEntradaItens.aliquota_icms_st_credito = AliquotaIcmStCredito;
                nfEntradaItens.aliquota_icms_st_debito = AliquotaIcmStDebito;
                nfEntradaItens.aliquota_iss = AliquotaIss;
                nfEntradaItens.aliquota_simples_nacional = AliquotaSimplesNacional;
                nfEntradaItens.base_calc_simples_nacional = BaseCalcIcmsSimplesNacional;
                nfEntradaItens.base_calc_icms = BaseCalcIcms;
                nfEntradaItens.base_calc_icms_st = BaseCalcIcmsSt;
                nfEntradaItens.base_pis = this.txtBasePis.Value;
                nfEntradaItens.base_cofins = this.txtBaseCofins.Value;
                nfEntradaItens.cfop = Cfop;
                nfEntradaItens.cst = Cst;
                nfEntradaItens.valor_pis = ValorPis;
                nfEntradaItens.aliquota_pis = this.AliquotaPis;
                nfEntradaItens.valor_cofins = ValorCofins;
                nfEntradaItens.aliquota_cofins = this.AliquotaCofins;
                nfEntradaItens.tipo_pis_cofins_id = this.IdTipoPisCofins;
                nfEntradaItens.cst_pis_cofins = CstPisCofins;
                nfEntradaItens.cod_natureza_receita = CodNaturezaReceita;
                nfEntradaItens.reducao_base_caulculo = ReducaoBaseCalculo;
                nfEntradaItens.local_estoque_id = IdLocalEstoque;
                nfEntradaItens.marcacao_preco = MarcacaoPreco;
                nfEntradaItens.data_validade = DataValidade;
                nfEntradaItens.lote = Lote;
                nfEntradaItens.consolida_estoque = ConsolidaEstoque;
                nfEntradaItens.quantidade_anterior = QuantidadeAnterior;
                nfEntradaItens.valor_total = ValorTotal;

                // Gravar como não conferido no SPED, sempre que incluir/alterar item da nota
                nfEntradaItens.conferido = "N";

                // RegistroM105 decides from the CFOP whether the PIS/COFINS credit type and
                // base-calculation nature held in form fields are stored on the item. Otherwise
                // both are saved as empty strings.
                if (this.RegistroM105(Cfop))
                {
                    nfEntradaItens.tipo_credito_pis_cofins = tipo_credito_pis_cofins;
                    nfEntradaItens.natureza_base_calculo_pis_cofins = natureza_base_calculo_pis_cofins;
                }
                else
                {
                    nfEntradaItens.natureza_base_calculo_pis_cofins = "";
                    nfEntradaItens.tipo_credito_pis_cofins = "";
                }

                // Se o Item for Não incluso sempre manda o vaor 0 (zero) para quando for ratear.

                nfEntradaItens.valor_despesas_nao_incluso = 0;
                nfEntradaItens.valor_frete_nao_incluso = 0;
                nfEntradaItens.valor_seguro_nao_incluso = 0;
                nfEntradaItens.valor_icms_st_nao_incluso = 0;
                nfEntradaItens.substituicao_tributacao_nao_incluso_nf = "N";
                nfEntradaItens.frete_naoincluso_nf = "N";
                nfEntradaItens.despesa_naoincluso_nf = "N";
                nfEntradaItens.seguro_naoincluso_nf = "N";

                this.nfEntradaItens.MVA = 0;
                this.nfEntradaItens.base_icms_MVA = 0;

                // Like the header insert, this runs inside tran and commits nothing, so the item
                // only becomes permanent when the transaction's owner commits it.
                rmDAOItems.InserirRegistro(nfEntradaItens, this.tran);
                ok = true;
            }
            catch (Exception ex)
            {
                ok = false;
                throw ex;
            }
            return ok;
        }
        #endregion

        #region Trans

        /// <summary>
        /// Runs on every change to the product code box. When ValidacoesNota passes, a non-empty
        /// code triggers a product lookup; when it fails, the partes boi fields are cleared.
        /// </summary>
        private void txtCodProdutoPartesBoi_TextChanged(object sender, EventArgs e)
        {
            if (ValidacoesNota())
            {
                if (this.txtCodProdutoPartesBoi.Text != "")
                {
                    buscaProduto(this.txtCodProdutoPartesBoi.Text);
                }
            }
            else
            {
                limparProdutosBoi();
            }
        }



        /// <summary>
        /// Finds the product by produto_id for the current company and shows its name and main EAN.
        /// When no product is found, both fields keep their previous text; errors only show a
        /// message.
        /// </summary>
        private void buscaProduto(string IdProduto)
        {
            try
            {
                ConexaoSql Conn = new ConexaoSql();
                using (SqlConnection con = Conn.Open())
                {
                    ProdutoDAO ProdutoDAO = new ProdutoDAO(con);
                    Produto obj = null;

                    obj = ProdutoDAO.LocalizarRegistro(IdProduto, "produto_id", null, UteisEmpresa.IdEmpresa, false);
                    if (obj != null)
                    {
                        this.txtProdutoPartesBoi.Text = obj.nome_produto;
                        this.ctl_ean.Text = obj.ean_principal;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }



        /// <summary>
        /// Does nothing when the product code is empty. Otherwise it loads the parts grid for that
        /// product and then formats the grid once its data source is set. A non-numeric code makes
        /// Convert.ToInt32 throw to the caller.
        /// </summary>
        private void carregaParteBoi()
        {

            if (this.txtCodProdutoPartesBoi.Text == "")
            {
                return;
            }
            
            carregaDadosProdutoPartesBoi(Convert.ToInt32(this.txtCodProdutoPartesBoi.Text));
            formataGridProdutoPartesBoi();

        }

        /// <summary>
        /// On Enter, opens the product search only when ctl_ean is empty, meaning buscaProduto has
        /// not yet resolved a product from the code box. If ValidacoesNota fails, the fields are
        /// cleared instead.
        /// </summary>
        private void txtProdutoPartesBoi_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ValidacoesNota())
                {
                    if (this.ctl_ean.Text == "")
                    {
                        carregaProdutoPartesBoi();
                    }
                }
                else
                {
                    limparProdutosBoi();
                }
            }
        }

        /// <summary>
        /// Opens the standard search dialog over the produto table and passes it the text typed in
        /// txtProdutoPartesBoi. After the dialog closes, the chosen code is read from
        /// ConfiguracaoSistema.CodigoSelecionado.
        /// </summary>
        private void carregaProdutoPartesBoi()
        {
            // Maps each grid header to the column it shows. The FormataColunaDataGrid entries
            // below set widths of 100 and 400 and the alignment for the two columns.
            Hashtable Colunas = new Hashtable();
            Colunas.Add("Código", "produto_id");
            Colunas.Add("Descrição", "nome_produto");

            FormataColunaDataGrid formataColunaDatagrid = null;

            List<FormataColunaDataGrid> ListformataColunaDataGrid = new List<FormataColunaDataGrid>();

            formataColunaDatagrid = new FormataColunaDataGrid();
            formataColunaDatagrid.NomeColuna = "Id";
            formataColunaDatagrid.TamanhoColuna = "100";
            formataColunaDatagrid.FormatoColuna = "";
            formataColunaDatagrid.InvisivelColuna = "";
            formataColunaDatagrid.TravarColuna = "";
            formataColunaDatagrid.AlinharColuna = "X";
            ListformataColunaDataGrid.Add(formataColunaDatagrid);

            formataColunaDatagrid = new FormataColunaDataGrid();
            formataColunaDatagrid.NomeColuna = "Descrição";
            formataColunaDatagrid.TamanhoColuna = "400";
            formataColunaDatagrid.FormatoColuna = "";
            formataColunaDatagrid.InvisivelColuna = "";
            formataColunaDatagrid.TravarColuna = "";
            formataColunaDatagrid.AlinharColuna = "";
            ListformataColunaDataGrid.Add(formataColunaDatagrid);
            string consultaSQL = " SELECT produto_id , nome_produto FROM produto  (NOLOCK) ";
            //Chama a tela de Pesquisa                
            FrmPesquisaPadrao pesquisa = new FrmPesquisaPadrao("FrmNfEntradaItens", "detalhe", Colunas, txtProdutoPartesBoi.Text, "Código Produto", "produto",
            ListformataColunaDataGrid, consultaSQL, "Descrição", "nome_produto", 0, "R", "", true);

            // ShowDialog blocks until the search closes. Writing the chosen code into
            // txtCodProdutoPartesBoi then raises its TextChanged handler, which runs buscaProduto
            // and fills in the name and EAN.
            pesquisa.ShowDialog();

            //Apos fechar a tela de pesquisa pega as variáveis da ConfiguracaoSistema e seta na tela.
            this.txtCodProdutoPartesBoi.Text = ConfiguracaoSistema.CodigoSelecionado;
            this.txtProdutoPartesBoi.Focus();
            
        }

        /// <summary>
        /// Resets total_perda_boi to 0 first, so after a failure it stays 0 instead of keeping the
        /// previous product's value. Then, on one connection, it fetches total sales for the
        /// product and the quantity in txtQuantidade. It passes that total with txtTotal to
        /// getDataTableSemPerda to build the grid source, and reads the product's total losses
        /// last.
        /// </summary>
        private void carregaDadosProdutoPartesBoi(int IdProduto)
        {
            try
            {
                total_perda_boi = 0.00M;

                using (SqlConnection con = new DB.ConexaoSql().Open())
                {
                    ProdutoPartesBoiDAO produtoPartesBoiDAO = new ProdutoPartesBoiDAO(con);

                    decimal TotalVendas = produtoPartesBoiDAO.RetornaTotalVendasParteBoi(
                            IdProduto, 
                            this.txtQuantidade.Value,
                            UteisEmpresa.IdEmpresa);

                    this.gridPartesBoi.DataSource = produtoPartesBoiDAO.getDataTableSemPerda(
                                                        IdProduto, 
                                                        this.txtQuantidade.Value,
                                                        UteisEmpresa.IdEmpresa, 
                                                        TotalVendas,
                                                        this.txtTotal.Value);

                    total_perda_boi = produtoPartesBoiDAO.RetornaTotalPerdas_partesboi(IdProduto);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Returns what NfEntradaItensDAO.RetornaTotalST reports for the note, passing null as the
        /// second argument. On error the message is shown and 0 is returned, the same result as a
        /// note with no such products.
        /// </summary>
        private int RetornaTotalProdutosST(int IdNfEntrada)
        {
            int TotalProdutosST = 0;

            try
            {
                using (SqlConnection con = new ConexaoSql().Open())
                {
                    TotalProdutosST = new NfEntradaItensDAO(con).RetornaTotalST(IdNfEntrada, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return TotalProdutosST;
        }
        #endregion
    }
}
