namespace FORMS
{
    partial class FrmReimprimeFechamentoTurnoDetalhe
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label22 = new System.Windows.Forms.Label();
            this.txtTotal = new MaskedNumber.MaskedNumber();
            this.label19 = new System.Windows.Forms.Label();
            this.txtTotalCaixaForma = new MaskedNumber.MaskedNumber();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.lblDataMovimentacao = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.lblHoraAbertura = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.lblTerminal = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.lblNomeOperador = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblTurno = new System.Windows.Forms.Label();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDatafechamento = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.lblHoraFechamento = new System.Windows.Forms.Label();
            this.txtTotalCancelamento = new MaskedNumber.MaskedNumber();
            this.btnConferencia = new System.Windows.Forms.Button();
            this.tabDados = new System.Windows.Forms.TabControl();
            this.tabResumo = new System.Windows.Forms.TabPage();
            this.gridCaixa = new System.Windows.Forms.DataGridView();
            this.tabFormaPagamento = new System.Windows.Forms.TabPage();
            this.gridFormaPagamento = new System.Windows.Forms.DataGridView();
            this.tabNotas = new System.Windows.Forms.TabPage();
            this.GridNotasFiscais = new System.Windows.Forms.DataGridView();
            this.tabMovimento = new System.Windows.Forms.TabPage();
            this.GridMovimento = new System.Windows.Forms.DataGridView();
            this.tabOperacoes = new System.Windows.Forms.TabPage();
            this.GridOperacoes = new System.Windows.Forms.DataGridView();
            this.tabConferencia = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.btnImprimirConferencia = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.ctl_diferenca = new MaskedNumber.MaskedNumber();
            this.label4 = new System.Windows.Forms.Label();
            this.ctl_total_conferido = new MaskedNumber.MaskedNumber();
            this.ctl_total_caixa = new MaskedNumber.MaskedNumber();
            this.gridConferencia = new System.Windows.Forms.DataGridView();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.tabPageFormaPagamentoAnalitico = new System.Windows.Forms.TabPage();
            this.gridFormaPagamentoAnalitico = new System.Windows.Forms.DataGridView();
            this.panel1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.tabDados.SuspendLayout();
            this.tabResumo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCaixa)).BeginInit();
            this.tabFormaPagamento.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFormaPagamento)).BeginInit();
            this.tabNotas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridNotasFiscais)).BeginInit();
            this.tabMovimento.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridMovimento)).BeginInit();
            this.tabOperacoes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridOperacoes)).BeginInit();
            this.tabConferencia.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridConferencia)).BeginInit();
            this.tabPageFormaPagamentoAnalitico.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFormaPagamentoAnalitico)).BeginInit();
            this.SuspendLayout();
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Location = new System.Drawing.Point(306, 9);
            this.btnPesquisar.Visible = false;
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(405, 9);
            this.btnNovo.Visible = false;
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(207, 9);
            this.btnSalvar.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnConferencia);
            this.panel1.Controls.Add(this.btnImprimir);
            this.panel1.Location = new System.Drawing.Point(1, 507);
            this.panel1.Size = new System.Drawing.Size(852, 53);
            this.panel1.Controls.SetChildIndex(this.btnExcluir, 0);
            this.panel1.Controls.SetChildIndex(this.btnAuditoria, 0);
            this.panel1.Controls.SetChildIndex(this.btnSalvar, 0);
            this.panel1.Controls.SetChildIndex(this.btnNovo, 0);
            this.panel1.Controls.SetChildIndex(this.btnPesquisar, 0);
            this.panel1.Controls.SetChildIndex(this.btnSair, 0);
            this.panel1.Controls.SetChildIndex(this.btnImprimir, 0);
            this.panel1.Controls.SetChildIndex(this.btnConferencia, 0);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(678, 11);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(108, 10);
            this.btnExcluir.Visible = false;
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Location = new System.Drawing.Point(504, 10);
            this.btnAuditoria.Visible = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(547, 483);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(114, 13);
            this.label22.TabIndex = 315;
            this.label22.Text = "SALDO DO CAIXA:";
            // 
            // txtTotal
            // 
            this.txtTotal.CustomFormat = "0:0";
            this.txtTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotal.Format = global::MaskedNumber.MaskedNumberFormat.Decimal;
            this.txtTotal.Location = new System.Drawing.Point(666, 480);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(103, 20);
            this.txtTotal.TabIndex = 314;
            this.txtTotal.TabStop = false;
            this.txtTotal.Text = "0,00";
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(120, 481);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(134, 13);
            this.label19.TabIndex = 313;
            this.label19.Text = "TOTAL DAS VENDAS:";
            // 
            // txtTotalCaixaForma
            // 
            this.txtTotalCaixaForma.CustomFormat = "0:0";
            this.txtTotalCaixaForma.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalCaixaForma.Format = global::MaskedNumber.MaskedNumberFormat.Decimal;
            this.txtTotalCaixaForma.Location = new System.Drawing.Point(260, 481);
            this.txtTotalCaixaForma.Name = "txtTotalCaixaForma";
            this.txtTotalCaixaForma.ReadOnly = true;
            this.txtTotalCaixaForma.Size = new System.Drawing.Size(121, 20);
            this.txtTotalCaixaForma.TabIndex = 312;
            this.txtTotalCaixaForma.TabStop = false;
            this.txtTotalCaixaForma.Text = "0,00";
            this.txtTotalCaixaForma.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.label17);
            this.panel6.Controls.Add(this.lblDataMovimentacao);
            this.panel6.Location = new System.Drawing.Point(12, 43);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(224, 25);
            this.panel6.TabIndex = 307;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(2, 6);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(129, 13);
            this.label17.TabIndex = 200;
            this.label17.Text = "Data Movimentação :";
            // 
            // lblDataMovimentacao
            // 
            this.lblDataMovimentacao.AutoSize = true;
            this.lblDataMovimentacao.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblDataMovimentacao.ForeColor = System.Drawing.Color.Gray;
            this.lblDataMovimentacao.Location = new System.Drawing.Point(129, 6);
            this.lblDataMovimentacao.Name = "lblDataMovimentacao";
            this.lblDataMovimentacao.Size = new System.Drawing.Size(37, 13);
            this.lblDataMovimentacao.TabIndex = 24;
            this.lblDataMovimentacao.Text = "Data:";
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.label16);
            this.panel5.Controls.Add(this.lblHoraAbertura);
            this.panel5.Location = new System.Drawing.Point(12, 74);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(224, 25);
            this.panel5.TabIndex = 306;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(2, 4);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(120, 13);
            this.label16.TabIndex = 301;
            this.label16.Text = "Hora Abertura :";
            // 
            // lblHoraAbertura
            // 
            this.lblHoraAbertura.AutoSize = true;
            this.lblHoraAbertura.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblHoraAbertura.ForeColor = System.Drawing.Color.Gray;
            this.lblHoraAbertura.Location = new System.Drawing.Point(129, 4);
            this.lblHoraAbertura.Name = "lblHoraAbertura";
            this.lblHoraAbertura.Size = new System.Drawing.Size(34, 13);
            this.lblHoraAbertura.TabIndex = 22;
            this.lblHoraAbertura.Text = "Hora";
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.label13);
            this.panel4.Controls.Add(this.lblTerminal);
            this.panel4.Location = new System.Drawing.Point(12, 12);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(751, 25);
            this.panel4.TabIndex = 309;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(2, 6);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(63, 13);
            this.label13.TabIndex = 100;
            this.label13.Text = "Terminal:";
            // 
            // lblTerminal
            // 
            this.lblTerminal.AutoSize = true;
            this.lblTerminal.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblTerminal.ForeColor = System.Drawing.Color.Gray;
            this.lblTerminal.Location = new System.Drawing.Point(129, 6);
            this.lblTerminal.Name = "lblTerminal";
            this.lblTerminal.Size = new System.Drawing.Size(60, 13);
            this.lblTerminal.TabIndex = 50;
            this.lblTerminal.Text = "Terminal:";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Location = new System.Drawing.Point(12, 138);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(750, 10);
            this.panel3.TabIndex = 310;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.lblNomeOperador);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.lblTurno);
            this.panel2.Location = new System.Drawing.Point(12, 105);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(751, 25);
            this.panel2.TabIndex = 308;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(251, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(75, 13);
            this.label6.TabIndex = 402;
            this.label6.Text = "Operador:";
            // 
            // lblNomeOperador
            // 
            this.lblNomeOperador.AutoSize = true;
            this.lblNomeOperador.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblNomeOperador.ForeColor = System.Drawing.Color.Gray;
            this.lblNomeOperador.Location = new System.Drawing.Point(316, 6);
            this.lblNomeOperador.Name = "lblNomeOperador";
            this.lblNomeOperador.Size = new System.Drawing.Size(10, 13);
            this.lblNomeOperador.TabIndex = 401;
            this.lblNomeOperador.Text = ".";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(2, 6);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(46, 13);
            this.label11.TabIndex = 400;
            this.label11.Text = "Turno:";
            // 
            // lblTurno
            // 
            this.lblTurno.AutoSize = true;
            this.lblTurno.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblTurno.ForeColor = System.Drawing.Color.Gray;
            this.lblTurno.Location = new System.Drawing.Point(129, 6);
            this.lblTurno.Name = "lblTurno";
            this.lblTurno.Size = new System.Drawing.Size(43, 13);
            this.lblTurno.TabIndex = 9;
            this.lblTurno.Text = "Turno:";
            // 
            // btnImprimir
            // 
            this.btnImprimir.Location = new System.Drawing.Point(3, 10);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(93, 39);
            this.btnImprimir.TabIndex = 14;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // txtCodigo
            // 
            this.txtCodigo.Enabled = false;
            this.txtCodigo.Location = new System.Drawing.Point(20, 478);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(48, 20);
            this.txtCodigo.TabIndex = 316;
            this.txtCodigo.Visible = false;
            this.txtCodigo.TextChanged += new System.EventHandler(this.txtCodigo_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(2, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 13);
            this.label1.TabIndex = 301;
            this.label1.Text = "Data Fechamento :";
            // 
            // lblDatafechamento
            // 
            this.lblDatafechamento.AutoSize = true;
            this.lblDatafechamento.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblDatafechamento.ForeColor = System.Drawing.Color.Gray;
            this.lblDatafechamento.Location = new System.Drawing.Point(129, 4);
            this.lblDatafechamento.Name = "lblDatafechamento";
            this.lblDatafechamento.Size = new System.Drawing.Size(34, 13);
            this.lblDatafechamento.TabIndex = 22;
            this.lblDatafechamento.Text = "Data";
            // 
            // panel7
            // 
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Controls.Add(this.label1);
            this.panel7.Controls.Add(this.lblDatafechamento);
            this.panel7.Location = new System.Drawing.Point(261, 44);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(224, 25);
            this.panel7.TabIndex = 317;
            // 
            // panel8
            // 
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel8.Controls.Add(this.label2);
            this.panel8.Controls.Add(this.lblHoraFechamento);
            this.panel8.Location = new System.Drawing.Point(261, 74);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(224, 25);
            this.panel8.TabIndex = 318;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(2, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 13);
            this.label2.TabIndex = 301;
            this.label2.Text = "Hora Fechamento :";
            // 
            // lblHoraFechamento
            // 
            this.lblHoraFechamento.AutoSize = true;
            this.lblHoraFechamento.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblHoraFechamento.ForeColor = System.Drawing.Color.Gray;
            this.lblHoraFechamento.Location = new System.Drawing.Point(129, 4);
            this.lblHoraFechamento.Name = "lblHoraFechamento";
            this.lblHoraFechamento.Size = new System.Drawing.Size(34, 13);
            this.lblHoraFechamento.TabIndex = 22;
            this.lblHoraFechamento.Text = "Hora";
            // 
            // txtTotalCancelamento
            // 
            this.txtTotalCancelamento.BackColor = System.Drawing.Color.White;
            this.txtTotalCancelamento.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTotalCancelamento.CustomFormat = "0:0";
            this.txtTotalCancelamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalCancelamento.Format = global::MaskedNumber.MaskedNumberFormat.Decimal;
            this.txtTotalCancelamento.Location = new System.Drawing.Point(683, 74);
            this.txtTotalCancelamento.Name = "txtTotalCancelamento";
            this.txtTotalCancelamento.ReadOnly = true;
            this.txtTotalCancelamento.Size = new System.Drawing.Size(75, 19);
            this.txtTotalCancelamento.TabIndex = 409;
            this.txtTotalCancelamento.TabStop = false;
            this.txtTotalCancelamento.Text = "0,00";
            this.txtTotalCancelamento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalCancelamento.Visible = false;
            // 
            // btnConferencia
            // 
            this.btnConferencia.Location = new System.Drawing.Point(102, 10);
            this.btnConferencia.Name = "btnConferencia";
            this.btnConferencia.Size = new System.Drawing.Size(93, 39);
            this.btnConferencia.TabIndex = 410;
            this.btnConferencia.Text = "Conferência";
            this.btnConferencia.UseVisualStyleBackColor = true;
            this.btnConferencia.Click += new System.EventHandler(this.btnConferencia_Click);
            // 
            // tabDados
            // 
            this.tabDados.Controls.Add(this.tabResumo);
            this.tabDados.Controls.Add(this.tabFormaPagamento);
            this.tabDados.Controls.Add(this.tabNotas);
            this.tabDados.Controls.Add(this.tabMovimento);
            this.tabDados.Controls.Add(this.tabOperacoes);
            this.tabDados.Controls.Add(this.tabConferencia);
            this.tabDados.Controls.Add(this.tabPageFormaPagamentoAnalitico);
            this.tabDados.Location = new System.Drawing.Point(12, 154);
            this.tabDados.Name = "tabDados";
            this.tabDados.SelectedIndex = 0;
            this.tabDados.Size = new System.Drawing.Size(764, 324);
            this.tabDados.TabIndex = 410;
            // 
            // tabResumo
            // 
            this.tabResumo.Controls.Add(this.gridCaixa);
            this.tabResumo.Location = new System.Drawing.Point(4, 22);
            this.tabResumo.Name = "tabResumo";
            this.tabResumo.Padding = new System.Windows.Forms.Padding(3);
            this.tabResumo.Size = new System.Drawing.Size(756, 298);
            this.tabResumo.TabIndex = 0;
            this.tabResumo.Text = "Resumo";
            this.tabResumo.UseVisualStyleBackColor = true;
            // 
            // gridCaixa
            // 
            this.gridCaixa.AllowUserToAddRows = false;
            this.gridCaixa.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCaixa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCaixa.Location = new System.Drawing.Point(3, 3);
            this.gridCaixa.Name = "gridCaixa";
            this.gridCaixa.Size = new System.Drawing.Size(750, 292);
            this.gridCaixa.TabIndex = 6;
            this.gridCaixa.TabStop = false;
            // 
            // tabFormaPagamento
            // 
            this.tabFormaPagamento.Controls.Add(this.gridFormaPagamento);
            this.tabFormaPagamento.Location = new System.Drawing.Point(4, 22);
            this.tabFormaPagamento.Name = "tabFormaPagamento";
            this.tabFormaPagamento.Padding = new System.Windows.Forms.Padding(3);
            this.tabFormaPagamento.Size = new System.Drawing.Size(756, 298);
            this.tabFormaPagamento.TabIndex = 4;
            this.tabFormaPagamento.Text = "Formas de Pagamento";
            this.tabFormaPagamento.UseVisualStyleBackColor = true;
            // 
            // gridFormaPagamento
            // 
            this.gridFormaPagamento.AllowUserToAddRows = false;
            this.gridFormaPagamento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFormaPagamento.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFormaPagamento.Location = new System.Drawing.Point(3, 3);
            this.gridFormaPagamento.Name = "gridFormaPagamento";
            this.gridFormaPagamento.Size = new System.Drawing.Size(750, 292);
            this.gridFormaPagamento.TabIndex = 5;
            this.gridFormaPagamento.TabStop = false;
            // 
            // tabNotas
            // 
            this.tabNotas.Controls.Add(this.GridNotasFiscais);
            this.tabNotas.Location = new System.Drawing.Point(4, 22);
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.Padding = new System.Windows.Forms.Padding(3);
            this.tabNotas.Size = new System.Drawing.Size(756, 298);
            this.tabNotas.TabIndex = 1;
            this.tabNotas.Text = "Notas Fiscais";
            this.tabNotas.UseVisualStyleBackColor = true;
            // 
            // GridNotasFiscais
            // 
            this.GridNotasFiscais.AllowUserToAddRows = false;
            this.GridNotasFiscais.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridNotasFiscais.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridNotasFiscais.Location = new System.Drawing.Point(3, 3);
            this.GridNotasFiscais.Name = "GridNotasFiscais";
            this.GridNotasFiscais.Size = new System.Drawing.Size(750, 292);
            this.GridNotasFiscais.TabIndex = 5;
            this.GridNotasFiscais.TabStop = false;
            // 
            // tabMovimento
            // 
            this.tabMovimento.Controls.Add(this.GridMovimento);
            this.tabMovimento.Location = new System.Drawing.Point(4, 22);
            this.tabMovimento.Name = "tabMovimento";
            this.tabMovimento.Padding = new System.Windows.Forms.Padding(3);
            this.tabMovimento.Size = new System.Drawing.Size(756, 298);
            this.tabMovimento.TabIndex = 2;
            this.tabMovimento.Text = "Movimento";
            this.tabMovimento.UseVisualStyleBackColor = true;
            // 
            // GridMovimento
            // 
            this.GridMovimento.AllowUserToAddRows = false;
            this.GridMovimento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridMovimento.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridMovimento.Location = new System.Drawing.Point(3, 3);
            this.GridMovimento.Name = "GridMovimento";
            this.GridMovimento.Size = new System.Drawing.Size(750, 292);
            this.GridMovimento.TabIndex = 5;
            this.GridMovimento.TabStop = false;
            // 
            // tabOperacoes
            // 
            this.tabOperacoes.Controls.Add(this.GridOperacoes);
            this.tabOperacoes.Location = new System.Drawing.Point(4, 22);
            this.tabOperacoes.Name = "tabOperacoes";
            this.tabOperacoes.Padding = new System.Windows.Forms.Padding(3);
            this.tabOperacoes.Size = new System.Drawing.Size(756, 298);
            this.tabOperacoes.TabIndex = 3;
            this.tabOperacoes.Text = "Operações não fiscais";
            this.tabOperacoes.UseVisualStyleBackColor = true;
            // 
            // GridOperacoes
            // 
            this.GridOperacoes.AllowUserToAddRows = false;
            this.GridOperacoes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridOperacoes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridOperacoes.Location = new System.Drawing.Point(3, 3);
            this.GridOperacoes.Name = "GridOperacoes";
            this.GridOperacoes.Size = new System.Drawing.Size(750, 292);
            this.GridOperacoes.TabIndex = 5;
            this.GridOperacoes.TabStop = false;
            // 
            // tabConferencia
            // 
            this.tabConferencia.Controls.Add(this.label3);
            this.tabConferencia.Controls.Add(this.btnImprimirConferencia);
            this.tabConferencia.Controls.Add(this.label5);
            this.tabConferencia.Controls.Add(this.ctl_diferenca);
            this.tabConferencia.Controls.Add(this.label4);
            this.tabConferencia.Controls.Add(this.ctl_total_conferido);
            this.tabConferencia.Controls.Add(this.ctl_total_caixa);
            this.tabConferencia.Controls.Add(this.gridConferencia);
            this.tabConferencia.Location = new System.Drawing.Point(4, 22);
            this.tabConferencia.Name = "tabConferencia";
            this.tabConferencia.Padding = new System.Windows.Forms.Padding(3);
            this.tabConferencia.Size = new System.Drawing.Size(756, 298);
            this.tabConferencia.TabIndex = 5;
            this.tabConferencia.Text = "Conferência de Caixa";
            this.tabConferencia.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(135, 268);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(103, 17);
            this.label3.TabIndex = 412;
            this.label3.Text = "Venda Bruta:";
            // 
            // btnImprimirConferencia
            // 
            this.btnImprimirConferencia.Location = new System.Drawing.Point(6, 270);
            this.btnImprimirConferencia.Name = "btnImprimirConferencia";
            this.btnImprimirConferencia.Size = new System.Drawing.Size(108, 22);
            this.btnImprimirConferencia.TabIndex = 411;
            this.btnImprimirConferencia.Text = "Imprimir";
            this.btnImprimirConferencia.UseVisualStyleBackColor = true;
            this.btnImprimirConferencia.Click += new System.EventHandler(this.btnImprimirConferencia_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(580, 271);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 13);
            this.label5.TabIndex = 319;
            this.label5.Text = "DIFERENÇA";
            // 
            // ctl_diferenca
            // 
            this.ctl_diferenca.CustomFormat = "0:0";
            this.ctl_diferenca.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_diferenca.ForeColor = System.Drawing.Color.Red;
            this.ctl_diferenca.Format = global::MaskedNumber.MaskedNumberFormat.Decimal;
            this.ctl_diferenca.Location = new System.Drawing.Point(663, 268);
            this.ctl_diferenca.Name = "ctl_diferenca";
            this.ctl_diferenca.ReadOnly = true;
            this.ctl_diferenca.Size = new System.Drawing.Size(87, 20);
            this.ctl_diferenca.TabIndex = 318;
            this.ctl_diferenca.TabStop = false;
            this.ctl_diferenca.Text = "0,00";
            this.ctl_diferenca.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(356, 271);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(127, 13);
            this.label4.TabIndex = 317;
            this.label4.Text = "TOTAL CONFERIDO:";
            // 
            // ctl_total_conferido
            // 
            this.ctl_total_conferido.CustomFormat = "0:0";
            this.ctl_total_conferido.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_total_conferido.Format = global::MaskedNumber.MaskedNumberFormat.Decimal;
            this.ctl_total_conferido.Location = new System.Drawing.Point(489, 268);
            this.ctl_total_conferido.Name = "ctl_total_conferido";
            this.ctl_total_conferido.ReadOnly = true;
            this.ctl_total_conferido.Size = new System.Drawing.Size(85, 20);
            this.ctl_total_conferido.TabIndex = 316;
            this.ctl_total_conferido.TabStop = false;
            this.ctl_total_conferido.Text = "0,00";
            this.ctl_total_conferido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_total_caixa
            // 
            this.ctl_total_caixa.CustomFormat = "0:0";
            this.ctl_total_caixa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_total_caixa.Format = global::MaskedNumber.MaskedNumberFormat.Decimal;
            this.ctl_total_caixa.Location = new System.Drawing.Point(244, 268);
            this.ctl_total_caixa.Name = "ctl_total_caixa";
            this.ctl_total_caixa.ReadOnly = true;
            this.ctl_total_caixa.Size = new System.Drawing.Size(109, 20);
            this.ctl_total_caixa.TabIndex = 314;
            this.ctl_total_caixa.TabStop = false;
            this.ctl_total_caixa.Text = "0,00";
            this.ctl_total_caixa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // gridConferencia
            // 
            this.gridConferencia.AllowUserToAddRows = false;
            this.gridConferencia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridConferencia.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridConferencia.Location = new System.Drawing.Point(3, 3);
            this.gridConferencia.Name = "gridConferencia";
            this.gridConferencia.Size = new System.Drawing.Size(750, 263);
            this.gridConferencia.TabIndex = 6;
            this.gridConferencia.TabStop = false;
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // tabPageFormaPagamentoAnalitico
            // 
            this.tabPageFormaPagamentoAnalitico.Controls.Add(this.gridFormaPagamentoAnalitico);
            this.tabPageFormaPagamentoAnalitico.Location = new System.Drawing.Point(4, 22);
            this.tabPageFormaPagamentoAnalitico.Name = "tabPageFormaPagamentoAnalitico";
            this.tabPageFormaPagamentoAnalitico.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFormaPagamentoAnalitico.Size = new System.Drawing.Size(756, 298);
            this.tabPageFormaPagamentoAnalitico.TabIndex = 6;
            this.tabPageFormaPagamentoAnalitico.Text = "Forma Pagamento - Analitico";
            this.tabPageFormaPagamentoAnalitico.UseVisualStyleBackColor = true;
            // 
            // gridFormaPagamentoAnalitico
            // 
            this.gridFormaPagamentoAnalitico.AllowUserToAddRows = false;
            this.gridFormaPagamentoAnalitico.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFormaPagamentoAnalitico.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFormaPagamentoAnalitico.Location = new System.Drawing.Point(3, 3);
            this.gridFormaPagamentoAnalitico.Name = "gridFormaPagamentoAnalitico";
            this.gridFormaPagamentoAnalitico.Size = new System.Drawing.Size(750, 292);
            this.gridFormaPagamentoAnalitico.TabIndex = 6;
            this.gridFormaPagamentoAnalitico.TabStop = false;
            // 
            // FrmReimprimeFechamentoTurnoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(788, 557);
            this.Controls.Add(this.tabDados);
            this.Controls.Add(this.txtTotalCancelamento);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.txtCodigo);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.txtTotalCaixaForma);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Name = "FrmReimprimeFechamentoTurnoDetalhe";
            this.Text = "Reimprime Fechamento de Turno";
            this.Activated += new System.EventHandler(this.ReimprimeFechamentoTurnoDetalhe_Activated);
            this.Load += new System.EventHandler(this.ReimprimeFechamentoTurnoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.panel3, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.panel5, 0);
            this.Controls.SetChildIndex(this.panel6, 0);
            this.Controls.SetChildIndex(this.txtTotalCaixaForma, 0);
            this.Controls.SetChildIndex(this.label19, 0);
            this.Controls.SetChildIndex(this.txtTotal, 0);
            this.Controls.SetChildIndex(this.label22, 0);
            this.Controls.SetChildIndex(this.txtCodigo, 0);
            this.Controls.SetChildIndex(this.panel7, 0);
            this.Controls.SetChildIndex(this.panel8, 0);
            this.Controls.SetChildIndex(this.txtTotalCancelamento, 0);
            this.Controls.SetChildIndex(this.tabDados, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.tabDados.ResumeLayout(false);
            this.tabResumo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCaixa)).EndInit();
            this.tabFormaPagamento.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFormaPagamento)).EndInit();
            this.tabNotas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridNotasFiscais)).EndInit();
            this.tabMovimento.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridMovimento)).EndInit();
            this.tabOperacoes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridOperacoes)).EndInit();
            this.tabConferencia.ResumeLayout(false);
            this.tabConferencia.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridConferencia)).EndInit();
            this.tabPageFormaPagamentoAnalitico.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFormaPagamentoAnalitico)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label22;
        private MaskedNumber.MaskedNumber txtTotal;
        private System.Windows.Forms.Label label19;
        private MaskedNumber.MaskedNumber txtTotalCaixaForma;
        private System.Windows.Forms.Panel panel6;
        internal System.Windows.Forms.Label label17;
        internal System.Windows.Forms.Label lblDataMovimentacao;
        private System.Windows.Forms.Panel panel5;
        internal System.Windows.Forms.Label lblHoraAbertura;
        private System.Windows.Forms.Panel panel4;
        internal System.Windows.Forms.Label label13;
        internal System.Windows.Forms.Label lblTerminal;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        internal System.Windows.Forms.Label label11;
        internal System.Windows.Forms.Label lblTurno;
        private System.Windows.Forms.Button btnImprimir;
        internal System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtCodigo;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Label lblDatafechamento;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.Label lblHoraFechamento;
        private MaskedNumber.MaskedNumber txtTotalCancelamento;
        private System.Windows.Forms.Button btnConferencia;
        private System.Windows.Forms.TabControl tabDados;
        private System.Windows.Forms.TabPage tabResumo;
        private System.Windows.Forms.DataGridView gridCaixa;
        private System.Windows.Forms.TabPage tabFormaPagamento;
        private System.Windows.Forms.DataGridView gridFormaPagamento;
        private System.Windows.Forms.TabPage tabNotas;
        private System.Windows.Forms.DataGridView GridNotasFiscais;
        private System.Windows.Forms.TabPage tabMovimento;
        private System.Windows.Forms.DataGridView GridMovimento;
        private System.Windows.Forms.TabPage tabOperacoes;
        private System.Windows.Forms.DataGridView GridOperacoes;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.TabPage tabConferencia;
        private System.Windows.Forms.Label label5;
        private MaskedNumber.MaskedNumber ctl_diferenca;
        private System.Windows.Forms.Label label4;
        private MaskedNumber.MaskedNumber ctl_total_conferido;
        private MaskedNumber.MaskedNumber ctl_total_caixa;
        private System.Windows.Forms.DataGridView gridConferencia;
        private System.Windows.Forms.Button btnImprimirConferencia;
        internal System.Windows.Forms.Label label6;
        internal System.Windows.Forms.Label lblNomeOperador;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabPage tabPageFormaPagamentoAnalitico;
        private System.Windows.Forms.DataGridView gridFormaPagamentoAnalitico;
    }
}
