/*
 * Drives the detail screen of an outgoing invoice. Event handlers check the note's state before an
 * item is inserted, edited or deleted, then hand the item work to `insereItem`, `excluiItem` and
 * the business object `bll`. Finalizing a note opens one connection, rebuilds every DAO field on
 * it and runs the stock adjustment, header updates, return-note generation and audit under the
 * shared `tran`, which is committed only after all of these steps. After the commit the form may
 * print, issue boletos, clear itself and open the NFe manager. `AtualizaCabecalho` and
 * `AtualizaProdutoGrade` use the shared `tran`, `conn_TRAN` and `rmNfSaidaDAO`, so they are meant
 * to run after `btnSalvar_Click` has assigned them.
 */
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using MercaFacilv2._2;
using MERCAFACIL;
using POJOS;
using RELATORIOS;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmNfSaidaDetalhe : FrmCadPadraoDetalhes
    {
        #region Métodos      

        /// <summary>
        /// Rebuilds the note header from the positional totals list that `TotaisNfSaida` returns.
        /// Index positions are the contract with that DAO, so the list needs at least 20 entries
        /// (0..19). `valor_nf` is (products − discount) + freight + IPI + expenses + insurance +
        /// ICMS ST + FCP ST. For example, 100 − 10 + 5 + 2 + 0 + 0 + 3 + 0 = 100. ICMS, PIS and
        /// COFINS are not part of that sum.
        /// </summary>
        public void AtualizaCabecalho()
        {
            try
            {
                ArrayList dadostotal = new ArrayList();
                // The empty ArrayList is replaced straight away by the DAO result.
                // `ctl_nf_saida_id` must hold a number, or `Convert.ToInt32` throws before any
                // query runs.
                dadostotal = rmNfSaidaDAO.TotaisNfSaida(tran, Convert.ToInt32(ctl_nf_saida_id.Text));


                // Each total goes through `ToString` and then `Convert.ToDecimal`. A `DBNull`
                // entry becomes an empty string and raises `FormatException`, and a null entry
                // raises `NullReferenceException`. Parsing uses the current culture.
                NfSaida obj = new NfSaida
                {
                    valor_produtos = Convert.ToDecimal(dadostotal[0].ToString()),
                    valor_desconto = Convert.ToDecimal(dadostotal[1].ToString()),
                    base_icms = Convert.ToDecimal(dadostotal[8].ToString()),
                    valor_icms = Convert.ToDecimal(dadostotal[2].ToString()),
                    valor_despesas = Convert.ToDecimal(dadostotal[7].ToString()),
                    valor_frete = Convert.ToDecimal(dadostotal[11].ToString()),
                    valor_ipi = Convert.ToDecimal(dadostotal[12].ToString()),
                    valor_seguro = Convert.ToDecimal(dadostotal[6].ToString()),
                    base_icms_st = Convert.ToDecimal(dadostotal[14].ToString()),
                    valor_icms_st = Convert.ToDecimal(dadostotal[13].ToString()),
                    base_cofins = Convert.ToDecimal(dadostotal[10].ToString()),
                    valor_cofins = Convert.ToDecimal(dadostotal[4].ToString()),
                    base_pis = Convert.ToDecimal(dadostotal[9].ToString()),
                    valor_pis = Convert.ToDecimal(dadostotal[3].ToString()),
                    valor_fcp_st = Convert.ToDecimal(dadostotal[18].ToString()),
                    valor_nf =
                    (
                        Convert.ToDecimal(dadostotal[0].ToString()) - Convert.ToDecimal(dadostotal[1].ToString()) // valor_produtos - valor_desconto 
                    )
                    +
                    (
                        Convert.ToDecimal(dadostotal[11].ToString()) + Convert.ToDecimal(dadostotal[12].ToString()) + Convert.ToDecimal(dadostotal[7].ToString())
                        + Convert.ToDecimal(dadostotal[6].ToString()) + Convert.ToDecimal(dadostotal[13].ToString()) + Convert.ToDecimal(dadostotal[18].ToString())
                    // valor_frete + valor_ipi + valor_despesas + valor_seguro + valor_icms_st + valor_fcp_st
                    ),
                    ICMSUFDest = Convert.ToDecimal(dadostotal[16].ToString()),
                    ICMSUFRemet = Convert.ToDecimal(dadostotal[15].ToString()),
                    FCPUFDest = Convert.ToDecimal(dadostotal[17].ToString()),
                    valor_fcp = Convert.ToDecimal(dadostotal[19].ToString()),
                    data_ultima_alteracao = UteisForms.DataServidor(),
                    usuario_cadastro_id = ConfigFrenteCaixa.IdOperador,
                    nf_saida_id = Convert.ToInt32(ctl_nf_saida_id.Text),
                    observacao = ctl_observacao.Text

                };
                // For company type "2", PIS and COFINS bases and values are always zeroed. ICMS
                // base and value are zeroed only for nature of operation 13 with `ctl_finNFe`
                // index 1. `valor_nf` was computed before this block and does not include these
                // taxes, so it stays unchanged.
                if (ConfiguracaoSistema.TipoEmpresa == "2")
                {
                    if (Convert.ToInt32(ctl_natureza_operacao_id.Text) == 13 && ctl_finNFe.SelectedIndex == 1)
                    {
                        obj.valor_icms = 0;
                        obj.base_icms = 0;
                    }
                    obj.base_pis = 0;
                    obj.valor_pis = 0;
                    obj.base_cofins = 0;
                    obj.valor_cofins = 0;
                }
                // The typed discount, freight and expenses come from the form controls.
                // `valor_fcp` is overwritten by `ctl_valor_fcp`, so the DAO figure at index 19 is
                // not the one saved.
                obj.valor_desconto_digitado = ctl_valor_desconto_digitado.Value;
                obj.valor_frete_digitado = ctl_valor_frete_digitado.Value;
                obj.valor_despesas_digitado = ctl_valor_despesas_digitado.Value;
                obj.valor_fcp = ctl_valor_fcp.Value;
                // Writes through the shared transaction, so the write commits or rolls back
                // together with the caller's other steps.
                rmNfSaidaDAO.AtualizaTotaisSaida(obj, tran);
            }
            catch (Exception ex)
            {
                // The error is logged and then rethrown, so the caller holding `tran` sees the
                // failure.
                UteisForms.ArquivoLogErros("FrmFechamentoCupom", "atualizaCabecalho ", ex.Message);
                throw ex;
            }

        }
        #endregion

        #region EventosComponentes

        /// <summary>
        /// Each guard shows a message and returns. `insereItem` runs only when every check passes,
        /// in this order: NFe starting number configured for model 55, no unsaved model 65,
        /// substitution nature name, not a pre-sale, note not closed, and electronic-note
        /// validation. 0 is passed instead of an existing item id.
        /// </summary>
        private void btnInserirItem_Click(object sender, EventArgs e)
        {
            if (ctl_modelo.Text == "55" && UteisEmpresa.NumeroInicial == 0)
            {
                MessageBox.Show("NÃO FOI CONFIGURADO O NUMERO INICIAL DA NFe", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Model 65 is refused only while no note id has been loaded yet.
            if (ctl_modelo.Text == "65" && ctl_nf_saida_id.Text == "")
            {
                MessageBox.Show("Não é possível emitir Nota Fiscal Modelo 65 pelo Retaguarda !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // `StartsWith` is case-sensitive, so a nature beginning with "Subst" is still refused.
            if (lblsubstituicaocupom.Text == "S" && !lblNatureza.Text.StartsWith("SUBST"))
            {
                MessageBox.Show(" O Nome da Natureza para Substituição de Documentos Fiscais \ndeve iniciar com a palavra SUBSTITUIÇÃO.\n" +
                                "Não utilizar a natureza OUTRAS SAIDAS p/ esta finalidade, \no correto é criar um nova natureza, para evitar problemas na geração do SPED FISCAL/PISCOFINS !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            // Either "0" or an empty field means the note did not come from a pre-sale.
            if (ctl_prevenda_id.Text != "0" && ctl_prevenda_id.Text != "")
            {
                MessageBox.Show("Não é permitido alterar nota de Pré-Venda !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (lblSituacaoNota.Text == "Fechada")
            {
                MessageBox.Show("Nota Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // A false result from `validaEdicaoNotaEletronica` aborts the insert without any
            // message from this handler.
            if (!validaEdicaoNotaEletronica())
            {
                return;
            }
            insereItem(0);
        }

        /// <summary>
        /// Uses the same guards as insert, without the model 65 check. A closed note is reopened
        /// here instead of refused, provided the electronic validation and a permission check pass.
        /// The selected row's item id is then sent to `insereItem`. Any exception, including one
        /// from a missing current row, ends in the message box below.
        /// </summary>
        private void gridItensNota_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (ctl_modelo.Text == "55" && UteisEmpresa.NumeroInicial == 0)
                {
                    MessageBox.Show("NÃO FOI CONFIGURADO O NUMERO INICIAL DA NFe", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (lblsubstituicaocupom.Text == "S" && !lblNatureza.Text.StartsWith("SUBST"))
                {
                    MessageBox.Show(" O Nome da Natureza para Substituição de Documentos Fiscais \ndeve iniciar com a palavra SUBSTITUIÇÃO.\n" +
                                    "Não utilizar a natureza OUTRAS SAIDAS p/ esta finalidade, \no correto é criar um nova natureza, para evitar problemas na geração do SPED FISCAL/PISCOFINS !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (ctl_prevenda_id.Text != "0" && ctl_prevenda_id.Text != "")
                {
                    MessageBox.Show("Não é permitido alterar nota de Pré-Venda !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (lblSituacaoNota.Text == "Fechada")
                {
                    if (!validaEdicaoNotaEletronica())
                    {
                        return;
                    }


                    // The user is blocked only when both permissions are missing; either one is
                    // enough to reopen.
                    if (!UteisForms.Permissoes("D", "excluir_nota_saida_fechada", ConfigRetaguarda.IdLogin, "R")
                        && !UteisForms.Permissoes("A", "editar_nota_saida_fechada", ConfigRetaguarda.IdLogin, "R"))
                    {
                        MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The reopened status is saved and the label updated before the item editor
                    // opens, so the note stays open even if nothing is changed in the editor.
                    bll.AtualizaStatus(Convert.ToInt32(ctl_nf_saida_id.Text), "A");
                    lblSituacaoNota.Text = "Aberta";
                    lblSituacaoNota.ForeColor = Color.Red;
                }

                // Column 1 holds the item id, the same column `excluiItem` reads. The value is
                // kept in the field `IdNfSaidaItens`.
                IdNfSaidaItens = int.Parse(gridItensNota.CurrentRow.Cells[1].Value.ToString());
                insereItem(IdNfSaidaItens);
            }
            catch (Exception er)
            {
                MessageBox.Show("Erro : " + er.Message.ToString(), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnExportarTxt_Click(object sender, EventArgs e)
        {
        }

        private void btnImportarTxt_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Searches only when customer, model, series and number are all filled; subseries may be
        /// empty. `int.Parse` on the customer id is not guarded, so non-numeric text throws to the
        /// caller.
        /// </summary>
        private void verificaNfSaida()
        {
            if (ctl_pessoa_id.Text == "")
                return;
            if (ctl_modelo.Text == "")
                return;
            if (ctl_serie.Text == "")
                return;
            if (ctl_numero_nota.Text == "")
                return;

            BuscaNfSaida(int.Parse(ctl_pessoa_id.Text), ctl_modelo.Text, ctl_serie.Text, ctl_subserie.Text, ctl_numero_nota.Text);
        }


        /// <summary>
        /// Acts only while no note id is loaded. When a matching note exists, its id is written
        /// into `ctl_nf_saida_id`. When none is found, the field stays empty and nothing else
        /// happens.
        /// </summary>
        private void BuscaNfSaida(int CodPessoa, string Modelo, string Serie, string SubSerie, string NumNota)
        {
            if (ctl_nf_saida_id.Text == "")
            {
                try
                {
                    NfSaida RetNota = null;
                    RetNota = bll.BuscaNfSaida(CodPessoa, Modelo, Serie, SubSerie, NumNota);

                    if (RetNota != null)
                    {
                        ctl_nf_saida_id.Clear();
                        // The field is cleared first, so its text passes through empty before
                        // taking the found id.
                        ctl_nf_saida_id.Text = RetNota.nf_saida_id.ToString();
                    }
                }
                catch (Exception erro)
                {
                    UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "BuscaNfSaida", erro.Message);
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        /// <summary>
        /// Electronic validation runs before the closed-note check, the reverse of the insert
        /// handler. The deletion itself needs a Yes to the confirmation.
        /// </summary>
        private void btnExcluirItem_Click(object sender, EventArgs e)
        {
            if (!validaEdicaoNotaEletronica())
            {
                return;
            }

            if (lblSituacaoNota.Text == "Fechada")
            {
                MessageBox.Show("Nota Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("Deseja excluir este item? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Operation code 7 is passed through to `bll.ExcluirItem` unchanged.
                excluiItem(7);
            }
        }

        /// <summary>
        /// Reads the item's data from fixed grid columns of the current row: 1 item id, 2 product
        /// id, 28 stock control number, 7 and 9 quantities, 11 series, 30 stock-deduction flag.
        /// These are passed to `bll.ExcluirItem` with a header that carries only the note id. All
        /// this reading happens before the `try`, so a missing row or an unparsable cell is not
        /// caught here.
        /// </summary>
        private void excluiItem(int Operacao)
        {
            int IdNotaEstoque = 0;
            int IdProdutoEstoque = 0;
            decimal Qtde = 0;
            decimal Qtde2 = 0;
            decimal val_custo_compra = 0;
            int IdNfSaida = Convert.ToInt32(this.ctl_nf_saida_id.Text);
            int IdNfSaidaItens = int.Parse(gridItensNota.CurrentRow.Cells[1].Value.ToString()); // equivalente nf_saida_item_id
            // These defaults are always overwritten from the grid below.
            string baixar_estoque = "N";
            string Serie = "";
            string Observacao;

            IdProdutoEstoque = Convert.ToInt32(this.gridItensNota.CurrentRow.Cells[2].Value.ToString()); // equivalente produto_id                
            IdNotaEstoque = Convert.ToInt32(this.gridItensNota.CurrentRow.Cells[28].Value.ToString());  // equivalente num_controle_estoque
            Qtde = Convert.ToDecimal(this.gridItensNota.CurrentRow.Cells[7].Value.ToString());
            Qtde2 = Convert.ToDecimal(this.gridItensNota.CurrentRow.Cells[9].Value.ToString());
            val_custo_compra = 0;
            // For product 15 on note 200, number 123, model 55, series 1, this gives "Exc.Item
            // (S): IdProd:15 IdNota: 200 - NumNF:123 - 55 1".
            Observacao = "Exc.Item (S): IdProd:" + IdProdutoEstoque.ToString() + " IdNota: " + IdNfSaida.ToString() + " - NumNF:" + this.ctl_numero_nota.Text + " - " + this.ctl_modelo.Text + " " + this.ctl_serie.Text;
            Serie = gridItensNota.CurrentRow.Cells[11].Value.ToString();
            baixar_estoque = gridItensNota.CurrentRow.Cells[30].Value.ToString();

            NfSaida CabNota = new NfSaida();
            CabNota.nf_saida_id = IdNfSaida;

            try
            {
                bll.ExcluirItem(baixar_estoque, IdProdutoEstoque, IdNotaEstoque, Qtde, Qtde2, Observacao, IdNfSaidaItens, val_custo_compra, Operacao, 0, Serie, IdNfSaidaItens, ctl_observacao.Text, CabNota);

                // After the deletion, the id field goes to empty and back to the same id, so its
                // text-change handling runs again for this note.
                this.ctl_nf_saida_id.Clear();
                this.ctl_nf_saida_id.Text = IdNfSaida.ToString();
            }
            catch (Exception er)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "excluiItem", er.Message);
                MessageBox.Show(er.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }


        /// <summary>
        /// `RetornaCondicaoInBoletos` returns a condition string for the note's titles. An empty
        /// result means there is nothing to print and no question is asked. On Yes, `ImprimeBoleto`
        /// uses the configured bank account and mode "I". Its boolean result picks the success or
        /// failure message.
        /// </summary>
        private void GerarBoleto()
        {

            try
            {
                string TitulosIN = ACBrConfig.UtilBoleto.RetornaCondicaoInBoletos(Convert.ToInt32(ctl_nf_saida_id.Text));
                if (TitulosIN != "")
                {
                    if (MessageBox.Show("Deseja Gerar Boleto? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (new ACBrConfig.UtilBoleto().ImprimeBoleto(ConfiguracaoSistema.ContaBancariaIdBoleto, TitulosIN, "I"))
                        {
                            MessageBox.Show("Boletos gerados com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show("Não foi possível gerar o(s) boleto(s)!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException err)
            {
                MessageBox.Show(err.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
        }


        /// <summary>
        /// Opens its own connection, outside any transaction, and stores the loaded account in the
        /// static field `rmContaBancaria`. The `using` block disposes the connection after `Close`.
        /// `btnSalvar_Click` ignores the return value.
        /// </summary>
        private static ContaBancaria DadosContaBancaria(int IdContaBancaria)
        {
            ContaBancaria RetConta = null;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    rmContaBancaria = new ContaBancariaDAO(conn).DadosContaBancaria(IdContaBancaria);
                    conexao.Close();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return RetConta;
        }



        //*************************************************************************************************************
        // Evento btnSalvar : Rotina do botão que finaliza a nota :
        // 1) Acerta o estoque dos produtos
        // 2) Atualiza observação, valor (nota complementar) e status da nota de saida para fechada
        // 3) Gera a nota de devolução quando for o caso e registra a auditoria
        //**************************************************************************************************************
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // Model, number and series are captured before the form is cleared further down. The
            // NFe transmission step reads these locals after `limparTextBoxes` has emptied the
            // controls.
            string Modelo = ctl_modelo.Text;
            string CodNota = this.ctl_numero_nota.Text;
            string Serie = ctl_serie.Text;

            try
            {

                // For NFe and NFCe, a SEFAZ status of "100" stops the finalization. More than 500
                // items also stops it. `lblTotalRegistro` must hold a number, or the outer catch
                // reports the error.
                if (ctl_modelo.Text == "55" || ctl_modelo.Text == "65")
                {
                    if (ctl_status_sefaz.Text == "100")
                    {
                        MessageBox.Show("Nota Autorizada!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (Convert.ToInt32(lblTotalRegistro.Text) > 500)
                    {
                        MessageBox.Show("A quantidade de itens por nota não pode exceder a 500 !" + '\n' +
                                        "Total Produtos selecionados: " + lblTotalRegistro.Text, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                }

                // Model 55 needs a customer other than "0". Other models accept "0".
                if (ctl_modelo.Text == "55" && ctl_pessoa_id.Text == "0")
                {
                    MessageBox.Show("Informe um Cliente válido !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // If payment does not validate, the paid amount is pre-filled with the note total
                // and the user is moved to the payment tab.
                if (!ValidaPagamento())
                {
                    txtValorPago.Text = ctl_valor_nf.Text;
                    MessageBox.Show("Pagamento não Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    pgNotaSaida.SelectedTab = tabDadoPagamento;
                    txtFormaPagamento.Focus();
                    return;
                }

                if (lblSituacaoNota.Text == "Fechada")
                {

                    MessageBox.Show("Nota Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                if (MessageBox.Show("Deseja finalizar esta nota? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (ctl_nf_saida_id.Text == "")
                    {
                        MessageBox.Show("Tem que existir uma nota para finalizá-la!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                    // `ctl_finNFe` indexes 2 and 4 require at least one referenced document,
                    // except for model "01".
                    if (ctl_finNFe.SelectedIndex == 4 || ctl_finNFe.SelectedIndex == 2)
                    {
                        if (gridDocRef.RowCount == 0 && ctl_modelo.Text != "01")
                        {
                            MessageBox.Show("É necessário referenciar as notas de devolução !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                    }

                    try
                    {
                        // Every DAO field is rebuilt on the new connection before
                        // `BeginTransaction`. All later calls that receive `tran` therefore write
                        // on the same connection. The `using` block disposes that connection when
                        // the block ends.
                        conexaoSQL_TRAN = new ConexaoSql();
                        using (conn_TRAN = conexaoSQL_TRAN.Open())
                        {
                            rmUteisEstoqueDAO = new UteisEstoque(conn_TRAN);
                            rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);
                            rmNfEntradaDAO = new NfEntradaDAO(conn_TRAN);
                            rmNfEntradaItensDAO = new NfEntradaItensDAO(conn_TRAN);
                            rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                            rmContaMovimentacaoDAO = new ContaMovimentacaoDAO(conn_TRAN);
                            rmFormaPagamentoDAO = new FormaPagamentoDAO(conn_TRAN);
                            rmNfSaidaPagamentoDAO = new NfSaidaPagamentoDAO(conn_TRAN);
                            rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn_TRAN);
                            rmVendaCartaoDAO = new VendaCartaoDAO(conn_TRAN);
                            rmPessoa_ValeCreditoDAO = new Pessoa_ValeCreditoDAO(conn_TRAN);
                            rmControlePerdaDAO = new ControlePerdaDAO(conn_TRAN);
                            rmProdutoValidadeDAO = new ProdutoValidadeDAO(conn_TRAN);
                            tran = conn_TRAN.BeginTransaction();


                            //Ajustar Estoque                                
                            if (!acertaEstoque(2))
                            {
                                tran.Rollback();
                                return;
                            }

                            //*****************************************************************
                            // Atualiza Campo Observação no cabeçalho 
                            //***************************************************************** 
                            AtualizaObservacao(Convert.ToInt32(this.ctl_nf_saida_id.Text));


                            //*****************************************************************
                            // Atualiza Campo Valor na nota Alterado quando NF for Complementar
                            //***************************************************************** 
                            if (ctl_finNFe.SelectedIndex == 2)
                            {
                                // The note value is updated only for `ctl_finNFe` index 2, the
                                // complementary-note case according to the comment above.
                                AtualizaValorNF(Convert.ToInt32(this.ctl_nf_saida_id.Text));
                            }

                            //*****************************************************************
                            // Atualiza Status da Nota Fechada
                            //***************************************************************** 
                            AtualizaStatusNf(Convert.ToInt32(this.ctl_nf_saida_id.Text));


                            // For `Tipo` "E", any earlier return note for this invoice is deleted
                            // before a new one is generated. Finalizing again therefore replaces
                            // the entry note instead of adding a second one.
                            if (Tipo == "E")
                            {
                                ApagaNotaDevolucao(Convert.ToInt32(this.ctl_nf_saida_id.Text));
                                GeraNotaDevolucao();
                            }

                            // The audit row is written inside the same transaction as the note
                            // changes.
                            rmAuditoriaDAO.InsereRegistroTransacao(
                            ConfigRetaguarda.IdUsuario,
                            UteisForms.DataServidor(),
                            "Nota de Saida",
                            "Fechou Nota de Saida: IdNota: " + ctl_nf_saida_id.Text + " Numero: " + ctl_numero_nota.Text + " série : " + ctl_serie.Text,
                            "FrmNfSaidaDetalhe",
                            "0",
                            UteisEmpresa.IdEmpresa,
                            tran);

                            // Everything after this commit runs outside the transaction. A failure
                            // in printing, boletos or clearing is reported, but the finalized note
                            // stays saved.
                            tran.Commit();

                            ctl_baixar_estoque.Text = ".";
                            this.lbl_lista_notas_importadas.Text = "";
                            MessageBox.Show("Nota Finalizada com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            ModeloImportado = "";

                            if (ConfiguracaoSistema.imprimir_espelho_nf_saida == "S")
                            {
                                if (MessageBox.Show("Deseja imprimir o espelho da nota ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    FrmImprimirNfSaida FRM = new FrmImprimirNfSaida(Convert.ToInt32(this.ctl_nf_saida_id.Text), Convert.ToInt32(ctl_natureza_operacao_id.Text));
                                    FRM.ShowDialog();
                                }
                            }

                            // Boletos need a non-zero configured account. The account is loaded
                            // into `rmContaBancaria` before `GerarBoleto` runs.
                            if (ConfiguracaoSistema.GeraBoletoNotaSaida == "S")
                            {
                                bool liberaEmissao = true;
                                if (ConfiguracaoSistema.ContaBancariaIdBoleto == 0)
                                {
                                    MessageBox.Show("Conta Bancaria não definida para Geração dos Boletos !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    liberaEmissao = false;
                                }
                                else
                                {
                                    DadosContaBancaria(ConfiguracaoSistema.ContaBancariaIdBoleto);
                                }
                                if (liberaEmissao == true)
                                {
                                    GerarBoleto();
                                }
                            }

                            // Clears the form for the next note. `carregaNfSaidaItens` gets -1
                            // instead of a note id, and the return-note id is reset.
                            UteisForms.limparTextBoxes(this);
                            ctl_nf_saida_id.Enabled = false;
                            ctl_pessoa_id.Focus();
                            carregaNfSaidaItens(-1);
                            RefazerPagamentos();
                            IdNotaEntradaDevolucao = 0;

                            //*****************************************************************
                            // Pergunta se deseja transmitir a NFe (modelo 55)
                            //***************************************************************** 
                            if (Modelo == "55")
                            {
                                if (MessageBox.Show("Deseja Transmitir a NFe? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    if (Informativo.modulo_nfe != "1")
                                    {
                                        MessageBox.Show("O Módulo não está ativo para este CNPJ: " + UteisEmpresa.Cnpj, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    else
                                    {
                                        if (!UteisForms.Permissoes("C", "FrmGerenciadorNfe", ConfigRetaguarda.IdLogin, "R"))
                                        {
                                            MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            return;
                                        }

                                        FrmGerenciadorNfe.NumeroNota = CodNota;
                                        FrmGerenciadorNfe.SerieNota = Serie;
                                        UteisForms.FormPadrao = "ESTOQUE";
                                        MenuSistema.menuPrincipal("ESTOQUE.FrmGerenciadorNfe", "", ConfigRetaguarda.nome_projeto);
                                        this.Dispose();
                                    }

                                }
                            }
                        }
                    }
                    catch (Exception er)
                    {
                        // Errors in the transactional block are logged here and rethrown. The
                        // outer catch then logs them again and shows the message.
                        UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "Finalizar Nota", er.Message);
                        throw er;
                    }
                }
            }
            catch (Exception error)
            {
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "Finalizar Nota", error.Message);
                MessageBox.Show(error.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Consolidates the grid stock movement for one item of this note with type "S", using
        /// `conn_TRAN` and `tran`. It must therefore run inside the finalization transaction. It
        /// either returns true or throws, since the false assignment is followed by a rethrow.
        /// </summary>
        private bool AtualizaProdutoGrade(int idItem)
        {
            bool RetErro = true;
            try
            {
                new GradeMovimentoDAO(conn_TRAN).AtualizarConsolidaEstoque(Convert.ToInt32(ctl_nf_saida_id.Text), idItem, "S", tran);
            }
            catch (Exception er)
            {
                RetErro = false;
                throw er;
            }
            return RetErro;
        }


        /// <summary>
        /// Builds an entry-note header from the current form values. Amounts are copied, the
        /// not-included flags are set to "N", the FCP and non-included amounts are zero and the
        /// status is "F". The business layer then creates the return entry note inside the shared
        /// transaction. Any exception, including a non-numeric note number or an unparsable date,
        /// is swallowed and reported only as false, with no log entry.
        /// </summary>
        private bool GeraNotaDevolucao()
        {

            try
            {
                NfEntrada CabNota = new NfEntrada();
                CabNota.nao_atualiza_preco_custo = "N";
                CabNota.tipo_emitente = "0";
                // The invoice's customer becomes the supplier of the entry note.
                CabNota.fornecedor_id = Convert.ToInt32(ctl_pessoa_id.Text);
                CabNota.descontar_icms_desonerado = "N";
                CabNota.valor_icms_st_digitado = 0;
                CabNota.natureza_operacao_id = Convert.ToInt32(ctl_natureza_operacao_id.Text);
                CabNota.modelo = ctl_modelo.Text;
                CabNota.serie = ctl_serie.Text;
                CabNota.subserie = ctl_subserie.Text;
                CabNota.numero_nota = Convert.ToInt32(ctl_numero_nota.Text);
                CabNota.data_entrada = Convert.ToDateTime(ctl_data_saida.Text);
                CabNota.data_emissao = Convert.ToDateTime(ctl_data_emissao.Text);
                CabNota.observacao = ctl_observacao.Text;
                CabNota.chavenfe = ctl_chavenfe.Text;
                CabNota.base_icms = ctl_base_icms.Value;
                CabNota.base_icms_st = ctl_base_icms_st.Value;
                CabNota.base_cofins = ctl_base_cofins.Value;
                CabNota.base_pis = ctl_base_pis.Value;
                CabNota.valor_despesa_financeira = 0;
                CabNota.valor_inss = 0;
                CabNota.valor_icms = ctl_valor_icms.Value;
                CabNota.valor_icms_st = ctl_valor_icms_st.Value;
                CabNota.valor_cofins = ctl_valor_cofins.Value;
                CabNota.valor_pis = ctl_valor_pis.Value;
                CabNota.valor_bonificacao = 0;
                CabNota.valor_iss = ctl_valor_iss.Value;
                CabNota.valor_frete = ctl_valor_frete.Value;
                CabNota.valor_despesas = ctl_valor_despesas.Value;
                CabNota.valor_ipi = ctl_valor_ipi.Value;
                CabNota.valor_seguro = ctl_valor_seguro.Value;
                CabNota.valor_desconto = ctl_valor_desconto.Value;
                CabNota.valor_desconto_digitado = ctl_valor_desconto_digitado.Value;
                CabNota.valor_seguro_digitado = ctl_valor_seguro_digitado.Value;
                CabNota.valor_frete_digitado = ctl_valor_frete_digitado.Value;
                CabNota.valor_despesas_digitado = ctl_valor_despesas_digitado.Value;
                CabNota.valor_produtos = ctl_valor_produtos.Value;
                CabNota.valor_nf = ctl_valor_nf.Value;
                CabNota.valor_diferenca = 0;
                CabNota.substituicao_tributacao_nao_incluso_nf = "N";
                CabNota.frete_naoincluso_nf = "N";
                CabNota.despesa_naoincluso_nf = "N";
                CabNota.seguro_naoincluso_nf = "N";
                CabNota.ipi_naoincluso_baseicms = "N";
                CabNota.frete_naoincluso_baseicms = "N";
                CabNota.despesa_naoincluso_baseicms = "N";
                CabNota.PautaFiscal = "N";
                CabNota.desconto_naoincluso_nf = "N";
                CabNota.nf_importada = "N";
                CabNota.status_nf_entrada = "F";
                CabNota.base_FCP = 0;
                CabNota.base_FCP_ST = 0;
                CabNota.valor_FCP = 0;
                CabNota.valor_FCP_ST = 0;
                CabNota.valor_despesas_nao_incluso = 0;
                CabNota.valor_frete_nao_incluso = 0;
                CabNota.valor_seguro_nao_incluso = 0;
                CabNota.valor_icms_st_nao_incluso = 0;
                CabNota.valor_icms_desonerado = 0;
                CabNota.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                CabNota.empresaid = UteisEmpresa.IdEmpresa;
                // Links the entry note to this invoice by the same id that `ApagaNotaDevolucao`
                // receives before generation.
                CabNota.nf_saida_id = Convert.ToInt32(ctl_nf_saida_id.Text);

                // The DAOs and `tran` are passed explicitly, so the insert joins the finalization
                // transaction opened in `btnSalvar_Click`.
                bll.GeraNotaDevolucao(CabNota, rmNfEntradaDAO, rmNfEntradaItensDAO, rmAuditoriaDAO, tran);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
