/*
 * Finishes the closing of a sale on the checkout form: it spreads combo-promotion discounts over
 * the note's items, totals the item taxes, checks products for a missing NCM, checks the
 * customer's block status, overdue titles and credit limit, records card sales and hands the note
 * to TransmitirACBr for transmission. Many methods read and write shared form fields (tran, conn,
 * IdNfsaida, TotalTributos, MsgPromocao, MensagemErroProdutos and the customer limit fields)
 * instead of returning values. Work that must join the sale goes through the form's DAOs and the
 * open transaction tran. Lookups open their own short-lived connections. The static
 * ConexaoSql.SetarConexao switch picks the path, and several methods put it back to "2" on exit
 * when Tipo_ConexaoBanco is 2.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using POJOS;
using DB;
using UTEIS;
using DAO;
using FORMSPADRAO;

namespace FORMSNFCE
{
    public partial class FrmFechamentoCupom : Form
    {
        /// <summary>
        /// Marks the pre-sale Id as billed under numeroNota. In mode "1" it goes through the form's
        /// rmPreVendaDAO inside the current transaction tran. In any other mode it switches to "1",
        /// opens a new connection and updates with no transaction. Errors are logged and rethrown.
        /// The finally block sets the mode back to "2" whenever Tipo_ConexaoBanco is 2, whichever
        /// branch ran.
        /// </summary>
        private void AtualizarPreVenda(int Id, int numeroNota)
        {
            try
            {
                if (ConexaoSql.SetarConexao == "1")
                {
                    rmPreVendaDAO.AtualizarPreVenda(Id, numeroNota, tran);
                }
                else
                {
                    ConexaoSql.SetarConexao = "1";
                    // The using block disposes this connection as soon as the update returns, so
                    // nothing here can be rolled back with the sale's transaction.
                    using (SqlConnection conn = new ConexaoSql().Open())
                    {
                        PreVendaDAO rmPreVendaDAO = new PreVendaDAO(conn); ;
                        rmPreVendaDAO.AtualizarPreVenda(Id, numeroNota, null);
                    }
                }
            }
            catch (Exception EBase)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "AtualizarPreVenda(", EBase.Message);
                throw EBase;
            }
            finally
            {
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                {
                    ConexaoSql.SetarConexao = "2";
                }
            }
        }

        /// <summary>
        /// Links the order idPedido to the note _idnota with the same mode-switch pattern as
        /// AtualizarPreVenda. In mode "1" the update joins tran; otherwise the mode is switched to
        /// "1" and the update runs with a null transaction. Exceptions are logged and rethrown, and
        /// the finally block puts the mode back to "2" when Tipo_ConexaoBanco is 2.
        /// </summary>
        private void AtualizarMercaFacilPedido(int _idnota, int idPedido)
        {
            try
            {
                if (ConexaoSql.SetarConexao == "1")
                {
                    rmMercaFacilPedidoDAO.AtualizarRegistro(_idnota, idPedido, tran);
                }
                else
                {
                    ConexaoSql.SetarConexao = "1";
                    using (SqlConnection conn = new ConexaoSql().Open())
                    {
                        PreVendaDAO rmPreVendaDAO = new PreVendaDAO(conn); ;
                        rmMercaFacilPedidoDAO.AtualizarRegistro(_idnota, idPedido, null);
                    }
                }
            }
            catch (Exception EBase)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "AtualizarPreVenda(", EBase.Message);
                throw EBase;
            }
            finally
            {
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                {
                    ConexaoSql.SetarConexao = "2";
                }
            }
        }

        /// <summary>
        /// Sends the note with TransmitirACBr, choosing the document tag from the model code.
        /// UteisPreVendaOrcamento.Modelo is tested before ConfigFrenteCaixa.ModeloNota, so a "65"
        /// there wins over any terminal setting. For model 55 the operator is asked first. Both
        /// answers, and any unknown model, return true, so only the 65 and 59 paths pass
        /// TransmitirACBr's own result back. Exceptions propagate to the caller.
        /// </summary>
        private bool TransmitirNota()
        {
            bool retorno = true;
            try
            {
                if (ConfiguracaoSistema.ativar_log == "S")
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida :  ENTROU TransmitirNota()");
                }

                // The waiting message is skipped when UteisPreVendaOrcamento.Tipo is "P".
                if (UteisPreVendaOrcamento.Tipo != "P")
                {
                    SetarMensagem("Aguarde..... Transmitindo Nota Fiscal");
                }

                // serieNota must hold a number, or Convert.ToInt32 throws out of the method. At
                // 300 or above the shared ConfigFrenteCaixa.TpEmis is set to "9" before
                // transmission, and nothing here resets it afterwards.
                if (Convert.ToInt32(serieNota) >= 300)
                {
                    ConfigFrenteCaixa.TpEmis = "9";
                }

                if (UteisPreVendaOrcamento.Modelo == "65") // frente de caixa passa os parametros
                {
                    retorno = new ACBrConfig.TransmissaoACBr().TransmitirACBr(tran, rmNfSaidaDAO, rmNfSaidaPagamentoDAO, UteisEmpresa.NFEAMBIENTE, IdNfsaida, IdCliente, lblNome.Text, MensagemInfAdicionais, lblCpf.Text, "NFCE", _Origem, "");

                }
                else if (UteisPreVendaOrcamento.Modelo == "55" || ConfigFrenteCaixa.ModeloNota == "55")
                {
                    if (MessageBox.Show("Deseja transmitir Esta nota ? ", "Diamante", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Passing tran, rmNfSaidaDAO and rmNfSaidaPagamentoDAO lets the
                        // transmission read and write the note inside the sale's open transaction.
                        retorno = new ACBrConfig.TransmissaoACBr().TransmitirACBr(tran, rmNfSaidaDAO, rmNfSaidaPagamentoDAO, UteisEmpresa.NFEAMBIENTE, IdNfsaida, IdCliente, lblNome.Text, MensagemInfAdicionais, lblCpf.Text, "NFE", _Origem, "");
                        UteisPreVendaOrcamento.TransmitiuNota = true;
                        // The result of TransmitirACBr is overwritten, so on this path a failed
                        // transmission still returns true; only TransmitiuNota records that the
                        // operator chose to send.
                        retorno = true;
                    }
                    else
                    {
                        retorno = true;
                    }
                }
                else if (ConfigFrenteCaixa.ModeloNota == "65")
                {
                    retorno = new ACBrConfig.TransmissaoACBr().TransmitirACBr(tran, rmNfSaidaDAO, rmNfSaidaPagamentoDAO, UteisEmpresa.NFEAMBIENTE, IdNfsaida, IdCliente, lblNome.Text, MensagemInfAdicionais, lblCpf.Text, "NFCE", _Origem, "");
                }
                else if (ConfigFrenteCaixa.ModeloNota == "59")
                {
                    retorno = new ACBrConfig.TransmissaoACBr().TransmitirACBr(tran, rmNfSaidaDAO, rmNfSaidaPagamentoDAO, UteisEmpresa.NFEAMBIENTE, IdNfsaida, IdCliente, lblNome.Text, MensagemInfAdicionais, lblCpf.Text, "SAT", _Origem, "");
                }
                else
                {
                    // A model that matches none of the cases returns true without transmitting
                    // anything.
                    return true;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return retorno;
        }

        /// <summary>
        /// Spreads each combo promotion's discount for this terminal over the note's lines that
        /// sell the promoted product. Each line's share is written through
        /// AtualizarDescontoPromocaoCombo, the used quantity through AtualizarRateioPromocaoCombo,
        /// and the receipt summary goes into MsgPromocao. Errors are logged and shown but never
        /// thrown, so closing the sale goes on even when the split fails.
        /// </summary>
        private void rateiaDesconto()
        {
            string SQL = "";
            if (ConfiguracaoSistema.ativar_log == "S") {  UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : ENTROU rateiaDesconto"); }
            try
            {
                ProdutoPromocaoComboDAO rmProdutoPromocaoComboDAO = new ProdutoPromocaoComboDAO(conn);
                string MensagemPromocao = "";
                ArrayList lRetornoItens = new System.Collections.ArrayList();
                ArrayList lRetornoPromocao = null;
                // The promotions are copied into a list before any updates run, so the reader
                // behind PromocaoRateio is fully consumed before other commands use the same
                // connection and transaction.
                foreach (POJOS.ProdutoPromocaoComboRateioTemp lPromo in rmProdutoPromocaoComboDAO.PromocaoRateio(ConfigFrenteCaixa.IdTerminal, tran))
                {
                    lRetornoItens.Add(lPromo);
                }

                foreach (POJOS.ProdutoPromocaoComboRateioTemp lPromo in lRetornoItens)
                {
                    // Lines are ordered by quantity, largest first, so the biggest lines of the
                    // product take the discount before smaller ones. The ids come from integers,
                    // so only digits reach the SQL text.
                    SQL = string.Concat(" SELECT S.nf_saida_itens_id , S.quantidade , P.ean_principal   FROM nf_saida_itens S (NOLOCK)   INNER JOIN produto P (NOLOCK) ON (P.produto_id = S.produto_id)  WHERE S.nf_saida_id = " , IdNfsaida.ToString(), " AND S.produto_id = " , lPromo.produto_id.ToString(), " ORDER BY S.quantidade DESC");
                    try
                    {
                        NfSaidaItensDAO rmNfSaidaItensDAO = new NfSaidaItensDAO(conn);

                        decimal valortemp = 0;
                        decimal quantidadetemp = 0;
                        decimal saldo = 0;
                        decimal quantidadedescontada = 0;
                        lRetornoPromocao = new ArrayList();

                        foreach (POJOS.NfSaidaItens lNfSaida in rmNfSaidaItensDAO.RatearPromocaoCombo(SQL, tran))
                        {
                            lRetornoPromocao.Add(lNfSaida);
                        }


                        // Walks the matched lines, giving each at most the promotion's remaining
                        // quantity, until the promotion's quantidade_item is used up.
                        foreach (POJOS.NfSaidaItens lRetorno in lRetornoPromocao)
                        {
                            // This is read again for every line, after the previous line's
                            // AtualizarRateioPromocaoCombo call, instead of once per promotion. If
                            // the lookup fails it returns 0, and the whole quantidade_item counts
                            // as still available.
                            quantidadedescontada = GetQuantidadeDescontada(lPromo.produto_id, ConfigFrenteCaixa.IdTerminal);

                            if (ConfiguracaoSistema.ativar_log == "S") { UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : QuantidadeDescontada " + quantidadedescontada.ToString() + " Item :" + lPromo.produto_id.ToString()); }

                            // Example: quantidade_item 3 and quantidadedescontada 1 give saldo 2.
                            // A line of 5 units is then capped at 2, while a line of 1 unit takes
                            // 1. Once nothing is left, later lines get no discount.
                            if (lPromo.quantidade_item - quantidadedescontada > 0)
                            {
                                saldo = lPromo.quantidade_item - quantidadedescontada;
                                if (ConfiguracaoSistema.ativar_log == "S") { UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : QuantidadeSaldo QuantidadeSaldo " + saldo.ToString() + " Item :" + lPromo.produto_id.ToString()); }

                                if (lRetorno.quantidade >= saldo)
                                {
                                    quantidadetemp = saldo;
                                }
                                else
                                {
                                    quantidadetemp = lRetorno.quantidade;
                                }
                                // The discount is prorated per unit. With valor_desconto 6.00 over
                                // quantidade_item 3, each unit carries 2.00, so 2 units give
                                // valortemp 4.00. This step is reached only when quantidade_item
                                // is larger than the discounted quantity.
                                valortemp = (lPromo.valor_desconto / lPromo.quantidade_item) * quantidadetemp;

                                AtualizarDescontoPromocaoCombo(valortemp, lRetorno.nf_saida_itens_id);
                                AtualizarRateioPromocaoCombo(quantidadetemp, lPromo.produto_id);
                                if (ConfiguracaoSistema.ativar_log == "S") { UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : rateiaDesconto Desconto Aplicado " + valortemp.ToString() + " Item :" + lPromo.produto_id.ToString()); }

                                // Each entry is "EAN | quantity | discount" ending in ";". The
                                // text keeps growing across all promotions because
                                // MensagemPromocao is declared outside the promotion loop.
                                MensagemPromocao = MensagemPromocao + lRetorno.EAN + " | " + quantidadetemp.ToString("##,##0.00") + " | " + valortemp.ToString("##,##0.00") + " ;";
                            }
                        }
                        if (MensagemPromocao != "")
                        {
                            string cabecalho = ";------------------------------------------------------------------" + ";" + " **************** DESCONTO COMBO ****************";
                            string cabecalho1 = "Codigo Produto | Quant.  | Desc.";
                            // Rebuilt after each promotion with everything gathered so far, so the
                            // final MsgPromocao holds the header plus every line discounted in
                            // this call.
                            MsgPromocao = cabecalho + ";" + cabecalho1 + ";" + MensagemPromocao;
                        }
                    }
                    catch (Exception Ex)
                    {
                        UteisForms.ArquivoLog(ArquivoMensagem, "rateiaDesconto    " + Ex.Message);
                        MessageBox.Show("Erro :  " + Ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                    {
                        ConexaoSql.SetarConexao = "2";
                    }
                }
            }
            catch (Exception Ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "rateiaDesconto    " + Ex.Message);
                MessageBox.Show("Erro :  " + Ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
            {
                ConexaoSql.SetarConexao = "2";
            }
            if (ConfiguracaoSistema.ativar_log == "S") {  UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : SAIU rateiaDesconto"); }
        }

        /// <summary>
        /// Returns how much of the product's combo quantity this terminal has already discounted,
        /// read inside the sale's transaction. If the lookup fails it logs the error and returns 0.
        /// </summary>
        private decimal GetQuantidadeDescontada(int IdProduto, int IdTerminal)
        {
            decimal Quantidade = 0;
            try
            {
                Quantidade = new ProdutoPromocaoComboDAO(conn).GetQuantidadeDescontada(IdProduto, IdTerminal, tran);
            }
            catch (Exception Ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "GetQuantidadeDescontada    " + Ex.Message);
            }
            return Quantidade;
        }

        /// <summary>
        /// Adds Quantidade to the combo's split for this product and terminal inside tran. Errors
        /// are only logged, so rateiaDesconto keeps going and still lists the line in its message.
        /// </summary>
        private void AtualizarRateioPromocaoCombo(decimal Quantidade, int IdProduto)
        {
            try
            {
                rmProdutoPromocaoComboDAO.AtualizarRateio(Quantidade, IdProduto, ConfigFrenteCaixa.IdTerminal, tran);
            }
            catch (Exception Ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "AtualizarRateioPromocaoCombo    " + Ex.Message);
            }
        }

        /// <summary>
        /// Writes one line's share of the combo discount inside tran. A failure is logged and not
        /// rethrown.
        /// </summary>
        private void AtualizarDescontoPromocaoCombo(decimal ValorDesconto, int IdNfSaidaItens)
        {
            try
            {
                rmNfSaidaItensDAO.AtualizazRateioPromocaoCombo(ValorDesconto, IdNfSaidaItens, tran);
            }
            catch (Exception Ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "AtualizarDescontoPromocaoCombo    " + Ex.Message);
            }
        }

        /// <summary>
        /// Adds, for each item of the note, the item total times the tax rate looked up for its
        /// NCM, divided by 100, onto TotalTributos. For example, a rate of 13.45 on an item worth
        /// 200.00 adds 26.90. The field is not reset here, so a second call adds the same amounts
        /// again.
        /// </summary>
        private void GeraTotalTributos()
        {
            decimal AliqProdutoFor = 0;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    NfSaidaItensDAO daoSaidaItens = new NfSaidaItensDAO(conn);
                    // The items are read on a separate connection outside tran, so only rows
                    // already visible outside the sale's transaction are counted.
                    foreach (POJOS.NfSaidaItens item in daoSaidaItens.TodosRegistros(" WHERE NS.nf_saida_id = " + IdNfsaida.ToString()))
                    {
                        // Opens another connection for each item. If that lookup fails it yields
                        // 0, and the item adds nothing to the total.
                        AliqProdutoFor = RetornaTributos(item.Ncm);
                        TotalTributos = TotalTributos + (AliqProdutoFor * item.valor_total / 100);
                    }
                }
                conexao.Close();
            }
            catch (Exception Ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "GeraTotalTributos    " + Ex.Message);
                MessageBox.Show("Erro :  " + Ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Looks up the tax rate for an NCM on its own connection. On error it shows a message and
        /// returns 0.
        /// </summary>
        private decimal RetornaTributos(string Ncm)
        {
            decimal Valor = 0;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    Valor = new IbptDAO(conn).RetornaTributos(Ncm);
                }
                conexao.Close();

                if (ConfiguracaoSistema.ativar_log == "S") { UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : depois ValidaProdutos"); }
            }
            catch (Exception Ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "RetornaTributos    " + Ex.Message);
                MessageBox.Show("Erro :  " + Ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return Valor;
        }

        /// <summary>
        /// Adds a line to MensagemErroProdutos when the product exists but its NCM is an empty
        /// string. Repeated calls build up one message covering several products. A product that is
        /// not found adds nothing.
        /// </summary>
        private void ValidaProdutos(int IdProduto)
        {
            if (ConfiguracaoSistema.ativar_log == "S") { UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : antes ValidaProdutos"); }
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    POJOS.Produto Produto = new POJOS.Produto();
                    ProdutoDAO ProdutoDao = new ProdutoDAO(conn);
                    Produto = ProdutoDao.LocalizarRegistro(IdProduto.ToString(), "produto_id", null, UteisEmpresa.IdEmpresa);
                    if ((Produto != null) && (Produto.ncm == ""))
                    {

                        if (MensagemErroProdutos == "")
                        {
                            MensagemErroProdutos = " O produto: " + Produto.produto_id.ToString() + " sem NCM!  \n";
                        }
                        else
                        {
                            MensagemErroProdutos = MensagemErroProdutos + " O produto: " + Produto.produto_id.ToString() + " sem NCM!  \n";
                        }
                    }
                }
                conexao.Close();

                if (ConfiguracaoSistema.ativar_log == "S") { UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : depois ValidaProdutos"); }
            }
            catch (Exception Ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "ValidaProdutos    " + Ex.Message);
                MessageBox.Show("Erro :  " + Ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Decides whether the sale may close for this customer, returning false to stop it. The
        /// checks run only when VerificaLimiteCliente is "S" and a customer is set; otherwise the
        /// result is true. buscaPessoa must run first, because it loads the block and limit fields
        /// read below.
        /// </summary>
        private bool verificaLimite(int IdCliente)
        {
            if (ConfiguracaoSistema.VerificaLimiteCliente == "S" && IdCliente != 0)
            {
                // Default for when buscaPessoa finds no customer; a customer that is found
                // overwrites it with its own setting.
                this.permitir_venda_limite_ultrapassado = "N";
                buscaPessoa(IdCliente);
                if (Bloqueio == "S")
                {
                    // With partial block ("1") the sale is refused only if the grid holds payments
                    // counted by BloqueioParcial. Otherwise the reason is shown and the method
                    // returns true, which skips the overdue and limit checks below.
                    if (TipoBloqueio == "1")
                    {
                        if (BloqueioParcial() > 0)
                        {
                            MessageBox.Show("Cliente com tipo de Bloqueio Parcial! \n" + MotivoBloqueio, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                        else
                        {
                            if (MotivoBloqueio != "")
                            {
                                MessageBox.Show("Cliente com tipo de Bloqueio Parcial! \n" + MotivoBloqueio, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                    }
                    else
                    {
                        // Any block type other than "1" refuses the sale.
                        MessageBox.Show("Cliente com tipo de Bloqueio Total! \n" + MotivoBloqueio, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                }
                else
                {
                    DateTime DateTbDataServidor;
                    DateTbDataServidor = UteisForms.DataServidor();
                    if (ConfiguracaoSistema.QuantidadeDiasAtraso == "")
                    {
                        ConfiguracaoSistema.QuantidadeDiasAtraso = "0";
                    }
                    // An empty setting is taken as 0 days. The setting must be a whole number, or
                    // Convert.ToInt32 throws here, before the try block below.
                    int total = Convert.ToInt32(ConfiguracaoSistema.QuantidadeDiasAtraso);
                    string Mensagem = "Cliente com títulos vencidos há mais de  : " + total.ToString() + " dias. \n";
                    int TotalTitulos = 0;
                    // The overdue and credit limit checks both sit inside this block, so with 0
                    // days neither one runs and the result is true.
                    if (total > 0)
                    {
                        try
                        {
                            ConexaoSql conexao = new ConexaoSql();
                            using (SqlConnection conn = conexao.Open())
                            {
                                ContaPagarReceberDAO ContaPagarReceberDAO = new ContaPagarReceberDAO(conn);

                                string complementoTitulo = "WHERE CP.receber_pagar = 'R' and CP.situacao = 'A' AND CP.data_pagamento  IS  NULL AND CP.pessoa_id = " + IdCliente.ToString();
                                // Looks only at the customer's receivable titles ('R') with status
                                // 'A' and no payment date.
                                foreach (POJOS.ContaPagarReceber cPagarReceber in ContaPagarReceberDAO.TodosRegistros(complementoTitulo))
                                {
                                    string vencimento = cPagarReceber.data_vencimento.ToString();
                                    // A title counts when its due date plus the allowed days falls
                                    // before the server date. Example: 10 allowed days, due on the
                                    // 1st, server date on the 15th: the 11th is before the 15th,
                                    // so the title is listed with 14 days late.
                                    DateTime DataVenc = Convert.ToDateTime(vencimento).AddDays(total);

                                    int dias = DateTbDataServidor.Subtract(DateTime.Parse(vencimento)).Days;
                                    string TipoLanc = "";
                                    if (cPagarReceber.tipo == "CHR")
                                    {
                                        TipoLanc = "CHEQUE";
                                    }
                                    else { TipoLanc = "C.REC"; }

                                    if (DataVenc < DateTbDataServidor)
                                    {
                                        Mensagem = Mensagem + TipoLanc + " - Id : " + cPagarReceber.conta_pagar_receber_id.ToString() + " Valor : " + cPagarReceber.valor.ToString("###,##0.00") + " Atraso : " + dias.ToString() + " dias. \n";
                                        TotalTitulos = TotalTitulos + 1;
                                    }
                                }
                            }

                            if (TotalTitulos > 0)
                            {
                                MessageBox.Show(Mensagem, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                // With late titles, the logged-in user needs the permission
                                // "Permitir Venda com Títulos em Atraso". No permission record
                                // refuses the sale. "N" opens a login for someone else, and "S"
                                // records an audit entry and goes on.
                                rmPemissao = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "Permitir Venda com Títulos em Atraso", 1, Modulo);
                                if (rmPemissao != null)
                                {
                                    if (rmPemissao.Permitir == "N")
                                    {
                                        FrmLogin login = new FrmLogin();
                                        login.ShowDialog();
                                        int IdLogin_1 = 0;
                                        int IdOperador_1 = ConfigFrenteCaixa.IdOperador;

                                        if (login.txtIdLogin.Text != "")
                                        {
                                            // The audit entry is charged to the person who logged
                                            // in through the dialog, not to the terminal operator.
                                            IdLogin_1 = Convert.ToInt32(login.txtIdLogin.Text);
                                            IdOperador_1 = Convert.ToInt32(login.txtIdPessoa.Text);
                                        }
                                        // A login dialog that leaves no login id refuses the sale.
                                        if (IdLogin_1 == 0)
                                        {
                                            return false;
                                        }
                                        rmPemissao = LoginDAO.verificaAcesso(IdLogin_1, "Permitir Venda com Títulos em Atraso", 1, Modulo);

                                        if (rmPemissao != null)
                                        {
                                            if (rmPemissao.Permitir == "S")
                                            {
                                                auditoria(IdOperador_1, "Permitir Venda com Títulos em Atraso", "Usuário Permitiu a Venda com títulos em atraso do cliente: Código : " + IdCliente.ToString() + " Nome : " + NomeCliente);
                                            }
                                            else
                                            {
                                                MessageBox.Show("Usuário sem acesso a : " + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                return false;
                                            }
                                        }
                                    }
                                    else if (rmPemissao.Permitir == "S")
                                    {
                                        auditoria(ConfigFrenteCaixa.IdOperador, "Permitir Venda com Títulos em Atraso", "Usuário Permitiu a Venda com títulos em atraso do cliente: Código : " + IdCliente.ToString() + " Nome : " + NomeCliente);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("Usuário sem acesso a : Permitir Venda com Títulos em Atraso", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return false;
                                }
                            }

                            // ValorPrazo is the sum of the grid payments picked out by
                            // BloqueioParcial. Example: Limite 1000.00 with SaldoUsado 800.00
                            // leaves SaldoDisponivel 200.00, so 250.00 of such payments goes over
                            // the limit.
                            decimal ValorPrazo = BloqueioParcial();

                            if (ValorPrazo > SaldoDisponivel)
                            {
                                // The sale is refused outright when the system requires permission
                                // for this and the customer's own flag is "N". Otherwise the
                                // operator confirms and then needs the "Venda Cliente sem Limite"
                                // permission, directly or through another login.
                                if (ConfiguracaoSistema.verificar_permissao_limite_ultrapassado == "S" && permitir_venda_limite_ultrapassado == "N")
                                {
                                    MessageBox.Show("SALDO INSUFICIENTE P/ COMPRA A PRAZO !!! .\n\nLimite de Credito: " + Limite.ToString("###,##0.00") + "\nTotal do Debito  : " + SaldoUsado.ToString("###,##0.00") + "\nSaldo Disponivel: " + SaldoDisponivel.ToString("###,##0.00") + "\nValor da Compra: " + ValorPrazo.ToString("###,##0.00"), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return false;
                                }
                                else
                                {
                                    MessageBox.Show("SALDO INSUFICIENTE P/ COMPRA A PRAZO !!! .\n\nLimite de Credito: " + Limite.ToString("###,##0.00") + "\nTotal do Debito  : " + SaldoUsado.ToString("###,##0.00") + "\nSaldo Disponivel: " + SaldoDisponivel.ToString("###,##0.00") + "\nValor da Compra: " + ValorPrazo.ToString("###,##0.00"), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    if (MessageBox.Show("Cliente com Saldo Insuficiente para a compra\nDeseja Realizar Venda ?  ", "Diamante", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                                    {
                                        return false;
                                    }

                                    rmPemissao = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "Venda Cliente sem Limite", 1, Modulo);
                                    if (rmPemissao != null)
                                    {
                                        if (rmPemissao.Permitir == "N")
                                        {
                                            FrmLogin login = new FrmLogin();
                                            login.ShowDialog();
                                            int IdLogin_1 = 0;
                                            int IdOperador_1 = ConfigFrenteCaixa.IdOperador;

                                            if (login.txtIdLogin.Text != "")
                                            {
                                                IdLogin_1 = Convert.ToInt32(login.txtIdLogin.Text);
                                            }
                                            if (IdLogin_1 == 0)
                                            {
                                                return false;
                                            }
                                            rmPemissao = LoginDAO.verificaAcesso(IdLogin_1, "Venda Cliente sem Limite", 1, Modulo);
                                            if (rmPemissao != null)
                                            {
                                                if (rmPemissao.Permitir == "S")
                                                {
                                                    auditoria(IdOperador_1, "Venda Cliente sem Limite", "Usuário Permitiu a Venda sem limite do Cliente : Código : " + IdCliente.ToString() + " Nome : " + NomeCliente);
                                                    // An authorised override returns true at once, with
                                                    // the audit entry already written.
                                                    return true;
                                                }
                                                else
                                                {
                                                    MessageBox.Show("Usuário sem acesso a : " + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                    return false;
                                                }
                                            }
                                        }
                                        else if (rmPemissao.Permitir == "S")
                                        {
                                            auditoria(ConfigFrenteCaixa.IdOperador, "Venda Cliente sem Limite", "Usuário Permitiu a Venda sem limite do cliente: Código : " + IdCliente.ToString() + " Nome : " + NomeCliente);
                                            return true;
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("Usuário sem acesso a : Venda Cliente sem Limite", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        return false;
                                    }
                                }
                                conexao.Close();
                            }
                        }
                        catch (Exception Ex)
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "verificaLimite    " + Ex.Message);
                            MessageBox.Show("Erro :  " + Ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        finally
                        {
                            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                            {
                                ConexaoSql.SetarConexao = "2";
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Adds up the amount in column 3 of every payment grid row whose column 5 holds "2" or
        /// "3". Example: rows (1, 50.00), (2, 30.00) and (3, 20.00) give 50.00. An empty grid gives
        /// 0.
        /// </summary>
        private decimal BloqueioParcial()
        {
            decimal VlAprazo = 0;
            if (gridSaidaPagamento.RowCount > 0)
            {
                for (int i = 0; i <= gridSaidaPagamento.Rows.Count - 1; ++i)
                {
                    if (gridSaidaPagamento.Rows[i].Cells[5].Value.ToString() == "2" || gridSaidaPagamento.Rows[i].Cells[5].Value.ToString() == "3")
                    {
                        VlAprazo = VlAprazo + Convert.ToDecimal(gridSaidaPagamento.Rows[i].Cells[3].Value.ToString());
                    }
                }
            }
            return VlAprazo;
        }

        /// <summary>
        /// Loads the customer's credit limit, used balance, available balance (limit minus used),
        /// block fields, state and limit-override flag into form fields for verificaLimite. If the
        /// customer is not found, or an error is caught, the fields keep whatever values they held
        /// before.
        /// </summary>
        private void buscaPessoa(int IdPessoa)
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    PessoaDAO DaoPessoa = new PessoaDAO(conn);
                    POJOS.Pessoa Pessoa = null;
                    Pessoa = DaoPessoa.LocalizarRegistro(new object[] { IdPessoa });
                    if (Pessoa != null)
                    {
                        this.Limite = Pessoa.VendaPessoa.limitecredito;
                        // LimiteUsado opens a connection of its own and gives 0 on error, in which
                        // case the whole limit counts as available.
                        this.SaldoUsado = LimiteUsado(IdPessoa);
                        this.SaldoDisponivel = (Pessoa.VendaPessoa.limitecredito - SaldoUsado);
                        this.Bloqueio = Pessoa.VendaPessoa.bloqueio;
                        this.TipoBloqueio = Pessoa.VendaPessoa.tipo_bloqueio;
                        this.MotivoBloqueio = Pessoa.VendaPessoa.motivo_bloqueio;
                        this.EstadoCliente = Pessoa.EnderecoPessoa.Estado;
                        permitir_venda_limite_ultrapassado = Pessoa.VendaPessoa.permitir_venda_limite_ultrapassado;
                    }
                }
                conexao.Close();
            }
            catch (Exception Ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "buscaPessoa    " + Ex.Message);
                MessageBox.Show("Erro :  " + Ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the seller's name, or "" when the id is not found or the lookup fails. Failures
        /// are shown to the user but not logged.
        /// </summary>
        private string RetornaVendedor(int idVendedor)
        {
            string nomevendedor = "";
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    PessoaDAO DaoPessoa = new PessoaDAO(conn);
                    POJOS.Pessoa PessoaPesq = null;
                    PessoaPesq = DaoPessoa.LocalizarRegistro(new object[] { idVendedor });

                    if (PessoaPesq != null)
                    {
                        nomevendedor = PessoaPesq.nome_pessoa;
                    }
                }
                conexao.Close();
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Erro :  " + Ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return nomevendedor;
        }

        /// <summary>
        /// Returns the customer's used credit from PessoaDAO.LimiteUsado for this company, covering
        /// all companies when mostrar_debito_cliente_todas_empresas says so. On error it logs,
        /// shows the message and returns 0.
        /// </summary>
        private decimal LimiteUsado(int IdPessoa)
        {
            decimal Saldo = 0;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    PessoaDAO Dao = new PessoaDAO(conn);
                    Saldo = Dao.LimiteUsado(IdPessoa, UteisEmpresa.IdEmpresa, ConfiguracaoSistema.mostrar_debito_cliente_todas_empresas);
                }
                conexao.Close();
            }
            catch (Exception Ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "LimiteUsado    " + Ex.Message);
                MessageBox.Show("Erro :  " + Ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return Saldo;
        }

        /// <summary>
        /// Builds one card record for the current note in the form's rmVendaCartao field and
        /// inserts it inside tran, so it is committed or rolled back with the sale. BandeiraTef is
        /// the network name from UteisTef, or "" when none is set. Errors are logged and rethrown
        /// so the caller can abandon the transaction.
        /// </summary>
        private void gravaVendaCartao(int IdBandeiraCartao, string Nsu, DateTime Vencimento, decimal ValorParcela, decimal ValorVenda, int IdFormaPagamento)
        {
            try
            {
                rmVendaCartao = new POJOS.VendaCartao();
                rmVendaCartao.IdBandeiraCartao = IdBandeiraCartao;
                rmVendaCartao.Nsu = Nsu;
                rmVendaCartao.IdNfSaida = IdNfsaida;
                rmVendaCartao.DataVencimento = Vencimento;
                rmVendaCartao.ValorParcela = ValorParcela;
                rmVendaCartao.ValorVenda = ValorVenda;
                rmVendaCartao.IdFormaPagamento = IdFormaPagamento;
                string BandeiraCompleta = "";
                if (UteisTef.NomeRede != null)
                {
                    BandeiraCompleta = UteisTef.NomeRede;
                }
                rmVendaCartao.BandeiraTef = BandeiraCompleta;
                rmVendaCartao.empresa_id = UteisEmpresa.IdEmpresa;

                rmVendaCartaoDAO.InserirRegistro(rmVendaCartao, tran);
            }
            catch (Exception EBase)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "gravaVendaCartao    " + EBase.Message);
                throw EBase;
            }
        }
    }
}
