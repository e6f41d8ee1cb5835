using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace FORMSSELFCHECKOUT
{
    /// <summary>
    /// Self-checkout payment screen opened by FrmCaixaSelfCheckout.FechaVenda: the customer picks credit card,
    /// debit card (FrmPagamentoCartao, TEF) or PIX (FrmPagamentoPIX) for the sale total. DialogResult OK with
    /// ConfigFrenteCaixa.GerouNota "S" tells the caller the sale is closed; ValorTotalNota is the total charged.
    /// </summary>
    public class FrmFechamentoCupom : Form
    {
        private readonly int IdCliente;
        private readonly string Origem;
        private readonly ArrayList BobinaDetalhe;
        private readonly decimal ValorTotal;

        public decimal ValorTotalNota { get; private set; }

        string ArquivoMensagem = Application.StartupPath + "\\log_dia\\LogSelfCheckout.txt";
        Label lblMensagem = new Label { Dock = DockStyle.Bottom, Height = 60, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Segoe UI", 14F) };

        public FrmFechamentoCupom(int _IdCliente, int _IdPreVenda, string _Origem, ArrayList _BobinaDetalhe, string ProdutoPromocao,
            string CpfCnpj, int IdVendedor, decimal _ValorTotal)
        {
            IdCliente = _IdCliente; Origem = _Origem; BobinaDetalhe = _BobinaDetalhe; ValorTotal = _ValorTotal;
            Text = "Pagamento"; FormBorderStyle = FormBorderStyle.None; StartPosition = FormStartPosition.Manual; Bounds = Screen.PrimaryScreen.Bounds; KeyPreview = true;
            BackColor = TemaVisual.FundoPrincipal; lblMensagem.ForeColor = TemaVisual.TextoSecundario;

            Label lblTotal = new Label { Dock = DockStyle.Top, Height = 140, TextAlign = ContentAlignment.MiddleCenter, ForeColor = TemaVisual.AcentoValor,
                Font = new Font("Segoe UI", 36F, FontStyle.Bold), Text = "Total a pagar\nR$ " + ValorTotal.ToString("N2") };
            FlowLayoutPanel botoes = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.LeftToRight, Padding = new Padding(40) };
            botoes.Controls.Add(Botao("CARTÃO DE CRÉDITO", Color.FromArgb(140, 0, 180), (s, e) => PagarCartao("CREDITO")));
            botoes.Controls.Add(Botao("CARTÃO DE DÉBITO", Color.FromArgb(0, 120, 200), (s, e) => PagarCartao("DEBITO")));
            botoes.Controls.Add(Botao("PIX", Color.FromArgb(0, 180, 80), (s, e) => PagarPix()));
            botoes.Controls.Add(Botao("VOLTAR", Color.FromArgb(90, 90, 90), (s, e) => Close()));
            Controls.Add(botoes); Controls.Add(lblTotal); Controls.Add(lblMensagem);
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        private Button Botao(string texto, Color cor, EventHandler clique)
        {
            Button b = new Button { Text = texto, Size = new Size(300, 160), BackColor = cor, ForeColor = Color.White, FlatStyle = FlatStyle.Flat,
                Font = new Font("Segoe UI", 16F, FontStyle.Bold), Margin = new Padding(20) };
            b.FlatAppearance.BorderSize = 0;
            b.Click += clique;
            return b;
        }

        /// <summary>Id of the payment form registered under this name (0 when there is none).</summary>
        private int IdFormaPagamento(string nomeForma)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                FormaPagamento fmp = new FormaPagamentoDAO(conn).LocalizarRegistroPorNomeForma(nomeForma);
                return fmp != null ? fmp.forma_pagamento_id : 0;
            }
        }

        /// <summary>CliSiTef functions: 3 credit, 2 debit.</summary>
        private void PagarCartao(string tipoCartao)
        {
            try
            {
                int idForma = IdFormaPagamento(tipoCartao == "CREDITO" ? "CARTAO DE CREDITO" : "CARTAO DE DEBITO");
                ConfigFrenteCaixa.TransacaoTefConfirmada = false;
                FrmPagamentoCartao frm = new FrmPagamentoCartao(tipoCartao == "CREDITO" ? 3 : 2, idForma, ValorTotal.ToString("N2"), tipoCartao);
                frm.ShowDialog();
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoCupom] - PagarCartao " + tipoCartao + " - TransacaoTefConfirmada=" + ConfigFrenteCaixa.TransacaoTefConfirmada);
                if (ConfigFrenteCaixa.TransacaoTefConfirmada)
                    Concluir(idForma);
                else
                    lblMensagem.Text = "Pagamento não aprovado. Escolha outra forma de pagamento.";
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoCupom] - PagarCartao - " + ex.Message);
                FrmMensagem.Erro(ex.Message, "Erro");
            }
        }

        private void PagarPix()
        {
            try
            {
                int idForma = IdFormaPagamento("PIX");
                ConfigFrenteCaixa.TransacaoPixConfirmada = false;
                FrmPagamentoPIX frm = new FrmPagamentoPIX(1, idForma, ValorTotal, 0);
                frm.ShowDialog();
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoCupom] - PagarPix - TransacaoPixConfirmada=" + ConfigFrenteCaixa.TransacaoPixConfirmada);
                if (frm._BotaoConfirma && ConfigFrenteCaixa.TransacaoPixConfirmada)
                    Concluir(idForma);
                else
                    lblMensagem.Text = "PIX não confirmado. Escolha outra forma de pagamento.";
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoCupom] - PagarPix - " + ex.Message);
                FrmMensagem.Erro(ex.Message, "Erro");
            }
        }

        /// <summary>
        /// Payment approved: the NFC-e of the sale is issued for the paid form. GerouNota stays "N" until the
        /// note is authorised, so the caller keeps the sale open otherwise.
        /// </summary>
        private void Concluir(int idFormaPagamento)
        {
            ValorTotalNota = ValorTotal;
            lblMensagem.Text = "Pagamento aprovado. Emitindo a NFC-e...";
            Refresh();
            if (EmitirNFCe(idFormaPagamento))
            {
                ConfigFrenteCaixa.GerouNota = "S";
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Issues the sale's NFC-e as the till's closing does (FORMSNFCE.FrmFechamentoCupom.gerNfSaida): header,
        /// items, the paid form, the cash movement and the stock output in one transaction, committed only when
        /// TransmitirACBr accepts the note; then the DANFE of the authorised XML is printed.
        /// </summary>
        private bool EmitirNFCe(int idFormaPagamento)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaidaDAO rmNfSaidaDAO = new NfSaidaDAO(conn);
                    NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO = new NfSaidaPagamentoDAO(conn);
                    SqlTransaction tran = conn.BeginTransaction(IsolationLevel.ReadCommitted);
                    string serie = ConfigFrenteCaixa.SerieNfce, cpf = UteisForms.SoNumeros(ConfigFrenteCaixa.CpfCnpj ?? ""), nome = ConfigFrenteCaixa.Cliente ?? "";
                    int numero = rmNfSaidaDAO.retornaNumeroNota(UteisEmpresa.IdEmpresa, serie, "", "65", tran);
                    // No note in this series yet: the first number is the terminal's counter.
                    if (numero == 1)
                    {
                        if (ConfigFrenteCaixa.NumeracaoNota == 0) { FrmMensagem.Erro("Favor configurar o número inicial da NFCe", "Atenção"); return false; }
                        numero = new TerminalDAO(conn).retornaNumeroNota(ConfigFrenteCaixa.IdTerminal, serie, tran);
                    }
                    DateTime agora = UteisForms.DataServidor();
                    NfSaida nf = new NfSaida { modelo = "65", serie = serie, subserie = "", numero_nota = numero, data_emissao = agora, data_saida = agora, pessoa_id = IdCliente,
                        natureza_operacao_id = 13, tipo_venda_id = 1, empresa_id = UteisEmpresa.IdEmpresa, terminal_id = ConfigFrenteCaixa.IdTerminal, cpfcnpj = cpf, nome_pessoa = nome,
                        chavenfe = "", status_nf_saida = "A", tpEmis = ConfigFrenteCaixa.TpEmis, finNFe = "1", indFinal = "1", indPres = "", tipo_frete = "9", nf_importada = "N",
                        usuario_cadastro_id = ConfigFrenteCaixa.IdOperador, vendedor_id = ConfigFrenteCaixa.IdVendedor == 0 ? ConfigFrenteCaixa.IdOperador : ConfigFrenteCaixa.IdVendedor };
                    // The items are worked out first (taxes as the till's geraItens), so the header goes in with their totals.
                    var itens = new System.Collections.Generic.List<NfSaidaItens>();
                    ProdutoBll produtoBll = new ProdutoBll();
                    foreach (NfSaidaItemNFCe li in BobinaDetalhe)
                    {
                        if (li.ValorTotal <= 0) continue; // cancelled line
                        Produto p = UteisForms.LocalizaDadosProduto(li.IdProduto) ?? throw new Exception("O Produto Id:" + li.IdProduto + " não localizado !");
                        int ecf = p.ProdutoCusto.aliquota_ecf_id;
                        string cst = UteisForms.LocalizaCST_ICMS(ecf), cfop = UteisForms.LocalizaCfop(ecf);
                        decimal aliquota = produtoBll.CarregaAliquotaIcms(ecf);
                        if (cfop == "5405" || cfop == "5403" || ecf == 11) { aliquota = 0; cst = "060"; }
                        if (ecf == 12) { aliquota = 0; cst = "040"; }
                        if (ecf == 13) { aliquota = 0; cst = "041"; }
                        if (string.IsNullOrEmpty(cfop)) throw new Exception(" O produto: " + li.IdProduto + " sem CFOP!");
                        NfSaidaItens it = new NfSaidaItens { produto_id = li.IdProduto, unidademedida_id = p.unidade_medida_id, quantidade = li.Quantidade, preco_venda = li.PrecoVenda,
                            preco_venda_padrao = li.PrecoVendaPadrao, valor_total = UteisForms.ArredonaDecimal(li.Quantidade * li.PrecoVenda, 2), valor_desconto = li.ValorDesconto,
                            valor_despesas = li.ValorAcrescimo, cfop = cfop, cst = cst == "020" && p.reducao_base_saida == 0 ? "000" : cst, orig_N11 = "0", gerou_nota = "N", consolida_estoque = "N",
                            promocao_id = li.promocao_id, numero_item = itens.Count + 1, local_estoque_id = Convert.ToInt32(string.IsNullOrEmpty(li.LocalEstoqueId) ? ConfiguracaoSistema.IdLocalEstoqueSaida.ToString() : li.LocalEstoqueId),
                            tipo_pis_cofins_id = p.ProdutoCusto.tipo_piscofins_id, cst_pis_cofins = UteisForms.LocalizaCstPISCOFINS(p.ProdutoCusto.tipo_piscofins_id),
                            cod_natureza_receita = p.ProdutoCusto.cod_natureza_receita ?? "", tipo_ipi_id = p.tipo_ipi_id, enquadramento_ipi = p.enquadramento_ipi,
                            valor_custo = p.ProdutoCusto.custo_liquido, custo_final = p.ProdutoCusto.custo_final, preco_custo_fornecedor = p.ProdutoCusto.custo_fornecedor2,
                            tipo_credito_pis_cofins = "", natureza_base_calculo_pis_cofins = "" };
                        it.reducao_base_caulculo = it.cst == "020" ? p.reducao_base_saida : 0;
                        decimal baseCalculo = UteisForms.ArredonaDecimal(it.valor_total - it.valor_desconto + it.valor_despesas, 2);
                        bool semIcms = cst == "060" || cst == "040" || cst == "041" || ConfigFrenteCaixa.CRT == "1";
                        if (aliquota > 0 && !semIcms)
                        {
                            it.base_calc_icms = baseCalculo - UteisForms.calculaValor(baseCalculo, it.reducao_base_caulculo);
                            it.aliquota_icms_debito = aliquota;
                            it.valor_icms = UteisForms.calculaValor(it.base_calc_icms, aliquota);
                        }
                        // PIS/COFINS only for taxed products (type 1) outside the simplified regime (CRT 1).
                        if (p.ProdutoCusto.tipo_piscofins_id == 1 && ConfigFrenteCaixa.CRT != "1")
                        {
                            it.aliquota_pis = ConfiguracaoSistema.AliquotaPis; it.aliquota_cofins = ConfiguracaoSistema.AliquotaCofins;
                            it.base_pis = it.base_cofins = UteisForms.ArredonaDecimal(baseCalculo - it.valor_icms, 2);
                            it.valor_pis = UteisForms.calculaValor(it.base_pis, it.aliquota_pis);
                            it.valor_cofins = UteisForms.calculaValor(it.base_cofins, it.aliquota_cofins);
                        }
                        itens.Add(it);
                    }
                    nf.valor_produtos = itens.Sum(i => i.valor_total); nf.valor_desconto = itens.Sum(i => i.valor_desconto); nf.valor_despesas = itens.Sum(i => i.valor_despesas);
                    nf.base_icms = itens.Sum(i => i.base_calc_icms); nf.valor_icms = itens.Sum(i => i.valor_icms);
                    nf.base_pis = itens.Sum(i => i.base_pis); nf.valor_pis = itens.Sum(i => i.valor_pis); nf.base_cofins = itens.Sum(i => i.base_cofins); nf.valor_cofins = itens.Sum(i => i.valor_cofins);
                    nf.valor_nf = nf.valor_produtos - nf.valor_desconto + nf.valor_despesas;
                    rmNfSaidaDAO.InserirRegistro(nf, tran);
                    NfSaidaItensDAO rmNfSaidaItensDAO = new NfSaidaItensDAO(conn);
                    foreach (NfSaidaItens it in itens) { it.nf_saida_id = nf.nf_saida_id; rmNfSaidaItensDAO.InserirRegistro(it, tran); }

                    // The cash movement of the sale and its one paid form (the till's gravaCaixaMovimento,
                    // gravaCaixaFormaPagamentos, gravaNfSaidaPagamentos).
                    string sincronizado = ConfigFrenteCaixa.Tipo_ConexaoBanco == 1 ? "S" : "N";
                    CaixaMovimento mov = new CaixaMovimentoDAO(conn).InserirRegistro(new CaixaMovimento { IdCaixaTurnos = ConfigFrenteCaixa.IdCaixaTurnos, IdOperador = ConfigFrenteCaixa.IdOperador,
                        IdSupervisor = 1, Valor = nf.valor_nf, Observacao = "", IdNfSaida = nf.nf_saida_id, modelo = nf.modelo, serie = serie, numero_nota = numero, sincronizado = sincronizado }, tran);
                    new CaixaFormaPagamentosDAO(conn).InserirRegistro(new CaixaFormaPagamentos { IdCaixaMovimento = mov.IdCaixaMovimento, IdFormaPagamento = idFormaPagamento,
                        IdNfSaida = nf.nf_saida_id, Valor = nf.valor_nf, IdCaixaTurnos = ConfigFrenteCaixa.IdCaixaTurnos, Sincronizado = sincronizado }, tran);
                    FormaPagamento forma = new FormaPagamentoDAO(conn).LocalizarRegistro(idFormaPagamento, tran);
                    rmNfSaidaPagamentoDAO.InserirRegistro(new NfSaidaPagamento { nf_saida_id = nf.nf_saida_id, forma_pagamento_id = idFormaPagamento, valor = nf.valor_nf,
                        Cartao = forma?.cartao ?? "N", caixa_turnos_id = ConfigFrenteCaixa.IdCaixaTurnos }, tran);
                    // A bank form that is no card (PIX) is credited to its account, as the till's geraContaMovimentacao.
                    if (forma != null && forma.destino == "1" && forma.cartao == "N")
                        new ContaMovimentacaoDAO(conn).InserirRegistro(new ContaMovimentacao { plano_conta_id = forma.plano_conta_venda_id, conta_bancaria_id = forma.conta_bancaria_venda_Id,
                            centro_receita_id = forma.centro_receita_venda_id, data_lancamento = agora, data_competencia = agora, valor_credito = nf.valor_nf, historico_id = 2,
                            observacao = "Venda NFCE: " + numero + " - " + nome, usuario_cadastro_id = ConfigRetaguarda.IdUsuario, nf_saida_id = nf.nf_saida_id,
                            empresa_id = UteisEmpresa.IdEmpresa, forma_pagamento_id = idFormaPagamento }, tran);
                    if (ConexaoSql.SetarConexao == "1")
                        UteisProdutos.BaixaEstoqueNFSaida(nf.nf_saida_id, nf.modelo, ConfigFrenteCaixa.IdTerminal.ToString(), new UteisEstoque(conn), tran, ConfigFrenteCaixa.IdOperador, UteisEmpresa.IdEmpresa);

                    lblMensagem.Text = "Aguarde..... Transmitindo Nota Fiscal"; Refresh();
                    if (!new ACBrConfig.TransmissaoACBr().TransmitirACBr(tran, rmNfSaidaDAO, rmNfSaidaPagamentoDAO, UteisEmpresa.NFEAMBIENTE, nf.nf_saida_id, IdCliente, nome,
                        "Operador : " + ConfigFrenteCaixa.NomeOperador, cpf, "NFCE", Origem, ""))
                    {
                        tran.Rollback();
                        UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoCupom] - EmitirNFCe - nota nao transmitida");
                        FrmMensagem.Erro("Pagamento aprovado, mas a NFC-e não foi autorizada pela SEFAZ. Chame o operador.", "Atenção");
                        return false;
                    }
                    tran.Commit();
                    ConfigFrenteCaixa.NumeracaoNota = numero;
                    UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoCupom] - EmitirNFCe - IdNota " + nf.nf_saida_id + " Nº " + numero + " Serie " + serie);
                }
                new ACBrConfig.TransmissaoACBr().ImprimeDanfeNFe(ACBrConfig.TransmissaoACBr.XMLAutorizado, 0, true);
                return true;
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "[FrmFechamentoCupom] - EmitirNFCe - " + ex.Message);
                FrmMensagem.Erro("Pagamento aprovado, mas a NFC-e não foi emitida: " + ex.Message + "\nChame o operador.", "Atenção");
                return false;
            }
        }
    }
}
