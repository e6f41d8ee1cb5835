using System;
using System.Collections;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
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

        private bool EmitirNFCe(int idFormaPagamento)
        {
            // the till's issuing of the note (header, items, payment, transmission) is not joined here yet
            FrmMensagem.Erro("Pagamento aprovado, mas a emissão da NFC-e não está disponível neste terminal. Chame o operador.", "Atenção");
            return false;
        }
    }
}
