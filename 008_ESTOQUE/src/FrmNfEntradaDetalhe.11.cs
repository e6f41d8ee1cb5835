/*
 * Builds outgoing return and transfer invoices from the entry invoice open in this form,
 * apportions ICMS ST over its items, saves and deletes its freight document, and handles small
 * field events. The generating handlers share form-level state: conexaoSQL_TRAN, conn_TRAN, tran
 * and the rmNfSaidaDAO, rmNfSaidaItensDAO and related DAO fields are assigned first, then
 * SalvarRegistroSaida and the item-saving and total methods read those same fields. This puts all
 * outgoing writes on one connection and transaction. IdNotaSaida, NumeroNotaSaida and
 * SerieNotaSaida carry the new note between steps and are reset to zero or empty after each run.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DB;
using UTEIS;
using DAO;
using POJOS;
using FORMSPADRAO;
using MaskedNumber;


namespace ESTOQUE
{
    public partial class FrmNfEntradaDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Creates a partial-return outgoing note. It stops with a warning unless ctl_nf_saida_id
        /// reads exactly "0". It then opens FrmDevolucaoNotaParcial with every grid item id and
        /// "E". Nothing is written unless the dialog leaves its static Lista non-null after
        /// closing.
        /// </summary>
        private void geraNotaDeDevoluçãoPARCIALToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ctl_nf_saida_id.Text != "0")
            {
                MessageBox.Show("Nota de Devolução!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            FrmDevolucaoNotaParcial frm = new FrmDevolucaoNotaParcial(SelecionarDevolucaoParcial(), "E");
            frm.ShowDialog();
            if (FrmDevolucaoNotaParcial.Lista != null)
            {
                try
                {
                    // The DAOs are stored in fields and built on conn_TRAN before tran starts,
                    // because SalvarRegistroSaidaParcialItem and AtualizaCabecalho use these
                    // fields and tran instead of their own connection.
                    conexaoSQL_TRAN = new ConexaoSql();
                    using (conn_TRAN = conexaoSQL_TRAN.Open())
                    {
                        rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);
                        rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                        rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                        rmDocumentosReferenciadosDAO = new NfSaidaDocumentosReferenciadosDAO(conn_TRAN);
                        // Begins the transaction at ReadUncommitted isolation. All inserts and the
                        // totals update below are enlisted through the shared tran field.
                        tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                        // The argument 0 here differs from the 1 passed by the transfer handler.
                        // Items are inserted only when the header save returns true, and each
                        // false result rolls the transaction back.
                        if (SalvarRegistroSaida(0))
                        {
                            if (!SalvarRegistroSaidaParcialItem())
                            {
                                tran.Rollback();
                            }
                        }
                        else
                        {
                            tran.Rollback();
                        }

                        // Recomputes the header totals of IdNotaSaida from its inserted items. It
                        // runs after both branches of the save.
                        AtualizaCabecalho();

                        // When an NF-e key is typed, a model "55" referenced-document row pointing
                        // to that key is added to the new note, with the other fields left blank
                        // or zero. A failure of this insert is logged and shown, but the commit
                        // still follows.
                        if (txtChaveNfe.Text != "")
                        {
                            NfSaidaDocumentosReferenciados objbd = new NfSaidaDocumentosReferenciados();
                            objbd.nf_saida_id = IdNotaSaida;
                            objbd.nREF = "";
                            objbd.mod = "55";
                            objbd.nECF = "";
                            objbd.nCOO = "";
                            objbd.refNFe = txtChaveNfe.Text;
                            objbd.AAMM = "";
                            objbd.CNPJ = "";
                            objbd.serie = "";
                            objbd.nNF = 0;
                            objbd.UF = "";
                            objbd.ie = "";
                            try
                            {
                                rmDocumentosReferenciadosDAO.InserirRegistro(objbd, tran);
                            }
                            catch (Exception ex)
                            {
                                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "salvaDocRef", ex.Message);
                                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        tran.Commit();
                        // The note number and series shown here are read from the form fields that
                        // the header save is expected to have filled.
                        MessageBox.Show("Nota de Devolução : " + NumeroNotaSaida.ToString() + " Série : " + SerieNotaSaida + " gerada com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Form nfs;
                        nfs = null;
                        // The FrmNfSaidaDetalhe instance is used only for its Name, which builds
                        // the "ESTOQUE.<Name>" key that MenuSistema.menuPrincipal receives
                        // together with the new note id.
                        nfs = new FrmNfSaidaDetalhe();
                        UTEIS.MenuSistema.menuPrincipal("ESTOQUE." + nfs.Name, IdNotaSaida.ToString(), "RETAGUARDA");
                        // Clears the three fields so that the next generation does not reuse this
                        // note's id, number or series.
                        IdNotaSaida = 0;
                        NumeroNotaSaida = 0;
                        SerieNotaSaida = "";


                    }
                }
                catch (SqlException sqlex)
                {
                    MessageBox.Show(sqlex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }


        }

        /// <summary>
        /// Turns each id in FrmDevolucaoNotaParcial.Lista into an outgoing item. It reads the entry
        /// item through its own connection, outside tran, and inserts through rmNfSaidaItensDAO
        /// inside tran. Any exception is rethrown after setting ret, so a failure reaches the
        /// caller's catch blocks as an exception. A completed loop returns true.
        /// </summary>
        private bool SalvarRegistroSaidaParcialItem()
        {
            bool ret = true;
            try
            {
                using (SqlConnection myConn = new ConexaoSql().Open())
                {
                    NfEntradaItensDAO nfeDAO = new NfEntradaItensDAO(myConn);
                    NfEntradaItens objnfe = new NfEntradaItens();
                    // ct numbers the outgoing items from 1 in the order the ids appear in Lista.
                    int ct = 1;
                    foreach (Object o in FrmDevolucaoNotaParcial.Lista)
                    {
                        int IdMercadoria = 0, nf_entrada_itens_id = 0;

                        IdMercadoria = Convert.ToInt32(txtCodigo.Text);
                        // Each list element is parsed from its ToString text, so a non-numeric
                        // element throws and aborts the whole loop. The second lookup key is
                        // txtCodigo, parsed the same way.
                        nf_entrada_itens_id = Convert.ToInt32(o.ToString());
                        objnfe = nfeDAO.LocalizarRegistroProduto(nf_entrada_itens_id, IdMercadoria);

                        nfSaidaItens = new NfSaidaItens();

                        // CST choice: an entry item with an ST value above zero gets "070" when it
                        // has a base reduction, otherwise "010". For example, valor_icms_st 12.50
                        // with reducao_base_caulculo 0 gives "010". Items without ST keep the
                        // entry CST.
                        if (objnfe.valor_icms_st > 0)
                        {
                            if (objnfe.reducao_base_caulculo > 0)
                            {
                                nfSaidaItens.cst = "070";
                            }
                            else
                            {
                                nfSaidaItens.cst = "010";
                            }
                        }
                        else
                        {
                            nfSaidaItens.cst = objnfe.cst;
                        }

                        nfSaidaItens.nf_saida_id = IdNotaSaida;
                        nfSaidaItens.orig_N11 = "0";
                        nfSaidaItens.gerou_nota = "N";
                        nfSaidaItens.produto_id = objnfe.produto_id;
                        nfSaidaItens.unidademedida_id = objnfe.unidademedida_id;
                        nfSaidaItens.quantidade = objnfe.quantidade_unitaria;
                        // The unit price is the supplier cost per package divided by the package
                        // quantity. For example, 120.00 / 12 = 10.00. quantidade_embalagem must be
                        // non-zero.
                        nfSaidaItens.preco_venda = objnfe.preco_custo_fornecedor / objnfe.quantidade_embalagem;
                        nfSaidaItens.valor_frete = objnfe.valor_frete;
                        nfSaidaItens.valor_ipi = objnfe.valor_ipi;
                        nfSaidaItens.valor_seguro = objnfe.valor_seguro;
                        nfSaidaItens.aliquota_icms_debito = objnfe.aliquota_icms_credito;
                        nfSaidaItens.valor_iss = objnfe.aliquota_iss;
                        nfSaidaItens.valor_icms_st = objnfe.valor_icms_st;
                        nfSaidaItens.valor_simples_nacional = objnfe.valor_simples_nacional;
                        nfSaidaItens.percentual_frete = objnfe.percentual_frete;
                        nfSaidaItens.percentual_ipi = objnfe.percentual_ipi;
                        nfSaidaItens.percentual_despesas = objnfe.percentual_despesas;
                        nfSaidaItens.percentual_seguro = objnfe.percentual_seguro;
                        nfSaidaItens.percentual_desconto = objnfe.percentual_desconto;
                        nfSaidaItens.valor_desconto = objnfe.valor_desconto;
                        nfSaidaItens.valor_despesas = objnfe.valor_despesas;
                        nfSaidaItens.base_calc_icms = objnfe.base_calc_icms;
                        nfSaidaItens.valor_icms = objnfe.valor_icms;
                        nfSaidaItens.percentual_mva = objnfe.percentual_mva;
                        nfSaidaItens.aliquota_icms_st_credito = objnfe.aliquota_icms_st_credito;
                        nfSaidaItens.aliquota_icms_st_debito = objnfe.aliquota_icms_st_debito;
                        nfSaidaItens.aliquota_iss = objnfe.aliquota_iss;
                        nfSaidaItens.aliquota_simples_nacional = objnfe.aliquota_simples_nacional;
                        nfSaidaItens.base_calc_icms_st = objnfe.base_calc_icms_st;
                        nfSaidaItens.aliquota_pis = objnfe.aliquota_pis;
                        nfSaidaItens.aliquota_cofins = objnfe.aliquota_cofins;
                        nfSaidaItens.base_cofins = objnfe.base_cofins;
                        nfSaidaItens.base_pis = objnfe.base_pis;
                        nfSaidaItens.valor_cofins = objnfe.valor_cofins;
                        nfSaidaItens.valor_pis = objnfe.valor_pis;

                        string CfopDevolucaoSaida = "";

                        // The CFOP comes from two tests. If the company state equals txtEstado the
                        // code starts with 5, otherwise with 6. An entry CST of 060, 010 or 070
                        // then gives x411, any other gives x202. For example, same state with CST
                        // "060" gives "5411". The test reads objnfe.cst, not the CST chosen above.
                        if (UteisEmpresa.Estado == txtEstado.Text)
                        {

                            if ((objnfe.cst == "060") || (objnfe.cst == "010") || (objnfe.cst == "070"))
                            {
                                CfopDevolucaoSaida = "5411";
                            }
                            else
                            {
                                CfopDevolucaoSaida = "5202";
                            }
                        }
                        else
                        {
                            if ((objnfe.cst == "060") || (objnfe.cst == "010") || (objnfe.cst == "070"))
                            {
                                CfopDevolucaoSaida = "6411";
                            }
                            else
                            {
                                CfopDevolucaoSaida = "6202";
                            }
                        }

                        nfSaidaItens.cfop = CfopDevolucaoSaida;
                        nfSaidaItens.tipo_pis_cofins_id = objnfe.tipo_pis_cofins_id;
                        nfSaidaItens.cst_pis_cofins = objnfe.cst_pis_cofins;
                        nfSaidaItens.cod_natureza_receita = objnfe.cod_natureza_receita;
                        nfSaidaItens.reducao_base_caulculo = objnfe.reducao_base_caulculo;
                        nfSaidaItens.local_estoque_id = ConfiguracaoSistema.IdLocalEstoqueSaida;
                        nfSaidaItens.data_validade = null;
                        nfSaidaItens.consolida_estoque = "N";
                        nfSaidaItens.quantidade_anterior = 0;
                        // The line total is quantity times the unit price from above, rounded to 2
                        // places. For example, 3 × (100 / 12) = 25.00.
                        nfSaidaItens.valor_total = UteisForms.ArredonaDecimal(objnfe.quantidade_unitaria * (objnfe.preco_custo_fornecedor / objnfe.quantidade_embalagem), 2);
                        nfSaidaItens.tipo_ipi_id = 0;
                        nfSaidaItens.enquadramento_ipi = 0;
                        nfSaidaItens.valor_custo = objnfe.preco_custo_liquido;
                        nfSaidaItens.preco_custo_fornecedor = objnfe.preco_custo_fornecedor;
                        nfSaidaItens.custo_final = objnfe.preco_custo_final;
                        nfSaidaItens.numero_item = ct;

                        // Inserts through the transaction so that a later rollback removes the
                        // item together with the header.
                        rmNfSaidaItensDAO.InserirRegistro(nfSaidaItens, tran);
                        ct++;
                    }
                }
            }
            catch (Exception ex)
            {
                ret = false;
                throw ex;
            }

            return ret;
        }


        /// <summary>
        /// Loads the PIS/COFINS type with the given id and copies its two rates into AliquotaPis
        /// and AliquotaCofins. When nothing is found, both fields keep their previous values.
        /// Errors are rethrown to the caller.
        /// </summary>
        public void CarredaDadosTipoPisCofins(string Id)
        {
            try
            {
                //Carrega os dados de PIS e COFINS  

                using (SqlConnection myConn = new ConexaoSql().Open())
                {
                    TipoPisCofinsDAO dao = new TipoPisCofinsDAO(myConn);
                    TipoPisCofins objTPC = dao.LocalizarRegistro(Id);
                    if (objTPC != null)
                    {
                        AliquotaPis = objTPC.aliq_pis;
                        AliquotaCofins = objTPC.aliq_cofins;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the exit CST name when _Tipo is "S" and the entry name when it is "E". Any other
        /// _Tipo, a missing record or an error returns an empty string. Errors are also logged and
        /// shown.
        /// </summary>
        private string localizaCstPisCofins(int IdTipoPisCofins, string _Tipo)
        {
            string nomeCst = "";
            try
            {

                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection myConn = conexaoSQL.Open())
                {

                    TipoPisCofinsDAO tcDAO = new TipoPisCofinsDAO(myConn);
                    TipoPisCofins objtc = null;
                    objtc = tcDAO.LocalizarCst(IdTipoPisCofins);
                    if (objtc != null)
                    {
                        if (_Tipo == "S")
                        {
                            nomeCst = objtc.NomeCstSaida;
                        }

                        if (_Tipo == "E")
                        {
                            nomeCst = objtc.NomeCstEntrada;
                        }

                    }
                    conexaoSQL.Close();
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaItens", "localizaCst  ", ex.Message);
                MessageBox.Show(" Erro :: " + ex.Message);
            }

            return nomeCst;
        }


        /// <summary>
        /// Joins the nf_entrada_itens_id of every grid row with " , ", with no separator after the
        /// last row. Rows 4, 7 and 9 give "4 , 7 , 9", and an empty grid gives "". The last-row
        /// test compares the running count with RowCount.
        /// </summary>
        private string SelecionarDevolucaoParcial()
        {
            string lista = "";
            int ct = 1;
            foreach (DataGridViewRow linha in gridItensNota.Rows)
            {
                int Id = Convert.ToInt32(linha.Cells["nf_entrada_itens_id"].Value);

                if (ct < gridItensNota.RowCount)
                {
                    lista = lista + Id.ToString() + " , ";
                }
                else
                {
                    lista += Id.ToString();
                }
                ct++;
            }
            return lista;
        }

        /// <summary>
        /// Reads the totals of IdNotaSaida by position from TotaisNfSaida inside tran and writes
        /// them back as the note header. Indexes 0–4 and 6–14 are used, so the list must hold at
        /// least 15 entries, and index 5 is ignored. rmNfSaidaDAO and tran must already be set.
        /// </summary>
        private void AtualizaCabecalho()
        {
            try
            {

                ArrayList lista = new ArrayList();
                lista = rmNfSaidaDAO.TotaisNfSaida(tran, IdNotaSaida);
                NfSaida objnfs = new NfSaida();
                objnfs.valor_produtos = Convert.ToDecimal(lista[0].ToString());
                objnfs.valor_desconto = Convert.ToDecimal(lista[1].ToString());
                objnfs.base_icms = Convert.ToDecimal(lista[8].ToString());
                objnfs.valor_icms = Convert.ToDecimal(lista[2].ToString());
                objnfs.valor_despesas = Convert.ToDecimal(lista[7].ToString());
                objnfs.valor_frete = Convert.ToDecimal(lista[11].ToString());
                objnfs.valor_ipi = Convert.ToDecimal(lista[12].ToString());
                objnfs.valor_seguro = Convert.ToDecimal(lista[6].ToString());
                objnfs.base_icms_st = Convert.ToDecimal(lista[14].ToString());
                objnfs.valor_icms_st = Convert.ToDecimal(lista[13].ToString());
                objnfs.base_cofins = Convert.ToDecimal(lista[10].ToString());
                objnfs.valor_cofins = Convert.ToDecimal(lista[4].ToString());
                objnfs.base_pis = Convert.ToDecimal(lista[9].ToString());
                objnfs.valor_pis = Convert.ToDecimal(lista[3].ToString());

                // The note value is (products − discount) + freight + IPI + expenses + insurance +
                // ICMS ST. For example, 1000 − 50 + 30 + 20 + 0 + 10 + 40 = 1050.
                decimal valor_faturado = objnfs.valor_produtos - objnfs.valor_desconto;
                decimal despesas = (objnfs.valor_frete + objnfs.valor_ipi +
                                    objnfs.valor_despesas + objnfs.valor_seguro + objnfs.valor_icms_st);
                objnfs.valor_nf = valor_faturado + despesas;
                objnfs.data_ultima_alteracao = UteisForms.DataServidor();
                objnfs.usuario_cadastro_id = ConfigFrenteCaixa.IdOperador;
                objnfs.nf_saida_id = IdNotaSaida;
                objnfs.observacao = txtInfoNf.Text;
                rmNfSaidaDAO.AtualizaTotaisSaida(objnfs, tran);

            }
            catch (Exception ex)
            {
                // Logs the error and rethrows it, so the generating handler shows the message.
                UteisForms.ArquivoLogErros("FrmFechamentoCupom", "atualizaCabecalho ", ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Saves the freight document of this note. Notes of model 06, 21, 22 or 29 and closed
        /// notes are refused with a message. The save needs both a note code and a carrier code,
        /// and clears and reloads the freight fields only when validation and the save both return
        /// true.
        /// </summary>
        private void btnInsereTabelaPreco_Click(object sender, EventArgs e)
        {
            if ((txtModelo.Text == "06") || (txtModelo.Text == "21") || (txtModelo.Text == "22") || (txtModelo.Text == "29"))
            {
                MessageBox.Show("Para notas de Energia e Telecomunicação : Somente é necessario finalizar a nota.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (lblSituacaoNota.Text == "Fechada")
            {
                MessageBox.Show("Nota Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (txtCodigo.Text != "" && txtCodTransportador.Text != "")
            {
                if (ValidacoesConhecimento() == true)
                {
                    if (salvarConhecimentoFrete() == true)
                    {
                        limpaConhecimentoFrete();
                        carregaConecimento(Int32.Parse(txtCodigo.Text));
                    }
                }
            }
        }

        private void btnDeletaTabelaPreco_Click(object sender, EventArgs e)
        {
            // A closed note cannot lose its freight document. Otherwise the delete is attempted
            // and the freight fields are cleared even if the user declines the confirmation.
            if (lblSituacaoNota.Text == "Fechada")
            {
                MessageBox.Show("Nota Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ExcluirConhecimentoFrete();
            limpaConhecimentoFrete();
        }

        private void ExcluirConhecimentoFrete()
        {
            // Deletes by the note id alone, taken from txtCodigo, and then reloads the freight
            // data for the same note.
            if (MessageBox.Show("Confirma a exclusão do Registro  ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    using (SqlConnection myConn = new ConexaoSql().Open())
                    {

                        ConhecimentoFreteDAO dao = new ConhecimentoFreteDAO(myConn);
                        ConhecimentoFrete obj = new ConhecimentoFrete();

                        obj.IdNfEntrada = Convert.ToInt32(txtCodigo.Text);
                        dao.ExcluirRegistro(obj);

                        carregaConecimento(Int32.Parse(txtCodigo.Text));

                    }

                }
                catch (Exception x)
                {
                    MessageBox.Show(x.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


        private void button8_Click_1(object sender, EventArgs e)
        {

        }

        private void txtDiferenca_Leave(object sender, EventArgs e)
        {
            // Leaving the difference field moves focus straight to the insert-item button.
            btnInserirItem.Focus();
        }

        private void txtValorSTDigitado_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter applies the typed ICMS ST only when a note is loaded and txtSubNaoNf is
            // checked, that is, for ST not included in the invoice.
            if (e.KeyCode == Keys.Enter)
            {
                if (txtCodigo.Text != "")
                {
                    if (txtSubNaoNf.Checked == true)
                    {
                        RatearICMSSt();
                    }
                }
            }
        }

        /// <summary>
        /// Apportions the typed ICMS ST over the items. The rate comes from the typed value against
        /// products minus discounts. The item update and AtualizaParametrizacao with 2 run in one
        /// ReadCommitted transaction, and either false result rolls back and returns before any
        /// message.
        /// </summary>
        private void RatearICMSSt()
        {
            decimal PercentualRateio = 0;

            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                    PercentualRateio = UteisForms.calculaRateio((decimal)txtValorSTDigitado.Value, (decimal)(txtTotalProduto.Value - txtDescontos.Value));

                    if (!AtualizaICMSSt(PercentualRateio))
                    {
                        tran.Rollback();
                        return;
                    }


                    if (!AtualizaParametrizacao(Convert.ToInt32(txtCodigo.Text), 2))
                    {
                        tran.Rollback();
                        return;
                    }

                    tran.Commit();

                    MessageBox.Show("ICMS ST rateado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Clearing txtCodigo and restoring it makes its text really change twice, so
                    // its TextChanged handlers run again for the same code. The typed ST value is
                    // captured before and written back afterwards.
                    string Codigo = txtCodigo.Text;
                    Decimal Valor = txtValorSTDigitado.Value;
                    txtCodigo.Text = "";
                    txtCodigo.Text = Codigo;

                    ctl_valor_icms_st_nao_incluso.Text = Valor.ToString();
                    this.txtValorSTDigitado.Text = Valor.ToString();


                    AtualizaValoresNfEntrada();
                    txtCodigo.Text = "";
                    txtCodigo.Text = Codigo;
                    Codigo = "";
                }
            }
            catch (Exception ex)
            {
                // The message text is the same as the closing error whatever step failed.
                MessageBox.Show("Ocorreu um erro durante o fechamento da nota !\n" + ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// For every item of the note, the base is quantity × supplier cost − discount, and the ST
        /// is calculaValor applied to the rate and that base. For example, 10 × 5.00 − 2.00 gives a
        /// base of 48.00. With txtSubNaoNf checked the ST goes to the not-included value with flag
        /// "S", otherwise to valor_icms_st with "N". The rate is also stored as percentual_mva.
        /// </summary>
        private bool AtualizaICMSSt(decimal Percentual)
        {
            bool ret = true;
            try
            {
                decimal STTotal = 0;
                decimal BaseTotal = 0;

                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    NfEntradaItensDAO detDAO = new NfEntradaItensDAO(conn);
                    foreach (NfEntradaItens objdetprod in detDAO.TodosRegistros(Convert.ToInt32(txtCodigo.Text)))
                    {
                        BaseTotal = objdetprod.quantidade * objdetprod.preco_custo_fornecedor - objdetprod.valor_desconto;

                        STTotal = UteisForms.calculaValor(Percentual, BaseTotal);
                        NfEntradaItens objDP = new NfEntradaItens();

                        // When called from RatearICMSSt the box is always checked, so that path
                        // always takes the not-included branch.
                        if (txtSubNaoNf.Checked == false)
                        {
                            objDP.valor_icms_st_nao_incluso = 0;
                            objDP.valor_icms_st = STTotal;
                            objDP.substituicao_tributacao_nao_incluso_nf = "N";
                        }
                        else
                        {
                            objDP.valor_icms_st_nao_incluso = STTotal;
                            objDP.valor_icms_st = 0;
                            objDP.substituicao_tributacao_nao_incluso_nf = "S";
                        }

                        objDP.percentual_mva = Percentual;
                        objDP.nf_entrada_itens_id = objdetprod.nf_entrada_itens_id;
                        atualizaCustoICMSST(objDP);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return ret;
        }

        private void txtEntrada_ValueChanged_1(object sender, EventArgs e)
        {
            // The picker switches to the dd/MM/yyyy display only once its value first changes.
            txtEntrada.Format = DateTimePickerFormat.Custom;
            txtEntrada.CustomFormat = "dd/MM/yyyy";
        }

        private void txtEmissao_ValueChanged_1(object sender, EventArgs e)
        {
            txtEmissao.Format = DateTimePickerFormat.Custom;
            txtEmissao.CustomFormat = "dd/MM/yyyy";
        }

        private void gridFatura_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling DataError replaces the grid's default error dialog with this message. The
            // message is shown only when an exception is attached.
            if (e.Exception != null)
            {
                MessageBox.Show("Os Dados informados estão em um formato incorreto !\n" + e.Exception.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void gridChequeProprio_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception != null)
            {
                MessageBox.Show("Os Dados informados estão em um formato incorreto !\n" + e.Exception.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_descontar_icms_desonerado_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking the desonerated-ICMS option recomputes the difference at once.
            calculaDiferenca();
        }

        private void ctl_nao_atualiza_preco_custo_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void label70_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Creates a transfer note. It follows the partial-return flow, but passes 1 to both save
        /// methods, copies every item without a dialog, and skips the totals and
        /// referenced-document steps.
        /// </summary>
        private void gerarNotaDeTransferênciaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ctl_nf_saida_id.Text != "0")
            {
                MessageBox.Show("Nota de Devolução!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);
                    rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                    rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);

                    // Chama método generico passando a transaction
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                    if (SalvarRegistroSaida(1))
                    {
                        if (!SalvarRegistroSaidaItem(1))
                        {
                            tran.Rollback();

                        }
                    }
                    else
                    {
                        tran.Rollback();
                    }

                    tran.Commit();
                    MessageBox.Show("Nota de Transferência: " + NumeroNotaSaida.ToString() + " Série : " + SerieNotaSaida + " gerada com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Form nfs = null;
                    nfs = new FrmNfSaidaDetalhe();
                    UTEIS.MenuSistema.menuPrincipal("ESTOQUE." + nfs.Name, IdNotaSaida.ToString(), "RETAGUARDA");
                    IdNotaSaida = 0;
                    NumeroNotaSaida = 0;
                    SerieNotaSaida = "";

                }
            }
            catch (SqlException sqlex)
            {
                MessageBox.Show(sqlex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void txtIcmsCredMVA_TextChanged(object sender, EventArgs e)
        {
            // The ST credit is calculaValor of the ST base and the credit rate.
            this.txtValorCreditoSt.Text = UteisForms.calculaValor((decimal)txtBaseIcmsST2.Value, (decimal)txtIcmsCredMVA.Value).ToString();
        }


        private void txtMva_TextChanged(object sender, EventArgs e)
        {
            decimal Base = txtBaseIcmsST2.Value;
            // Recomputes the ST base from the base and MVA. It then sets the debit rate to the
            // configured internal rate, which triggers txtIcmsDebMVA_TextChanged whenever that
            // text changes.
            this.txtBaseCalcSt.Text = UteisForms.calculaBaseSt(Base, (decimal)txtMva.Value).ToString();
            this.txtIcmsDebMVA.Text = ConfiguracaoSistema.aliquota_icms_interna;
        }

        private void txtIcmsDebMVA_TextChanged(object sender, EventArgs e)
        {
            // The debit value uses the MVA base. The final ST value combines both rates, the MVA
            // and both bases through calculaMVA.
            this.txtValorDebitoSt.Text = UteisForms.calculaValor((decimal)txtBaseCalcSt.Value, (decimal)txtIcmsDebMVA.Value).ToString();
            this.txtValorSt.Text = UteisForms.calculaMVA((decimal)txtIcmsCredMVA.Value, (decimal)txtIcmsDebMVA.Value, (decimal)txtMva.Value, txtBaseIcmsST2.Value, (decimal)txtBaseCalcSt.Value).ToString();
        }

        private void btnRatearST_Click(object sender, EventArgs e)
        {

            // Without a loaded note the button does nothing, and otherwise it asks for
            // confirmation first.
            if (txtCodigo.Text == "")
                return;

            if (MessageBox.Show("Deseja Aplicar o Rateio da ST sobre os produtos ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                RatearST();
            }
        }

        /// <summary>
        /// Applies the ST apportionment and AtualizaParametrizacao with 2 in one ReadCommitted
        /// transaction, rolling back on either false result. Afterwards it reloads the note by
        /// resetting txtCodigo and writes the typed freight value back to its two fields.
        /// </summary>
        private void RatearST()
        {

            try
            {
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {

                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                    if (!AtualizaST())
                    {
                        tran.Rollback();
                        return;
                    }

                    if (!AtualizaParametrizacao(Convert.ToInt32(txtCodigo.Text), 2))
                    {
                        tran.Rollback();
                        return;
                    }

                    tran.Commit();
                    MessageBox.Show("Sub. Trib. rateada com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    string Codigo = txtCodigo.Text;
                    Decimal Valor = txtFreteDigitado.Value;

                    txtCodigo.Text = "";
                    txtCodigo.Text = Codigo;

                    ctl_valor_frete_nao_incluso.Text = Valor.ToString();
                    this.txtFreteDigitado.Text = Valor.ToString();

                    AtualizaValoresNfEntrada();
                    txtCodigo.Text = "";
                    txtCodigo.Text = Codigo;
                    Codigo = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ocorreu um erro durante o fechamento da nota !\n" + ex.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void txtBaseIcmsST2_Enter(object sender, EventArgs e)
        {

        }

        private void txtPrecoCusto_Leave(object sender, EventArgs e)
        {
            // Leaving the cost field reloads the carcass-part data through carregaParteBoi.
            carregaParteBoi();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer added no components, so it is disposed only
            // when present.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
