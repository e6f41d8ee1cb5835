/*
 * Runs the payment-closing screen for a sale. On load it prepares log folders, configuration,
 * seller, delivery and lookup lists, checks fiscal preconditions, prefills data from a recovered
 * MercaFacil order, loads saved pre-sale payments and resolves the invoice model. Each payment
 * entered through the two Enter-key handlers goes through the same shared fields
 * (rmFormaPagamento, rmNfSaidaPagamento, listaSaidaPagamento) and the grid gridSaidaPagamento,
 * whose rows feed both the duplicate checks and the received total. The sale is closed only when a
 * payment brings the remaining balance label to zero. Cancelled items are dropped from FechaVenda
 * into ArrayFechaVenda, and club discounts rebuild those item lists before the balance is
 * recalculated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections;
using MercaFacilv2._2;
using CRESCEVENDAS;
namespace FORMSNFCE
{
    public partial class FrmFechamentoCupom : Form
    {
        private void FrmFechamentoCupom_Load(object sender, EventArgs e)
        {
            // Exceptions from any step inside this block are logged under this method's name and
            // shown to the operator. The steps after the catch still run in that case, but they
            // are not protected by it.
            try
            {
                UTEIS.UteisForms.CriarPasta(PastaLogDif);
                UTEIS.UteisForms.CriarPasta(PastaLogTef);

                ErroNoFechamento = false;

                // Saves the model configured before this screen changes ModeloNota near the end of
                // this method from the terminal type.
                modelo_nota_original = POJOS.ConfigFrenteCaixa.ModeloNota;

                ctl_copia_entrega.Text = POJOS.ConfiguracaoSistema.quantidade_via_nota_entrega;

                if (POJOS.ConfigFrenteCaixa.Tef == "S")
                {
                    // The TEF client object is created only when the terminal is configured for
                    // TEF ("S").
                    clisitef = new CliSitefAPI();
                }

                ctl_entrega_cep.Text = UTEIS.UteisEmpresa.Cep;
                ctl_entrega_cidade.Text = UTEIS.UteisEmpresa.Cidade;
                ctl_entrega_codibge.Text = UTEIS.UteisEmpresa.CodIbge;


                // When both ids are set, the pre-sale seller wins, because it is checked second
                // and overwrites NomeVendedor.
                if (POJOS.ConfigFrenteCaixa.IdVendedor != 0)
                {
                    NomeVendedor = RetornaVendedor(POJOS.ConfigFrenteCaixa.IdVendedor);
                }

                if (UTEIS.UteisPreVendaOrcamento.IdVendedor != 0)
                {
                    NomeVendedor = RetornaVendedor(UTEIS.UteisPreVendaOrcamento.IdVendedor);
                }


               UTEIS.UteisForms.CriarPasta(PastaLogDif);

                // Unless NFC-e is sent through the ACBr component, a model 65 sale needs a
                // certificate on the terminal. The return here leaves the whole method, so the
                // lists are not loaded and none of the steps after the try block run.
                if (POJOS.ConfiguracaoSistema.envia_nfce_componente_acbr != "S")
                {
                    if (POJOS.ConfigFrenteCaixa.ModeloNota == "65")
                    {
                        if (POJOS.ConfigFrenteCaixa.Certificado == "")
                        {
                            MessageBox.Show("Certificado não instalado para o terminal!", "Atenção",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }

               
                
                // The lists are loaded before the focus and balance steps that use them.
                // removeItensCancelados then copies the live items of FechaVenda into
                // ArrayFechaVenda.
                carregaDados();
                carregaListaPagamento();
                carregaFormaPagamento();
                carregaBanco();
                listaFormaPagamento.Focus();
                CalculaRestante();
                carregaCondicaoPagamentoCheque();
                carregaCondicaoPagamento();
                removeItensCancelados();

                if (Modulo != "PDV")
                {
                    ProcessaDescontoCombo();
                }

                // Each opening of the screen starts the TEF transaction counter from zero.
                UTEIS.UteisTef.NumeroTransacaoTef = 0;

                // Example: with ValorVendaSemCpf at 200.00 and a total of 250.00 on a PDV NFC-e
                // (model 65) sale with no CPF entered, the operator is warned and asked for a CPF
                // before continuing.
                if (Convert.ToDecimal(lblTotalPagar.Text) > POJOS.ConfiguracaoSistema.ValorVendaSemCpf && Modulo == "PDV" && UTEIS.UteisPreVendaOrcamento.Modelo == "65" && POJOS.ConfigFrenteCaixa.CpfCnpj == "")
                {
                    MessageBox.Show("Necessário colocar o CPF para compras acima de : R$ " + POJOS.ConfiguracaoSistema.ValorVendaSemCpf.ToString("###,##0.00"), "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                    chamaCpfCnpj(); 
                }

                ///se o token do mercafacil existir e houver pedido recuperado, preenche os campos
                if (POJOS.ConfiguracaoSistema.token_mercafacil != "" && POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado != null)
                {
                    // Strips the mask so the lookup uses digits only, e.g. "111.222.333-44"
                    // becomes "11122233344".
                    string cpf = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.cpf.Replace(".", "").Replace("-", "");

                    /// localiza apenas pela numeração do cpf para verificar se esta cadastrado no sistema.
                    int clienteId = LocalizaCliente(cpf);

                    // LocalizaCliente returns 0 when no person has this CPF. For an unregistered
                    // customer, the delivery fields are filled from the order and the delivery is
                    // confirmed at once.
                    if (clienteId == 0)
                    {
                        ctl_entrega_nome_cliente.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.nome_cliente;
                        ctl_entrega_logradouro.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.EnderecoEntrega.Rua;
                        ctl_entrega_bairro.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.EnderecoEntrega.Bairro;
                        ctl_entrega_numero.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.EnderecoEntrega.Numero;
                        ctl_entrega_cidade.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.EnderecoEntrega.Cidade;

                        // Only the digits of the postal code are kept, e.g. "12.345-678" becomes
                        // "12345678".
                        ctl_entrega_cep.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.EnderecoEntrega.Cep.Replace("-", "").Replace(".", "");

                        ctl_entrega_telefone.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.Telefone;
                        ctl_entrega_complemento.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.EnderecoEntrega.Complemento;
                        ctl_entrega_referencia.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.EnderecoEntrega.PontoReferencia;
                        ctl_entrega_cpf_cnpj.Text = cpf;
                        ctl_taxa_entrega.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.ValorFrete.ToString();
                        ctl_observacao.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.ObsCliente.ToString();
                        // Confirms the delivery with null sender and arguments, as if the button
                        // had been pressed. This happens only in the unregistered-customer branch.
                        btnConfirmaEntrega_Click(null, null);
                    }else
                    {
                        // A registered customer gets the found id in the client code field. The
                        // same delivery fields are filled, but the delivery is left for the
                        // operator to confirm.
                        txtCodCliente.Text = clienteId.ToString();
                        ctl_entrega_nome_cliente.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.nome_cliente;
                        ctl_entrega_logradouro.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.EnderecoEntrega.Rua;
                        ctl_entrega_bairro.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.EnderecoEntrega.Bairro;
                        ctl_entrega_numero.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.EnderecoEntrega.Numero;
                        ctl_entrega_cidade.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.EnderecoEntrega.Cidade;
                        ctl_entrega_cep.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.EnderecoEntrega.Cep.Replace("-", "").Replace(".", "");

                        ctl_entrega_telefone.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.Telefone;
                        ctl_entrega_complemento.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.EnderecoEntrega.Complemento;
                        ctl_entrega_referencia.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.EnderecoEntrega.PontoReferencia;
                        ctl_entrega_cpf_cnpj.Text = cpf;
                        ctl_taxa_entrega.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.ValorFrete.ToString();
                        ctl_observacao.Text = POJOS.ConfigFrenteCaixa.PedidoMercaFacilRecuperado.ObsCliente.ToString();
                    }

                }

            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "FrmFechamentoCupom_Load    " + ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            
            // Whatever CPF/CNPJ is set is shown, while the name label below also requires a
            // non-empty value.
            if (POJOS.ConfigFrenteCaixa.CpfCnpj != null && POJOS.ConfigFrenteCaixa.CpfCnpj != null)
            {
                lblCpf.Text = POJOS.ConfigFrenteCaixa.CpfCnpj;
            }

            if (POJOS.ConfigFrenteCaixa.Cliente != null && POJOS.ConfigFrenteCaixa.Cliente != "")
            {
                lblNome.Text = POJOS.ConfigFrenteCaixa.Cliente;
            }

            // Saved payments of the pre-sale are replayed into the payment grid. The running total
            // is reset first because CarregaFormaPagamentoPreVenda only adds to it.
            if (IdPreVenda != 0)
            {
                TotalFormaPreVenda = 0;
                CarregaFormaPagamentoPreVenda();
            }


            // The MercaFacil log read and transaction run, in this order, only when a transaction
            // id is set.
            if (POJOS.ConfigFrenteCaixa.TransacaoId_MercaFacilPdv != null && POJOS.ConfigFrenteCaixa.TransacaoId_MercaFacilPdv !="")
            {
                LerLogMercaFacil();
                TransacaoMercaFacil();
            }


            if (POJOS.ConfiguracaoSistema.token_cresce_vendas != "")
            {
                EnviarCompraCresceVendas();
            }


           

            /// SE NÃO TIVER MODELO PREENCHIDO, REALIZAR REGRA DE DEFINIÇÃO POR FUNÇÃO.
            if (UTEIS.UteisPreVendaOrcamento.Modelo == null)
            {
                //Irá validar o tipo de terminal, pois é esse tipo vai definir o modelo para geração da nota fiscal.
                if (POJOS.ConfigFrenteCaixa.TipoTerminal == 1 || POJOS.ConfigFrenteCaixa.TipoTerminal == 4)
                {
                    //NFC-e
                    POJOS.ConfigFrenteCaixa.ModeloNota = "65";
                }
                else
                    if (POJOS.ConfigFrenteCaixa.TipoTerminal == 5)
                    {

                        //SAT
                        POJOS.ConfigFrenteCaixa.ModeloNota = "59";
                    }
                    else
                    {
                        // Any terminal type other than 1, 4 or 5 gets model 01. This choice is
                        // made only when the pre-sale carries no model, and it overwrites the
                        // value kept in modelo_nota_original.
                        POJOS.ConfigFrenteCaixa.ModeloNota = "01";
                    }
            }

            // Resets the delivery city to the company city, which also replaces a city filled
            // earlier from a recovered MercaFacil order.
            ctl_entrega_cidade.Text = UTEIS.UteisEmpresa.Cidade;

            // The cashback entry is launched last, after the pre-sale payments and the model have
            // been settled.
            if(idFormaCashBack >0)
            {
                LancarCashBackMercaFacil();
            }
        }

        /// <summary>
        /// CarregaFormaPagamentoPreVenda
        /// </summary>
        private void CarregaFormaPagamentoPreVenda()
        {

            // Change is summed per pre-sale line and shown in lblTroco after the loop.
            decimal trocoTotal = 0;
            decimal descontoTotal = 0;

            try
            {
                gridSaidaPagamento.DataSource = null;

                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {
                    ///
                    /// Carregar dados do pagamento de pré-venda
                    /// 
                    DAO.PreVendaPagamentoDAO dao = new DAO.PreVendaPagamentoDAO(conn);

                    // Reads every payment saved for IdPreVenda; the id is concatenated into the
                    // WHERE clause.
                    List<POJOS.PreVendaPagamento> listaRetorno = new List<POJOS.PreVendaPagamento>(dao.TodosRegistros(" WHERE E.pre_venda_id  = " + IdPreVenda.ToString(), null));

                    foreach (POJOS.PreVendaPagamento rm in listaRetorno)
                    {
                        // ExisteFormaPagamentoPreVenda stays true only while the lines are being
                        // replayed and is cleared after the loop, while VerificarPagamentoPreVenda
                        // stays set.
                        ExisteFormaPagamentoPreVenda = true;
                        VerificarPagamentoPreVenda = true;
                     

                        if (rm != null)
                        {
                            //INFORMAR forma de pagamento
                            if (!setValores(rm.forma_pagamento_id, rm.valor, rm.PercentualDesconto))
                            {
                                break;
                            }

                            //valida contas a receber
                            if (rmFormaPagamento.destino == "2")
                            {
                                // A receivable (destino "2") line is replayed only if invoices
                                // exist. Otherwise the invoice tab is opened and the remaining
                                // lines are skipped.
                                if (gridFatura.RowCount == 0)
                                {
                                    MessageBox.Show("Necessário ter fatura para pagamento.", "Atenção",
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    FormaPagamento.SelectedTab = tabFatura;
                                    break;
                                }
                            }

                            //valida cheque-proprios
                            if (rmFormaPagamento.destino == "4")
                            {
                                // A cheque (destino "4") line needs cheques in the grid. Otherwise
                                // the condition is cleared, the cheque tab is opened and the
                                // remaining lines are skipped.
                                if (gridCheque.RowCount == 0)
                                {
                                    txtCondicaoCheque.SelectedValue = 0;
                                    MessageBox.Show("Necessário ter cheques para recebimento.", "Atenção",
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    FormaPagamento.SelectedTab = tabChequeProrio;
                                    break;
                                }
                            }

                            //codigo pode vir preenchido devido cliente selecionar no pdv uma forma_pagamento anteriormente
                            gridSaidaPagamento.DataSource = null;

                            rmNfSaidaPagamento = new POJOS.NfSaidaPagamento();
                            rmNfSaidaPagamento.saida_pagamentos_id = 0;
                            rmNfSaidaPagamento.nf_saida_id = 0;
                            rmNfSaidaPagamento.forma_pagamento_id = rm.forma_pagamento_id;
                            rmNfSaidaPagamento.FormaPagamento = rm.FormaPagamento;
                            decimal valorRestante = 0;
                            // descontoTotal is never changed in this method, so each line records
                            // its saved value.
                            valorRestante = rm.valor - descontoTotal;
                            rmNfSaidaPagamento.Troco = rm.Troco;
                            // Rounds to two decimals by formatting with the group pattern and
                            // parsing back under the current culture.
                            rmNfSaidaPagamento.valor = Convert.ToDecimal(valorRestante.ToString("###,##0.00"));
                            rmNfSaidaPagamento.Destino = rmFormaPagamento.destino;
                            rmNfSaidaPagamento.Cartao = Cartao;

                            listaSaidaPagamento.Add(rmNfSaidaPagamento);
                            gridSaidaPagamento.DataSource = listaSaidaPagamento;
                            formataNfSaidaPagamento();

                            // Accumulates into the form-level total, which the Load handler zeroes
                            // before calling this method.
                            TotalFormaPreVenda += valorRestante;
                            trocoTotal = trocoTotal + rm.Troco;

                            //validar venda usando totalis
                            if (_NSU != "")
                            {
                                // With an NSU present, each replayed line stores its value as the
                                // NSU amount and then runs the button1 handler once.
                                _valorPagoNSU = rm.valor;

                                button1_Click(null, null);

                            }
                        }
                    }

                    ExisteFormaPagamentoPreVenda = false;
                    // The received total is the sum of the grid rows, not of valorRestante, so it
                    // includes any lines already in listaSaidaPagamento.
                    lblTotalRecebido.Text = TotalSaidaPagamento().ToString();
                    lblTroco.Text = trocoTotal.ToString("###,##0.00");
                    

                    // Clears the selection and typed value before CalculaRestante recomputes the
                    // balance labels.
                    limpaDados();
                    CalculaRestante();




                }
            }
            catch (Exception ex)
            {
                // Rethrown because the Load handler calls this method outside its try block, so
                // the error leaves the Load handler.
                throw ex;
            }

        }






        private void removeItensCancelados()
        {
            try
            {
                // Starts from a copy of every item so that removals do not change FechaVenda while
                // it is being enumerated.
                System.Collections.ArrayList lista = new System.Collections.ArrayList();
                int x = 0;
                foreach (POJOS.NfSaidaItemNFCe rmitemx in FechaVenda)
                {
                    lista.Add(rmitemx);
                }

                foreach (POJOS.NfSaidaItemNFCe rmitem in FechaVenda)
                {
                    // A negative total marks a cancellation. Every entry with the same Item and
                    // IdProduto is removed, including the negative one itself. Example: item 3 of
                    // product 10 at 5.00 plus item 3 of product 10 at -5.00 leaves neither.
                    if (rmitem.ValorTotal < 0)
                    {
                        int y = 0;
                        foreach (POJOS.NfSaidaItemNFCe rmitemx in FechaVenda)
                        {
                            if (rmitemx.Item == rmitem.Item && rmitemx.IdProduto == rmitem.IdProduto)
                            {
                                lista.Remove(rmitemx);
                                x = x + 1;
                            }
                            y = y + 1;
                        }
                    }
                }



                // The remaining items are copied field by field into new objects and appended to
                // ArrayFechaVenda, which this method does not clear first.
                foreach (POJOS.NfSaidaItemNFCe rmitem in lista)
                {
                    POJOS.NfSaidaItemNFCe rmitemx = new POJOS.NfSaidaItemNFCe();

                    rmitemx.Item = rmitem.Item;
                    rmitemx.IdProduto = rmitem.IdProduto;
                    rmitemx.Quantidade = rmitem.Quantidade;
                    rmitemx.PrecoVenda = rmitem.PrecoVenda;
                    rmitemx.ValorDesconto = rmitem.ValorDesconto;
                    rmitemx.ValorAcrescimo = rmitem.ValorAcrescimo;
                    rmitemx.ValorTotal = rmitem.ValorTotal;
                    rmitemx.EAN = rmitem.EAN;
                    rmitemx.NomeProduto = rmitem.NomeProduto;
                    rmitemx.Unidade = rmitem.Unidade;
                    rmitemx.LocalEstoqueId = rmitem.LocalEstoqueId;
                    rmitemx.PrecoVendaPadrao = rmitem.PrecoVendaPadrao;
                    rmitemx.promocao_id = rmitem.promocao_id;
                    rmitemx.AliquotaICMS = rmitem.AliquotaICMS;
                    ArrayFechaVenda.Add(rmitemx);
                }


            }
            catch (Exception erro)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "removeItensCancelados    " + erro.Message);
                MessageBox.Show("Erro :  " + erro.Message, "Atenção!",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }



        }


        /// <summary>
        /// //Origem: (1) Mercafacil API / (2) Leitor de Codigo / (3) Clube de Vendas
        /// </summary>
        /// <param name="Origem"></param>
        private void AplicarDescontoClubeVendas(int Origem, System.Collections.Generic.List<POJOS.NfSaidaItemNFCe> listaDescontos)
        {
            try
            {
                // Snapshots the current items before the three lists are replaced.
                ArrayList FinalVenda = new ArrayList();

                foreach (POJOS.NfSaidaItemNFCe rmitem in ArrayFechaVenda)
                {
                    FinalVenda.Add(rmitem);
                }


                
                // FechaVenda is emptied here, so what removeItensCancelados later copies into
                // ArrayFechaVenda is whatever CarregaDadosNFCeBobina leaves in FechaVenda.
                ArrayFechaVenda = new ArrayList();
                BobinaDetalhe = new ArrayList();
                FechaVenda = new ArrayList();

                foreach (POJOS.NfSaidaItemNFCe rmitem in FinalVenda)
                {
                    POJOS.NfSaidaItemNFCe rmitemx = new POJOS.NfSaidaItemNFCe();


                    rmitemx.Item = rmitem.Item;
                    rmitemx.IdProduto = rmitem.IdProduto;
                    rmitemx.Quantidade = rmitem.Quantidade;
                    rmitemx.PrecoVenda = rmitem.PrecoVenda;
                    rmitemx.ValorAcrescimo = rmitem.ValorAcrescimo;
                    rmitemx.EAN = rmitem.EAN;
                    rmitemx.ValorDesconto = rmitem.ValorDesconto;
                    rmitemx.ValorTotal = rmitem.ValorTotal;

                    // Each item is matched against the discount list by Item and EAN. Any Origem
                    // other than 1 or 2 leaves the item's discount and total as copied.
                    foreach (POJOS.NfSaidaItemNFCe rmitem2 in listaDescontos)
                    {
                        if (Origem == 1)
                        {
                            // Origem 1 adds the new discount to the existing one. Example:
                            // discount 1.00 and total 9.00 with a new discount of 2.00 gives
                            // discount 3.00 and total (9.00 + 1.00) - 2.00 = 8.00.
                            if (rmitem.Item == rmitem2.Item && rmitem.EAN == rmitem2.EAN)
                            {
                                decimal valorAntigo = rmitemx.ValorDesconto;
                                rmitemx.ValorDesconto = rmitem.ValorDesconto + rmitem2.ValorDesconto;
                                rmitemx.ValorTotal = (rmitem.ValorTotal + valorAntigo) - rmitem2.ValorDesconto;
                            }
                        }
                        else if(Origem == 2)
                        {
                            // Origem 2 replaces the existing discount. Example: discount 1.00 and
                            // total 9.00 with 2.00 from the reader gives discount 2.00 and total
                            // 8.00.
                            if (rmitem.Item == rmitem2.Item && rmitem.EAN == rmitem2.EAN)
                            {
                                decimal valorAntigo = rmitemx.ValorDesconto;
                                rmitemx.ValorDesconto =  rmitem2.ValorDesconto;
                                rmitemx.ValorTotal = (rmitem.ValorTotal + valorAntigo) - rmitem2.ValorDesconto;
                            }
                        }
                    }

                    // The remaining fields are copied unchanged, and the rebuilt item goes into
                    // BobinaDetalhe, the list the bobina reload reads.
                    rmitemx.AliquotaICMS = rmitem.AliquotaICMS;
                    rmitemx.NomeProduto = rmitem.NomeProduto;
                    rmitemx.Unidade = rmitem.Unidade;
                    rmitemx.LocalEstoqueId = rmitem.LocalEstoqueId;
                    rmitemx.PrecoVendaPadrao = rmitem.PrecoVendaPadrao;
                    rmitemx.promocao_id = rmitem.promocao_id;
                    BobinaDetalhe.Add(rmitemx);
                }

                // Order matters: the bobina data is reloaded first, then cancelled items are
                // filtered into ArrayFechaVenda, then the balance is recalculated.
                CarregaDadosNFCeBobina();

                removeItensCancelados();
                CalculaRestante();
            }
            catch (Exception erro)
            {
                // Errors are only logged; the operator sees no message and the lists stay as far
                // as they were rebuilt.
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "AplicarDescontoMercaFacil    " + erro.Message);
            }


        }


        private void carregaBanco()
        {

            try
            {
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {


                    DAO.CondicaoPagamentoDAO DAO = new DAO.CondicaoPagamentoDAO(conn);

                    // DropDownList stops free text, and SelectedIndex -1 leaves no bank
                    // preselected.
                    txtBanco.DropDownStyle = ComboBoxStyle.DropDownList;
                    txtBanco.DataSource = DAO.getDataTable(" select banco_id , nome_banco from banco (NOLOCK)");
                    txtBanco.ValueMember = "banco_id";
                    txtBanco.DisplayMember = "nome_banco";
                    txtBanco.SelectedIndex = -1;
                    txtBanco.Update();

                }
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "carregaContaBancarias    " + ex.Message);
                // Rethrown so that the Load handler's catch logs and shows it.
                throw ex;
            }
        }

        private void carregaListaPagamento()
        {
            try
            {
                DB.ConexaoSql c = new DB.ConexaoSql();

                using (SqlConnection conn = c.Open())
                {


                    DAO.FormaPagamentoDAO DAO = new DAO.FormaPagamentoDAO(conn);

                    // Only active forms with a closing key, a positive id and destino other than
                    // '3' are listed. The display text is the key, " - ", then the name, e.g. "F2
                    // - DINHEIRO".
                    listaFormaPagamento.DataSource = DAO.getDataTable("SELECT forma_pagamento_id , tecla_fechamento  + ' - ' +  nome_forma_pagamento as nome_forma_pagamento2 FROM forma_pagamento where tecla_fechamento is not null and destino <> '3' AND forma_pagamento_id > 0 AND inativo = 'N' ");
                    listaFormaPagamento.ValueMember = "forma_pagamento_id";
                    listaFormaPagamento.DisplayMember = "nome_forma_pagamento2";
                    listaFormaPagamento.Update();
                }
                c.Close();
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "carregaListaPagamento    " + ex.Message);
                throw ex;
            }
        }

        private void carregaFormaPagamento()
        {

            try
            {
                DB.ConexaoSql c = new DB.ConexaoSql();

                using (SqlConnection conn = c.Open())
                {


                    DAO.NfEntradaItensDAO DAO = new DAO.NfEntradaItensDAO(conn);


                    txtFormaPagamento.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Uses the same filter as the key list but does not require a closing key.
                    // Every id in listaFormaPagamento is therefore also present here, which lets
                    // the Enter handler copy the selected value across.
                    txtFormaPagamento.DataSource = DAO.getDataTable(" SELECT forma_pagamento_id , nome_forma_pagamento  FROM forma_pagamento (NOLOCK) WHERE destino <> '3' AND forma_pagamento_id > 0 AND inativo = 'N' ");
                    txtFormaPagamento.ValueMember = "forma_pagamento_id";
                    txtFormaPagamento.DisplayMember = "nome_forma_pagamento";
                    txtFormaPagamento.SelectedIndex = -1;
                    txtFormaPagamento.Update();

                }
                c.Close();
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "carregaFormaPagamento    " + ex.Message);
                throw ex;
            }
        }

        private void listaFormaPagamento_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (gridSaidaPagamento.RowCount > 0)
                {
                    // Once payments exist, VericaPagamentosPreVenda must agree before another
                    // payment can start.
                    if (!VericaPagamentosPreVenda())
                    {
                        return;
                    }

                }

                // With the Enter option on, the chosen form is copied to the combo and the value
                // field is prefilled with the total to pay if it is still zero.
                if (POJOS.ConfiguracaoSistema.tecla_enter_forma_pagamento == "S")
                {
                    txtFormaPagamento.SelectedValue = listaFormaPagamento.SelectedValue;

                    if (txtValorPago.Value == 0)
                    {
                        txtValorPago.Text = lblTotalPagar.Text;
                    }

                    txtValorPago.Focus();
                    txtValorPago.SelectAll();
                }



            }



        }

        private void txtValorPago_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (gridSaidaPagamento.RowCount > 0)
                {
                    if (!VericaPagamentosPreVenda())
                    {
                        return;
                    }
                }



               


                // For NFC-e (model 65 either in the terminal or the pre-sale), a single payment
                // above ValorMaximoVendaNFCe is refused before any other check.
                if((POJOS.ConfigFrenteCaixa.ModeloNota == "65" || UTEIS.UteisPreVendaOrcamento.Modelo == "65"))
                {
                    if(POJOS.ConfiguracaoSistema.ValorMaximoVendaNFCe < txtValorPago.Value)
                    {
                        MessageBox.Show("Valor Máximo por venda excedido!", "Atenção",
                                          MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return;
                    }
                }


                
                // pega troco anterior
                TrocoPagamento = Convert.ToDecimal(lblTroco.Text);

                // Zero or negative amounts are rejected before any payment line is built.
                if (txtValorPago.Value <= 0)
                {

                    MessageBox.Show("Valor tem que ser maior que zero!", "Atenção",
                           MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }

                decimal rAcre = Convert.ToDecimal(lblAcrescimo.Text);
                decimal rDesc = Convert.ToDecimal(lblDesconto.Text);
                // When the amount covers the remaining balance, the payment is launched and the
                // sale is closed only if the balance label reads exactly zero afterwards. Example:
                // balance 50.00 paid with 50.00 closes, while paying 20.00 takes the else branch
                // and leaves 30.00 open.
                if ((Convert.ToDecimal(lblSaldoRestante.Text) - txtValorPago.Value) <= 0)
                {

                    if (lancamentoSaidaPagamento())
                    {

                        if (Convert.ToDecimal(lblSaldoRestante.Text) == 0)
                        {

                            
                            fecharVenda();
                        }
                    }

                }
                else
                {
                    // For a partial amount the result is ignored, because the screen stays open
                    // for further payments either way.
                    lancamentoSaidaPagamento();
                }
            }

        }



        private bool lancamentoSaidaPagamento()
        {

            // With no balance left, nothing is recorded and true is returned, so the caller may go
            // on to close the sale.
            if (Convert.ToDecimal(lblSaldoRestante.Text) > 0)
            {


                if (txtFormaPagamento.Text == "")
                {
                    MessageBox.Show("Necessário existir a forma de pagamento!", "Atenção",
                           MessageBoxButtons.OK, MessageBoxIcon.Error);
                    GravaVisorTecladoMensagem("Necessário existir a forma de pagamento!");
                    return false;
                }

                // A failing setValores resets the value and returns focus to the list. The checks
                // below read rmFormaPagamento, so they depend on the state it holds after this
                // call.
                if (!setValores(((int)txtFormaPagamento.SelectedValue), txtValorPago.Value, 0))
                {
                    txtValorPago.Text = "0";
                    listaFormaPagamento.Focus();
                    return false;
                }

                if (!validaSaidaPagamento(((int)txtFormaPagamento.SelectedValue), rmFormaPagamento.destino))
                {
                    limpaDados();
                    return false;
                }


                //valida contas a receber
                if (rmFormaPagamento.destino == "2")
                {
                    if (gridFatura.RowCount == 0)
                    {
                        MessageBox.Show("Necessário ter fatura para pagamento.", "Atenção",
                              MessageBoxButtons.OK, MessageBoxIcon.Error);

                        FormaPagamento.SelectedTab = tabFatura;
                        return false;
                    }

                    if(POJOS.ConfiguracaoSistema.bloquear_desconto_venda_prazo == "S")
                    {
                        if (Convert.ToDecimal(lblDesconto.Text) > 0)
                        {

                            MessageBox.Show("Não é permitido desconto em Venda Prazo !\nRemova o Desconto (CTRL+X)", "Atenção",
                                      MessageBoxButtons.OK, MessageBoxIcon.Error);

                            return false;
                        }                        
                        
                    }


                }


                //valida cheque-proprios
                if (rmFormaPagamento.destino == "4")
                {
                    if (gridCheque.RowCount == 0)
                    {
                        txtCondicaoCheque.SelectedValue = 0;
                        MessageBox.Show("Necessário ter cheques para recebimento.", "Atenção",
                              MessageBoxButtons.OK, MessageBoxIcon.Error);

                        FormaPagamento.SelectedTab = tabChequeProrio;
                        return false;
                    }

                    // The cheque payment must equal the sum of the generated cheques exactly.
                    // Example: 300.00 entered against cheques of 100.00 and 150.00 is refused.
                    if (txtValorPago.Value != TotalCheque())
                    {
                        MessageBox.Show("Valor dos cheques gerados não confere." + "\n" +
                            "Valor Lançado:" + txtValorPago.Value.ToString() + "\n" +
                            "Soma dos Cheques:" + TotalCheque().ToString(), "Atenção",
                             MessageBoxButtons.OK, MessageBoxIcon.Error);

                        FormaPagamento.SelectedTab = tabChequeProrio;
                        return false;
                    }

                }


                //codigo pode vir preenchido devido cliente selecionar no pdv uma forma_pagamento anteriormente
                gridSaidaPagamento.DataSource = null;

                rmNfSaidaPagamento = new POJOS.NfSaidaPagamento();
                rmNfSaidaPagamento.saida_pagamentos_id = 0;
                rmNfSaidaPagamento.nf_saida_id = 0;
                rmNfSaidaPagamento.forma_pagamento_id = ((int)txtFormaPagamento.SelectedValue);
                rmNfSaidaPagamento.FormaPagamento = txtFormaPagamento.Text;
                decimal valorRestante = 0;

                valorRestante = txtValorPago.Value;
                // Change is stored only when positive and is read from the label as it stood
                // before this payment.
                if (decimal.Parse(lblTroco.Text) > 0)
                {
                    rmNfSaidaPagamento.Troco = Convert.ToDecimal(lblTroco.Text);
                }
                else
                {
                    rmNfSaidaPagamento.Troco = 0;
                }

                rmNfSaidaPagamento.valor = Convert.ToDecimal(valorRestante.ToString("###,##0.00"));
                rmNfSaidaPagamento.Destino = rmFormaPagamento.destino;
                rmNfSaidaPagamento.Cartao = Cartao;

                listaSaidaPagamento.Add(rmNfSaidaPagamento);
                gridSaidaPagamento.DataSource = listaSaidaPagamento;
                formataNfSaidaPagamento();

                // The received total is recomputed from the grid after the new row has been bound.
                lblTotalRecebido.Text = TotalSaidaPagamento().ToString();
                GravaVisorTecladoMensagem(txtFormaPagamento.Text + " : " + valorRestante.ToString("###,##0.00"));

                limpaDados();
                CalculaRestante();

                // limpaDados zeroed the value, and CalculaRestante has updated the balance, so the
                // value field is prefilled with what remains.
                txtValorPago.Text = lblSaldoRestante.Text;

                //validar venda usando totalis
                if (_NSU != "")
                {
                    // With an NSU present, the button1 handler runs after every recorded payment.
                    button1_Click(null, null);

                }

                listaFormaPagamento.Focus();
            }



            return true;


        }

        /// <summary>
        /// Sums the column at index 3 of every grid row, so it depends on the grid's column order;
        /// an empty grid gives 0.
        /// </summary>
        private decimal TotalSaidaPagamento()
        {

            decimal rTotal = 0;

            if (gridSaidaPagamento.Rows.Count > 0)
            {
                for (int a = 0; a <= gridSaidaPagamento.Rows.Count - 1; a++)
                {
                    rTotal += Convert.ToDecimal(gridSaidaPagamento.Rows[a].Cells[3].Value);

                }
            }

            return rTotal;
        }

        private void limpaDados()
        {

            // Clears the form selection and the typed value, leaving the grid and the lists
            // untouched.
            txtFormaPagamento.SelectedValue = -1;
            txtValorPago.Text = "0";

        }

        /// <summary>
        /// Checks a new payment against the rows already in the grid, using column 1 as the form id
        /// and column 5 as the destino; an empty grid always passes.
        /// </summary>
        private bool validaSaidaPagamento(int IdFormaPagamento, string Destino)
        {
            if (gridSaidaPagamento.RowCount > 0)
            {

                for (int i = 0; i <= gridSaidaPagamento.Rows.Count - 1; i++)
                {
                    int myVarFormaDePagamentoid = (Convert.ToInt32(gridSaidaPagamento.Rows[i].Cells[1].Value.ToString()));
                    string myVarFormaDePagamentoDestino = gridSaidaPagamento.Rows[i].Cells[5].Value.ToString();

                    if (myVarFormaDePagamentoid == IdFormaPagamento)
                    {
                        // A repeated form id is refused unless the selected form is a card or its
                        // name contains "PIX" (case-sensitive). Example: cash twice is rejected,
                        // while the same card form twice is allowed.
                        if (rmFormaPagamento.cartao == "N" && !rmFormaPagamento.nome_forma_pagamento.Contains("PIX"))
                        {
                            MessageBox.Show("Forma pagamento já exite.", "Atenção",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                            listaFormaPagamento.Focus();
                            return false;
                        }
                    }

                    // At most one cheque line (destino "4") and one receivable line (destino "2")
                    // are allowed per sale, whatever form ids they use.
                    if (Destino == "4")
                    {
                        if (myVarFormaDePagamentoDestino == "4")
                        {
                            MessageBox.Show("Forma pagamento Cheques Recebidos só pode haver uma.", "Atenção",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                            listaFormaPagamento.Focus();
                            return false;
                        }
                    }

                    if (Destino == "2")
                    {
                        if (myVarFormaDePagamentoDestino == "2")
                        {
                            MessageBox.Show("Forma pagamento Contas a Receber só pode haver uma.", "Atenção",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                            listaFormaPagamento.Focus();
                            return false;
                        }
                    }

                }


            }

            return true;
        }

        /// <summary>
        /// Returns the pessoa_id found for the digits-only CPF/CNPJ, or 0 when none is found.
        /// Lookup errors are passed on unchanged to the caller.
        /// </summary>
        private int LocalizaCliente(string cpfcnpj)
        {
            try
            {
                POJOS.Pessoa rm = pessoaBll.LocalizarRegistrocpf(cpfcnpj);

                if (rm != null)
                {
                    return rm.pessoa_id;
                }
            }
            catch (Exception)
            {

                throw;
            }
            return 0;
        }

    }
}
