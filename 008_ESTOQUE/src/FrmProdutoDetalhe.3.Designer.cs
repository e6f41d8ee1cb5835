using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ESTOQUE
{
    public partial class FrmProdutoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        #region Método para InitializeComponent

        private void InitializeComponentPart4()
        {
            
            this.groupBox6.Controls.Add(this.txtValorDespFinanceira);
            this.groupBox6.Controls.Add(this.lbl_despesa_financeira);
            this.groupBox6.Controls.Add(this.lbl_custo_final);
            this.groupBox6.Controls.Add(this.ctl_despesa_financeira);
            
            this.groupBox6.Controls.Add(this.groupBox16);
            this.groupBox6.Controls.Add(this.ctl_custo_fornecedor2);
            this.groupBox6.Controls.Add(this.button10);
            this.groupBox6.Controls.Add(this.ctl_valor_bonificacao);
            this.groupBox6.Controls.Add(this.groupBox8);
            this.groupBox6.Controls.Add(this.groupBox7);
            this.groupBox6.Controls.Add(this.ctl_percentual_st);
            this.groupBox6.Controls.Add(this.txtValorSeguro);
            this.groupBox6.Controls.Add(this.txtValorDespesas);
            this.groupBox6.Controls.Add(this.txtValorIpi);
            this.groupBox6.Controls.Add(this.txtValorFrete);
            this.groupBox6.Controls.Add(this.ctl_valor_ipi);
            this.groupBox6.Controls.Add(this.ctl_valor_seguro);
            this.groupBox6.Controls.Add(this.ctl_valor_antecipacaoparcial);
            this.groupBox6.Controls.Add(this.txtValorCofins);
            this.groupBox6.Controls.Add(this.txtValorPis);
            this.groupBox6.Controls.Add(this.ctl_valor_despesas);
            this.groupBox6.Controls.Add(this.txtValorIcms);
            this.groupBox6.Controls.Add(this.ctl_valor_frete);
            this.groupBox6.Controls.Add(this.ctl_cofins_credito);
            this.groupBox6.Controls.Add(this.ctl_pis_credito);
            this.groupBox6.Controls.Add(this.ctl_icms_credito);
            this.groupBox6.Controls.Add(this.ctl_desconto);
            this.groupBox6.Controls.Add(this.ctl_custo_fornecedor1);
            this.groupBox6.Controls.Add(this.txtTotalDebitos);
            this.groupBox6.Controls.Add(this.label88);
            this.groupBox6.Controls.Add(this.label87);
            this.groupBox6.Controls.Add(this.txtTotalCreditos);
            this.groupBox6.Controls.Add(this.label86);
            this.groupBox6.Controls.Add(this.label85);
            this.groupBox6.Controls.Add(this.lblCustoDesconto);
            this.groupBox6.Controls.Add(this.lbl_custo_fornecedor1);
            this.groupBox6.Controls.Add(this.lbl_custo_liquido);
            this.groupBox6.Controls.Add(this.lbl_valor_st);
            this.groupBox6.Controls.Add(this.lbl_valor_bonificacao);
            this.groupBox6.Controls.Add(this.lbl_valor_antecipacaoparcial);
            this.groupBox6.Controls.Add(this.lbl_valor_seguro);
            this.groupBox6.Controls.Add(this.lbl_valor_ipi);
            this.groupBox6.Controls.Add(this.lbl_valor_despesas);
            this.groupBox6.Controls.Add(this.lbl_valor_frete);
            this.groupBox6.Controls.Add(this.lbl_cofins_credito);
            this.groupBox6.Controls.Add(this.lbl_pis_credito);
            this.groupBox6.Controls.Add(this.lbl_icms_credito);
            this.groupBox6.Controls.Add(this.lbl_desconto);
            this.groupBox6.Location = new System.Drawing.Point(6, -2);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(976, 422);
            this.groupBox6.TabIndex = 150;
            this.groupBox6.TabStop = false;
            // 
            // ctl_valor_fcp_st
            // 
            this.ctl_valor_fcp_st.CustomFormat = "0:0";
            this.ctl_valor_fcp_st.Format = MaskedNumber.MaskedNumberFormat.Decimal2Casas;
            this.ctl_valor_fcp_st.Location = new System.Drawing.Point(137, 342);
            this.ctl_valor_fcp_st.Name = "ctl_valor_fcp_st";
            this.ctl_valor_fcp_st.Size = new System.Drawing.Size(89, 20);
            this.ctl_valor_fcp_st.TabIndex = 1002;
            this.ctl_valor_fcp_st.Text = "0,00";
            this.ctl_valor_fcp_st.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_valor_fcp_st.Leave += new System.EventHandler(this.ctl_valor_fcp_st_Leave);
            // 
            // label63
            // 
            this.label63.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label63.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label63.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label63.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label63.ForeColor = System.Drawing.Color.Black;
            this.label63.Location = new System.Drawing.Point(6, 342);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(129, 19);
            this.label63.TabIndex = 1003;
            this.label63.Text = "FCP ST (R$)";
            this.label63.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_custo_medio
            // 
            this.ctl_custo_medio.CustomFormat = "0:0";
            this.ctl_custo_medio.Enabled = false;
            this.ctl_custo_medio.Format = MaskedNumber.MaskedNumberFormat.Decimal2Casas;
            this.ctl_custo_medio.Location = new System.Drawing.Point(886, 75);
            this.ctl_custo_medio.Name = "ctl_custo_medio";
            this.ctl_custo_medio.ReadOnly = true;
            this.ctl_custo_medio.Size = new System.Drawing.Size(63, 20);
            this.ctl_custo_medio.TabIndex = 217;
            this.ctl_custo_medio.Text = "0,00";
            this.ctl_custo_medio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_custo_medio
            // 
            this.lbl_custo_medio.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_custo_medio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_custo_medio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_custo_medio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_custo_medio.ForeColor = System.Drawing.Color.Black;
            this.lbl_custo_medio.Location = new System.Drawing.Point(796, 75);
            this.lbl_custo_medio.Name = "lbl_custo_medio";
            this.lbl_custo_medio.Size = new System.Drawing.Size(83, 19);
            this.lbl_custo_medio.TabIndex = 159;
            this.lbl_custo_medio.Text = "Custo Médio";
            this.lbl_custo_medio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_custo_liquido
            // 
            this.ctl_custo_liquido.CustomFormat = "0:0";
            this.ctl_custo_liquido.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_custo_liquido.Format = MaskedNumber.MaskedNumberFormat.Decimal2Casas;
            this.ctl_custo_liquido.Location = new System.Drawing.Point(137, 399);
            this.ctl_custo_liquido.Name = "ctl_custo_liquido";
            this.ctl_custo_liquido.Size = new System.Drawing.Size(89, 20);
            this.ctl_custo_liquido.TabIndex = 18;
            this.ctl_custo_liquido.Text = "0,00";
            this.ctl_custo_liquido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox22
            // 
            this.groupBox22.BackColor = System.Drawing.Color.Silver;
            this.groupBox22.Controls.Add(this.groupBox23);
            this.groupBox22.Controls.Add(this.ctl_desconto_maximo_venda);
            this.groupBox22.Controls.Add(this.lbl_desconto_maximo_venda);
            this.groupBox22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox22.Location = new System.Drawing.Point(627, 101);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(332, 153);
            this.groupBox22.TabIndex = 23;
            this.groupBox22.TabStop = false;
            this.groupBox22.Text = "Descontos";
            // 
            // groupBox23
            // 
            this.groupBox23.Controls.Add(this.ctl_tipo_desconto_quantidade_fixa);
            this.groupBox23.Controls.Add(this.ctl_tipo_desconto_quantidade_minima);
            this.groupBox23.Controls.Add(this.label34);
            this.groupBox23.Controls.Add(this.label32);
            this.groupBox23.Controls.Add(this.ctl_valor_desconto_por_quantidade);
            this.groupBox23.Controls.Add(this.label31);
            this.groupBox23.Controls.Add(this.ctl_quantidade_maxima_por_ticket);
            this.groupBox23.Controls.Add(this.label30);
            this.groupBox23.Controls.Add(this.ctl_desconto_por_quantidade);
            this.groupBox23.Controls.Add(this.lbl_desconto_por_quantidade);
            this.groupBox23.Controls.Add(this.label8);
            this.groupBox23.Controls.Add(this.ctl_quantidade_desconto);
            this.groupBox23.Controls.Add(this.lbl_quantidade_desconto);
            this.groupBox23.Location = new System.Drawing.Point(8, 38);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(313, 110);
            this.groupBox23.TabIndex = 24;
            this.groupBox23.TabStop = false;
            this.groupBox23.Text = "Conceder Desconto quando";
            this.groupBox23.Enter += new System.EventHandler(this.groupBox23_Enter);
            // 
            // ctl_tipo_desconto_quantidade_fixa
            // 
            this.ctl_tipo_desconto_quantidade_fixa.AutoSize = true;
            this.ctl_tipo_desconto_quantidade_fixa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_tipo_desconto_quantidade_fixa.Location = new System.Drawing.Point(55, 19);
            this.ctl_tipo_desconto_quantidade_fixa.Name = "ctl_tipo_desconto_quantidade_fixa";
            this.ctl_tipo_desconto_quantidade_fixa.Size = new System.Drawing.Size(102, 17);
            this.ctl_tipo_desconto_quantidade_fixa.TabIndex = 232;
            this.ctl_tipo_desconto_quantidade_fixa.Text = "Quantidade Fixa";
            this.ctl_tipo_desconto_quantidade_fixa.UseVisualStyleBackColor = true;
            // 
            // ctl_tipo_desconto_quantidade_minima
            // 
            this.ctl_tipo_desconto_quantidade_minima.AutoSize = true;
            this.ctl_tipo_desconto_quantidade_minima.Checked = true;
            this.ctl_tipo_desconto_quantidade_minima.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_tipo_desconto_quantidade_minima.Location = new System.Drawing.Point(168, 20);
            this.ctl_tipo_desconto_quantidade_minima.Name = "ctl_tipo_desconto_quantidade_minima";
            this.ctl_tipo_desconto_quantidade_minima.Size = new System.Drawing.Size(116, 17);
            this.ctl_tipo_desconto_quantidade_minima.TabIndex = 231;
            this.ctl_tipo_desconto_quantidade_minima.TabStop = true;
            this.ctl_tipo_desconto_quantidade_minima.Text = "Quantidade Minima";
            this.ctl_tipo_desconto_quantidade_minima.UseVisualStyleBackColor = true;
            // 
            // label34
            // 
            this.label34.BackColor = System.Drawing.Color.Transparent;
            this.label34.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.ForeColor = System.Drawing.Color.Black;
            this.label34.Location = new System.Drawing.Point(192, 65);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(21, 19);
            this.label34.TabIndex = 230;
            this.label34.Text = "R$";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label32
            // 
            this.label32.BackColor = System.Drawing.Color.Transparent;
            this.label32.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.ForeColor = System.Drawing.Color.Black;
            this.label32.Location = new System.Drawing.Point(277, 65);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(47, 19);
            this.label32.TabIndex = 228;
            this.label32.Text = "Por Un.";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label32.Click += new System.EventHandler(this.label32_Click);
            // 
            // ctl_valor_desconto_por_quantidade
            // 
            this.ctl_valor_desconto_por_quantidade.CustomFormat = "0:0";
            this.ctl_valor_desconto_por_quantidade.Format = MaskedNumber.MaskedNumberFormat.Decimal4Casas;
            this.ctl_valor_desconto_por_quantidade.Location = new System.Drawing.Point(214, 65);
            this.ctl_valor_desconto_por_quantidade.Name = "ctl_valor_desconto_por_quantidade";
            this.ctl_valor_desconto_por_quantidade.Size = new System.Drawing.Size(53, 20);
            this.ctl_valor_desconto_por_quantidade.TabIndex = 36;
            this.ctl_valor_desconto_por_quantidade.Text = "0,0000";
            this.ctl_valor_desconto_por_quantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_valor_desconto_por_quantidade.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_valor_desconto_por_quantidade_KeyDown);
            // 
            // label31
            // 
            this.label31.BackColor = System.Drawing.Color.Transparent;
            this.label31.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.ForeColor = System.Drawing.Color.Black;
            this.label31.Location = new System.Drawing.Point(195, 89);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(61, 19);
            this.label31.TabIndex = 226;
            this.label31.Text = "Unidades";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ctl_quantidade_maxima_por_ticket
            // 
            this.ctl_quantidade_maxima_por_ticket.CustomFormat = "0:0";
            this.ctl_quantidade_maxima_por_ticket.Format = MaskedNumber.MaskedNumberFormat.Decimal2Casas;
            this.ctl_quantidade_maxima_por_ticket.Location = new System.Drawing.Point(136, 88);
            this.ctl_quantidade_maxima_por_ticket.Name = "ctl_quantidade_maxima_por_ticket";
            this.ctl_quantidade_maxima_por_ticket.Size = new System.Drawing.Size(53, 20);
            this.ctl_quantidade_maxima_por_ticket.TabIndex = 37;
            this.ctl_quantidade_maxima_por_ticket.Text = "0,00";
            this.ctl_quantidade_maxima_por_ticket.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label30
            // 
            this.label30.BackColor = System.Drawing.Color.Transparent;
            this.label30.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.ForeColor = System.Drawing.Color.Black;
            this.label30.Location = new System.Drawing.Point(-3, 88);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(138, 19);
            this.label30.TabIndex = 225;
            this.label30.Text = "Quant. Máxima por Ticket:";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_desconto_por_quantidade
            // 
            this.ctl_desconto_por_quantidade.CustomFormat = "0:0";
            this.ctl_desconto_por_quantidade.Format = MaskedNumber.MaskedNumberFormat.Decimal4Casas;
            this.ctl_desconto_por_quantidade.Location = new System.Drawing.Point(136, 64);
            this.ctl_desconto_por_quantidade.Name = "ctl_desconto_por_quantidade";
            this.ctl_desconto_por_quantidade.Size = new System.Drawing.Size(53, 20);
            this.ctl_desconto_por_quantidade.TabIndex = 35;
            this.ctl_desconto_por_quantidade.Text = "0,0000";
            this.ctl_desconto_por_quantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_desconto_por_quantidade.TextChanged += new System.EventHandler(this.ctl_desconto_por_quantidade_TextChanged);
            this.ctl_desconto_por_quantidade.Leave += new System.EventHandler(this.ctl_desconto_por_quantidade_Leave);
            // 
            // lbl_desconto_por_quantidade
            // 
            this.lbl_desconto_por_quantidade.BackColor = System.Drawing.Color.Transparent;
            this.lbl_desconto_por_quantidade.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_desconto_por_quantidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_desconto_por_quantidade.ForeColor = System.Drawing.Color.Black;
            this.lbl_desconto_por_quantidade.Location = new System.Drawing.Point(24, 65);
            this.lbl_desconto_por_quantidade.Name = "lbl_desconto_por_quantidade";
            this.lbl_desconto_por_quantidade.Size = new System.Drawing.Size(106, 19);
            this.lbl_desconto_por_quantidade.TabIndex = 223;
            this.lbl_desconto_por_quantidade.Text = "Desconto %:";
            this.lbl_desconto_por_quantidade.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(192, 41);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(61, 19);
            this.label8.TabIndex = 221;
            this.label8.Text = "Unidades";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ctl_quantidade_desconto
            // 
            this.ctl_quantidade_desconto.CustomFormat = "0:0";
            this.ctl_quantidade_desconto.Format = MaskedNumber.MaskedNumberFormat.Decimal2Casas;
            this.ctl_quantidade_desconto.Location = new System.Drawing.Point(136, 41);
            this.ctl_quantidade_desconto.Name = "ctl_quantidade_desconto";
            this.ctl_quantidade_desconto.Size = new System.Drawing.Size(53, 20);
            this.ctl_quantidade_desconto.TabIndex = 34;
            this.ctl_quantidade_desconto.Text = "0,00";
            this.ctl_quantidade_desconto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_quantidade_desconto
            // 
            this.lbl_quantidade_desconto.BackColor = System.Drawing.Color.Transparent;
            this.lbl_quantidade_desconto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_quantidade_desconto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_quantidade_desconto.ForeColor = System.Drawing.Color.Black;
            this.lbl_quantidade_desconto.Location = new System.Drawing.Point(24, 46);
            this.lbl_quantidade_desconto.Name = "lbl_quantidade_desconto";
            this.lbl_quantidade_desconto.Size = new System.Drawing.Size(106, 19);
            this.lbl_quantidade_desconto.TabIndex = 219;
            this.lbl_quantidade_desconto.Text = "Quantidade:";
            this.lbl_quantidade_desconto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_desconto_maximo_venda
            // 
            this.ctl_desconto_maximo_venda.CustomFormat = "0:0";
            this.ctl_desconto_maximo_venda.Format = MaskedNumber.MaskedNumberFormat.Decimal3Casas;
            this.ctl_desconto_maximo_venda.Location = new System.Drawing.Point(114, 15);
            this.ctl_desconto_maximo_venda.Name = "ctl_desconto_maximo_venda";
            this.ctl_desconto_maximo_venda.Size = new System.Drawing.Size(57, 20);
            this.ctl_desconto_maximo_venda.TabIndex = 33;
            this.ctl_desconto_maximo_venda.Text = "0,00%";
            this.ctl_desconto_maximo_venda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_desconto_maximo_venda
            // 
            this.lbl_desconto_maximo_venda.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_desconto_maximo_venda.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_desconto_maximo_venda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_desconto_maximo_venda.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_desconto_maximo_venda.ForeColor = System.Drawing.Color.Black;
            this.lbl_desconto_maximo_venda.Location = new System.Drawing.Point(8, 16);
            this.lbl_desconto_maximo_venda.Name = "lbl_desconto_maximo_venda";
            this.lbl_desconto_maximo_venda.Size = new System.Drawing.Size(97, 19);
            this.lbl_desconto_maximo_venda.TabIndex = 218;
            this.lbl_desconto_maximo_venda.Text = "Desconto Máx.";
            this.lbl_desconto_maximo_venda.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox29
            // 
            this.groupBox29.Controls.Add(this.gridCustosLojas);
            this.groupBox29.Location = new System.Drawing.Point(241, 260);
            this.groupBox29.Name = "groupBox29";
            this.groupBox29.Size = new System.Drawing.Size(718, 153);
            this.groupBox29.TabIndex = 221;
            this.groupBox29.TabStop = false;
            this.groupBox29.Text = "Pr.Venda (Lojas)";
            // 
            // gridCustosLojas
            // 
            this.gridCustosLojas.AllowUserToAddRows = false;
            this.gridCustosLojas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCustosLojas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCustosLojas.Location = new System.Drawing.Point(3, 16);
            this.gridCustosLojas.Name = "gridCustosLojas";
            this.gridCustosLojas.Size = new System.Drawing.Size(712, 134);
            this.gridCustosLojas.TabIndex = 1574;
            // 
            // pnlMVA
            // 
            this.pnlMVA.BackColor = System.Drawing.Color.Silver;
            this.pnlMVA.Controls.Add(this.groupBox17);
            this.pnlMVA.Location = new System.Drawing.Point(666, 252);
            this.pnlMVA.Name = "pnlMVA";
            this.pnlMVA.Size = new System.Drawing.Size(282, 167);
            this.pnlMVA.TabIndex = 217;
            this.pnlMVA.Visible = false;
            this.pnlMVA.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlMVA_Paint);
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.groupBox18);
            this.groupBox17.Controls.Add(this.ctl_pauta_fiscal);
            this.groupBox17.Controls.Add(this.lbl_pauta_fiscal);
            this.groupBox17.Location = new System.Drawing.Point(3, 11);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(276, 153);
            this.groupBox17.TabIndex = 0;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "Cálculo Substiruição Tributária";
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.txtValorDebitoSt);
            this.groupBox18.Controls.Add(this.label57);
            this.groupBox18.Controls.Add(this.txtValorCreditoSt);
            this.groupBox18.Controls.Add(this.label62);
            this.groupBox18.Controls.Add(this.txtBaseIcms);
            this.groupBox18.Controls.Add(this.lblBaseIcms);
            this.groupBox18.Controls.Add(this.lbl_Base_Calculo_St_Mva);
            this.groupBox18.Controls.Add(this.ctl_Base_Calculo_St_Mva);
            this.groupBox18.Controls.Add(this.lbl_Valor_St_Mva);
            this.groupBox18.Controls.Add(this.ctl_Valor_St_Mva);
            this.groupBox18.Controls.Add(this.label121);
            this.groupBox18.Controls.Add(this.txtMva);
            this.groupBox18.Controls.Add(this.lbl_Icms_Debito_Mva);
            this.groupBox18.Controls.Add(this.ctl_Icms_Debito_Mva);
            this.groupBox18.Controls.Add(this.lbl_Icms_Credito_Mva);
            this.groupBox18.Controls.Add(this.ctl_Icms_Credito_Mva);
            this.groupBox18.Location = new System.Drawing.Point(3, 42);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(270, 105);
            this.groupBox18.TabIndex = 232;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Cálcular MVA";
            // 
            // txtValorDebitoSt
            // 
            this.txtValorDebitoSt.CustomFormat = "0:0";
            this.txtValorDebitoSt.Enabled = false;
            this.txtValorDebitoSt.Format = MaskedNumber.MaskedNumberFormat.Decimal2Casas;
            this.txtValorDebitoSt.Location = new System.Drawing.Point(143, 78);
            this.txtValorDebitoSt.Name = "txtValorDebitoSt";
            this.txtValorDebitoSt.Size = new System.Drawing.Size(51, 20);
            this.txtValorDebitoSt.TabIndex = 8;
            this.txtValorDebitoSt.Text = "0,00";
            this.txtValorDebitoSt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(140, 62);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(65, 13);
            this.label57.TabIndex = 14;
            this.label57.Text = "Valor Débito";
            // 
            // txtValorCreditoSt
            // 
            this.txtValorCreditoSt.CustomFormat = "0:0";
            this.txtValorCreditoSt.Enabled = false;
            this.txtValorCreditoSt.Format = MaskedNumber.MaskedNumberFormat.Decimal2Casas;
            this.txtValorCreditoSt.Location = new System.Drawing.Point(143, 32);
            this.txtValorCreditoSt.Name = "txtValorCreditoSt";
            this.txtValorCreditoSt.Size = new System.Drawing.Size(51, 20);
            this.txtValorCreditoSt.TabIndex = 4;
            this.txtValorCreditoSt.Text = "0,00";
            this.txtValorCreditoSt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(140, 16);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(67, 13);
            this.label62.TabIndex = 12;
            this.label62.Text = "Valor Crédito";
            // 
            // txtBaseIcms
            // 
            this.txtBaseIcms.CustomFormat = "0:0";
            this.txtBaseIcms.Format = MaskedNumber.MaskedNumberFormat.Decimal2Casas;
            this.txtBaseIcms.Location = new System.Drawing.Point(9, 32);
            this.txtBaseIcms.Name = "txtBaseIcms";
            this.txtBaseIcms.Size = new System.Drawing.Size(51, 20);
            this.txtBaseIcms.TabIndex = 2;
            this.txtBaseIcms.Text = "0,00";
            this.txtBaseIcms.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblBaseIcms
            // 
            this.lblBaseIcms.AutoSize = true;
            this.lblBaseIcms.Location = new System.Drawing.Point(6, 16);
            this.lblBaseIcms.Name = "lblBaseIcms";
            this.lblBaseIcms.Size = new System.Drawing.Size(60, 13);
            this.lblBaseIcms.TabIndex = 10;
            this.lblBaseIcms.Text = "Base ICMS";
            // 
            // lbl_Base_Calculo_St_Mva
            // 
            this.lbl_Base_Calculo_St_Mva.AutoSize = true;
            this.lbl_Base_Calculo_St_Mva.Location = new System.Drawing.Point(12, 62);
            this.lbl_Base_Calculo_St_Mva.Name = "lbl_Base_Calculo_St_Mva";
            this.lbl_Base_Calculo_St_Mva.Size = new System.Drawing.Size(48, 13);
            this.lbl_Base_Calculo_St_Mva.TabIndex = 9;
            this.lbl_Base_Calculo_St_Mva.Text = "Base ST";
            // 
            // ctl_Base_Calculo_St_Mva
            // 
            this.ctl_Base_Calculo_St_Mva.CustomFormat = "0:0";
            this.ctl_Base_Calculo_St_Mva.Format = MaskedNumber.MaskedNumberFormat.Decimal2Casas;
            this.ctl_Base_Calculo_St_Mva.Location = new System.Drawing.Point(15, 78);
            this.ctl_Base_Calculo_St_Mva.Name = "ctl_Base_Calculo_St_Mva";
            this.ctl_Base_Calculo_St_Mva.Size = new System.Drawing.Size(51, 20);
            this.ctl_Base_Calculo_St_Mva.TabIndex = 6;
            this.ctl_Base_Calculo_St_Mva.Text = "0,00";
            this.ctl_Base_Calculo_St_Mva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_Valor_St_Mva
            // 
            this.lbl_Valor_St_Mva.AutoSize = true;
            this.lbl_Valor_St_Mva.Location = new System.Drawing.Point(217, 62);
            this.lbl_Valor_St_Mva.Name = "lbl_Valor_St_Mva";
            this.lbl_Valor_St_Mva.Size = new System.Drawing.Size(48, 13);
            this.lbl_Valor_St_Mva.TabIndex = 7;
            this.lbl_Valor_St_Mva.Text = "Valor ST";
            // 
            // ctl_Valor_St_Mva
            // 
            this.ctl_Valor_St_Mva.CustomFormat = "0:0";
            this.ctl_Valor_St_Mva.Enabled = false;
            this.ctl_Valor_St_Mva.Format = MaskedNumber.MaskedNumberFormat.Decimal2Casas;
            this.ctl_Valor_St_Mva.Location = new System.Drawing.Point(214, 78);
            this.ctl_Valor_St_Mva.Name = "ctl_Valor_St_Mva";
            this.ctl_Valor_St_Mva.Size = new System.Drawing.Size(51, 20);
            this.ctl_Valor_St_Mva.TabIndex = 9;
            this.ctl_Valor_St_Mva.Text = "0,00";
            this.ctl_Valor_St_Mva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label121
            // 
            this.label121.AutoSize = true;
            this.label121.Location = new System.Drawing.Point(235, 15);
            this.label121.Name = "label121";
            this.label121.Size = new System.Drawing.Size(30, 13);
            this.label121.TabIndex = 5;
            this.label121.Text = "MVA";
            // 
            // txtMva
            // 
            this.txtMva.CustomFormat = "0:0";
            this.txtMva.Format = MaskedNumber.MaskedNumberFormat.Decimal3Casas;
            this.txtMva.Location = new System.Drawing.Point(214, 32);
            this.txtMva.Name = "txtMva";
            this.txtMva.Size = new System.Drawing.Size(51, 20);
            this.txtMva.TabIndex = 5;
            this.txtMva.Text = "0,00%";
            this.txtMva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMva.TextChanged += new System.EventHandler(this.txtMva_TextChanged_1);
            this.txtMva.Leave += new System.EventHandler(this.txtMva_Leave);
            // 
            // lbl_Icms_Debito_Mva
            // 
            this.lbl_Icms_Debito_Mva.AutoSize = true;
            this.lbl_Icms_Debito_Mva.Location = new System.Drawing.Point(75, 61);
            this.lbl_Icms_Debito_Mva.Name = "lbl_Icms_Debito_Mva";
            this.lbl_Icms_Debito_Mva.Size = new System.Drawing.Size(59, 13);
            this.lbl_Icms_Debito_Mva.TabIndex = 3;
            this.lbl_Icms_Debito_Mva.Text = "ICMS Déd.";
            // 
            // ctl_Icms_Debito_Mva
            // 
            this.ctl_Icms_Debito_Mva.CustomFormat = "0:0";
            this.ctl_Icms_Debito_Mva.Format = MaskedNumber.MaskedNumberFormat.Decimal3Casas;
            this.ctl_Icms_Debito_Mva.Location = new System.Drawing.Point(78, 78);
            this.ctl_Icms_Debito_Mva.Name = "ctl_Icms_Debito_Mva";
            this.ctl_Icms_Debito_Mva.Size = new System.Drawing.Size(51, 20);
            this.ctl_Icms_Debito_Mva.TabIndex = 7;
            this.ctl_Icms_Debito_Mva.Text = "0,00%";
            this.ctl_Icms_Debito_Mva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_Icms_Debito_Mva.TextChanged += new System.EventHandler(this.txtIcmsDebMVA_TextChanged);
            this.ctl_Icms_Debito_Mva.Leave += new System.EventHandler(this.txtIcmsDebMVA_Leave);
            // 
            // lbl_Icms_Credito_Mva
            // 
            this.lbl_Icms_Credito_Mva.AutoSize = true;
            this.lbl_Icms_Credito_Mva.Location = new System.Drawing.Point(75, 15);
            this.lbl_Icms_Credito_Mva.Name = "lbl_Icms_Credito_Mva";
            this.lbl_Icms_Credito_Mva.Size = new System.Drawing.Size(61, 13);
            this.lbl_Icms_Credito_Mva.TabIndex = 1;
            this.lbl_Icms_Credito_Mva.Text = "ICMS Créd.";
            // 
            // ctl_Icms_Credito_Mva
            // 
            this.ctl_Icms_Credito_Mva.CustomFormat = "0:0";
            this.ctl_Icms_Credito_Mva.Format = MaskedNumber.MaskedNumberFormat.Decimal3Casas;
            this.ctl_Icms_Credito_Mva.Location = new System.Drawing.Point(78, 32);
            this.ctl_Icms_Credito_Mva.Name = "ctl_Icms_Credito_Mva";
            this.ctl_Icms_Credito_Mva.Size = new System.Drawing.Size(51, 20);
            this.ctl_Icms_Credito_Mva.TabIndex = 3;
            this.ctl_Icms_Credito_Mva.Text = "0,00%";
            this.ctl_Icms_Credito_Mva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_Icms_Credito_Mva.TextChanged += new System.EventHandler(this.txtIcmsCredMVA_TextChanged);
            this.ctl_Icms_Credito_Mva.Leave += new System.EventHandler(this.txtIcmsCredMVA_Leave);
            // 
            // ctl_pauta_fiscal
            // 
            this.ctl_pauta_fiscal.CustomFormat = "0:0";
            this.ctl_pauta_fiscal.Enabled = false;
            this.ctl_pauta_fiscal.Format = MaskedNumber.MaskedNumberFormat.Decimal2Casas;
            this.ctl_pauta_fiscal.Location = new System.Drawing.Point(99, 17);
            this.ctl_pauta_fiscal.Name = "ctl_pauta_fiscal";
            this.ctl_pauta_fiscal.Size = new System.Drawing.Size(123, 20);
            this.ctl_pauta_fiscal.TabIndex = 1;
            this.ctl_pauta_fiscal.Text = "0,00";
            this.ctl_pauta_fiscal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_pauta_fiscal
            // 
            this.lbl_pauta_fiscal.BackColor = System.Drawing.Color.Transparent;
            this.lbl_pauta_fiscal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_pauta_fiscal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_pauta_fiscal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_pauta_fiscal.ForeColor = System.Drawing.Color.Black;
            this.lbl_pauta_fiscal.Location = new System.Drawing.Point(12, 18);
            this.lbl_pauta_fiscal.Name = "lbl_pauta_fiscal";
            this.lbl_pauta_fiscal.Size = new System.Drawing.Size(81, 19);
            this.lbl_pauta_fiscal.TabIndex = 230;
            this.lbl_pauta_fiscal.Text = "Pauta Fiscal $ :";
            this.lbl_pauta_fiscal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_preco_custo_embalagem
            // 
            this.ctl_preco_custo_embalagem.CustomFormat = "0:0";
            this.ctl_preco_custo_embalagem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_preco_custo_embalagem.Format = MaskedNumber.MaskedNumberFormat.Decimal2Casas;
            this.ctl_preco_custo_embalagem.Location = new System.Drawing.Point(136, 8);
            this.ctl_preco_custo_embalagem.Name = "ctl_preco_custo_embalagem";
            this.ctl_preco_custo_embalagem.Size = new System.Drawing.Size(90, 20);
            this.ctl_preco_custo_embalagem.TabIndex = 0;
            this.ctl_preco_custo_embalagem.Text = "0,00";
            this.ctl_preco_custo_embalagem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_preco_custo_embalagem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_preco_custo_embalagem_KeyDown);
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label28.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label28.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.ForeColor = System.Drawing.Color.Black;
            this.label28.Location = new System.Drawing.Point(6, 9);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(129, 19);
            this.label28.TabIndex = 1001;
            this.label28.Text = "Pr. de Custo (Emb.)";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_valor_st
            // 
            this.ctl_valor_st.CustomFormat = "0:0";
            this.ctl_valor_st.Format = MaskedNumber.MaskedNumberFormat.Decimal2Casas;
            this.ctl_valor_st.Location = new System.Drawing.Point(180, 322);
            this.ctl_valor_st.Name = "ctl_valor_st";
            this.ctl_valor_st.Size = new System.Drawing.Size(46, 20);
            this.ctl_valor_st.TabIndex = 15;
            this.ctl_valor_st.Text = "0,00";
            this.ctl_valor_st.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_valor_st.Leave += new System.EventHandler(this.ctl_valor_st_Leave);
            // 
            // ctl_custo_final
            // 
            this.ctl_custo_final.CustomFormat = "0:0";
            this.ctl_custo_final.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_custo_final.Format = MaskedNumber.MaskedNumberFormat.Decimal2Casas;
            this.ctl_custo_final.Location = new System.Drawing.Point(360, 113);
            this.ctl_custo_final.Name = "ctl_custo_final";
            this.ctl_custo_final.ReadOnly = true;
            this.ctl_custo_final.Size = new System.Drawing.Size(59, 20);
            this.ctl_custo_final.TabIndex = 1;
            this.ctl_custo_final.TabStop = false;
            this.ctl_custo_final.Text = "0,00";
            this.ctl_custo_final.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // gbmargens
            // 
            this.gbmargens.Controls.Add(this.btnAplicarMargemBruta1);
            this.gbmargens.Controls.Add(this.btnAplicarMargemBruta2);
            this.gbmargens.Controls.Add(this.ctl_margem_bruta2);
            this.gbmargens.Controls.Add(this.label45);
            this.gbmargens.Controls.Add(this.ctl_margem_bruta);
            this.gbmargens.Controls.Add(this.label44);
            this.gbmargens.Controls.Add(this.ctl_margem_lucro1);
            this.gbmargens.Controls.Add(this.ctl_margem_lucro2);
            this.gbmargens.Controls.Add(this.ctl_markup);
            this.gbmargens.Controls.Add(this.lbl_margem_lucro2);
            this.gbmargens.Controls.Add(this.lbl_margem_lucro1);
            this.gbmargens.Controls.Add(this.lbl_markup);
            this.gbmargens.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbmargens.Location = new System.Drawing.Point(233, 136);
            this.gbmargens.Name = "gbmargens";
            this.gbmargens.Size = new System.Drawing.Size(211, 124);
            this.gbmargens.TabIndex = 20;
            this.gbmargens.TabStop = false;
            this.gbmargens.Text = "Margens:";
            // 
            // btnAplicarMargemBruta1
            // 
            this.btnAplicarMargemBruta1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAplicarMargemBruta1.Location = new System.Drawing.Point(187, 15);
            this.btnAplicarMargemBruta1.Name = "btnAplicarMargemBruta1";
            this.btnAplicarMargemBruta1.Size = new System.Drawing.Size(24, 23);
            this.btnAplicarMargemBruta1.TabIndex = 1566;
            this.btnAplicarMargemBruta1.TabStop = false;
            this.btnAplicarMargemBruta1.Text = ">";
            this.btnAplicarMargemBruta1.UseVisualStyleBackColor = true;
            this.btnAplicarMargemBruta1.Click += new System.EventHandler(this.btnAplicarMargemBruta1_Click);
            // 
            // btnAplicarMargemBruta2
            // 
            this.btnAplicarMargemBruta2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAplicarMargemBruta2.Location = new System.Drawing.Point(187, 37);
            this.btnAplicarMargemBruta2.Name = "btnAplicarMargemBruta2";
            this.btnAplicarMargemBruta2.Size = new System.Drawing.Size(24, 23);
            this.btnAplicarMargemBruta2.TabIndex = 1565;
            this.btnAplicarMargemBruta2.TabStop = false;
            this.btnAplicarMargemBruta2.Text = ">";
            this.btnAplicarMargemBruta2.UseVisualStyleBackColor = true;
            this.btnAplicarMargemBruta2.Click += new System.EventHandler(this.btnAplicarMargemBruta2_Click);
            // 
            // ctl_margem_bruta2
            // 
            this.ctl_margem_bruta2.CustomFormat = "0:0";
            this.ctl_margem_bruta2.Format = MaskedNumber.MaskedNumberFormat.Decimal2Casas;
            this.ctl_margem_bruta2.Location = new System.Drawing.Point(129, 37);
            this.ctl_margem_bruta2.Name = "ctl_margem_bruta2";
            this.ctl_margem_bruta2.Size = new System.Drawing.Size(57, 20);
            this.ctl_margem_bruta2.TabIndex = 2;
            this.ctl_margem_bruta2.Text = "0,00";
            this.ctl_margem_bruta2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label45
            // 
            this.label45.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label45.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label45.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.ForeColor = System.Drawing.Color.Black;
            this.label45.Location = new System.Drawing.Point(8, 16);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(118, 19);
            this.label45.TabIndex = 189;
            this.label45.Text = "Margem Bruta (ML1)";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_margem_bruta
            // 
            this.ctl_margem_bruta.CustomFormat = "0:0";
            this.ctl_margem_bruta.Format = MaskedNumber.MaskedNumberFormat.Decimal2Casas;
            this.ctl_margem_bruta.Location = new System.Drawing.Point(129, 15);
            this.ctl_margem_bruta.Name = "ctl_margem_bruta";
            this.ctl_margem_bruta.Size = new System.Drawing.Size(57, 20);
            this.ctl_margem_bruta.TabIndex = 1;
            this.ctl_margem_bruta.Text = "0,00";
            this.ctl_margem_bruta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label44
            // 
            this.label44.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label44.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label44.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label44.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.ForeColor = System.Drawing.Color.Black;
            this.label44.Location = new System.Drawing.Point(8, 37);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(118, 19);
            this.label44.TabIndex = 187;
            this.label44.Text = "Margem Bruta (ML2)";
            this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_margem_lucro1
            // 
            this.ctl_margem_lucro1.CustomFormat = "0:0";
            this.ctl_margem_lucro1.Format = MaskedNumber.MaskedNumberFormat.Decimal2Casas;
            this.ctl_margem_lucro1.Location = new System.Drawing.Point(129, 58);
            this.ctl_margem_lucro1.Name = "ctl_margem_lucro1";
            this.ctl_margem_lucro1.Size = new System.Drawing.Size(57, 20);
            this.ctl_margem_lucro1.TabIndex = 2;
            this.ctl_margem_lucro1.Text = "0,00";
            this.ctl_margem_lucro1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_margem_lucro1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_margem_lucro1_KeyDown);
            // 
            // ctl_margem_lucro2
            // 
            this.ctl_margem_lucro2.CustomFormat = "0:0";
            this.ctl_margem_lucro2.Format = MaskedNumber.MaskedNumberFormat.Decimal2Casas;
            this.ctl_margem_lucro2.Location = new System.Drawing.Point(129, 79);
            this.ctl_margem_lucro2.Name = "ctl_margem_lucro2";
            this.ctl_margem_lucro2.Size = new System.Drawing.Size(57, 20);
            this.ctl_margem_lucro2.TabIndex = 3;
            this.ctl_margem_lucro2.Text = "0,00";
            this.ctl_margem_lucro2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_margem_lucro2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_margem_lucro2_KeyDown);
            // 
            // ctl_markup
            // 
            this.ctl_markup.CustomFormat = "0:0";
            this.ctl_markup.Enabled = false;
            this.ctl_markup.Format = MaskedNumber.MaskedNumberFormat.Decimal4Casas;
            this.ctl_markup.Location = new System.Drawing.Point(129, 99);
            this.ctl_markup.Name = "ctl_markup";
            this.ctl_markup.Size = new System.Drawing.Size(57, 20);
            this.ctl_markup.TabIndex = 0;
            this.ctl_markup.Text = "0,0000";
            this.ctl_markup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_margem_lucro2
            // 
            this.lbl_margem_lucro2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_margem_lucro2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_margem_lucro2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_margem_lucro2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_margem_lucro2.ForeColor = System.Drawing.Color.Black;
            this.lbl_margem_lucro2.Location = new System.Drawing.Point(8, 77);
            this.lbl_margem_lucro2.Name = "lbl_margem_lucro2";
            this.lbl_margem_lucro2.Size = new System.Drawing.Size(118, 19);
            this.lbl_margem_lucro2.TabIndex = 182;
            this.lbl_margem_lucro2.Text = "M.Lucro 2 (S/PVenda)";
            this.lbl_margem_lucro2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_margem_lucro1
            // 
            this.lbl_margem_lucro1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_margem_lucro1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_margem_lucro1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_margem_lucro1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_margem_lucro1.ForeColor = System.Drawing.Color.Black;
            this.lbl_margem_lucro1.Location = new System.Drawing.Point(8, 58);
            this.lbl_margem_lucro1.Name = "lbl_margem_lucro1";
            this.lbl_margem_lucro1.Size = new System.Drawing.Size(118, 19);
            this.lbl_margem_lucro1.TabIndex = 184;
            this.lbl_margem_lucro1.Text = "M.Lucro 1 (S/C. Final)";
            this.lbl_margem_lucro1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_markup
            // 
            this.lbl_markup.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_markup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_markup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_markup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_markup.ForeColor = System.Drawing.Color.Blue;
            this.lbl_markup.Location = new System.Drawing.Point(8, 99);
            this.lbl_markup.Name = "lbl_markup";
            this.lbl_markup.Size = new System.Drawing.Size(118, 19);
            this.lbl_markup.TabIndex = 185;
            this.lbl_markup.Text = "markup\t\t ";
            this.lbl_markup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtValorDespFinanceira
            // 
            this.txtValorDespFinanceira.CustomFormat = "0:0";
            this.txtValorDespFinanceira.Enabled = false;
            this.txtValorDespFinanceira.Format = MaskedNumber.MaskedNumberFormat.Decimal2Casas;
            this.txtValorDespFinanceira.Location = new System.Drawing.Point(180, 301);
            this.txtValorDespFinanceira.Name = "txtValorDespFinanceira";
            this.txtValorDespFinanceira.Size = new System.Drawing.Size(46, 20);
            this.txtValorDespFinanceira.TabIndex = 13;
            this.txtValorDespFinanceira.Text = "0,00";
            this.txtValorDespFinanceira.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_despesa_financeira
            // 
            this.lbl_despesa_financeira.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_despesa_financeira.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_despesa_financeira.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_despesa_financeira.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_despesa_financeira.ForeColor = System.Drawing.Color.Black;
            this.lbl_despesa_financeira.Location = new System.Drawing.Point(6, 302);
            this.lbl_despesa_financeira.Name = "lbl_despesa_financeira";
            this.lbl_despesa_financeira.Size = new System.Drawing.Size(129, 19);
            this.lbl_despesa_financeira.TabIndex = 218;
            this.lbl_despesa_financeira.Text = "Despesa Financeira";
            this.lbl_despesa_financeira.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_custo_final
            // 
            this.lbl_custo_final.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lbl_custo_final.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_custo_final.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_custo_final.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_custo_final.ForeColor = System.Drawing.Color.Black;
            this.lbl_custo_final.Location = new System.Drawing.Point(241, 113);
            this.lbl_custo_final.Name = "lbl_custo_final";
            this.lbl_custo_final.Size = new System.Drawing.Size(115, 19);
            this.lbl_custo_final.TabIndex = 183;
            this.lbl_custo_final.Text = "Custo Final";
            this.lbl_custo_final.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_despesa_financeira
            // 
            this.ctl_despesa_financeira.CustomFormat = "0:0";
            this.ctl_despesa_financeira.Format = MaskedNumber.MaskedNumberFormat.Decimal3Casas;
            this.ctl_despesa_financeira.Location = new System.Drawing.Point(137, 301);
            this.ctl_despesa_financeira.Name = "ctl_despesa_financeira";
            this.ctl_despesa_financeira.Size = new System.Drawing.Size(41, 20);
            this.ctl_despesa_financeira.TabIndex = 13;
            this.ctl_despesa_financeira.Text = "0,00%";
            this.ctl_despesa_financeira.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_despesa_financeira.TextChanged += new System.EventHandler(this.txtDespesaFinanceira_TextChanged);
            this.ctl_despesa_financeira.Leave += new System.EventHandler(this.txtDespesaFinanceira_Leave);
            // 
            // groupBox16
            // 
            this.groupBox16.BackColor = System.Drawing.SystemColors.ControlLight;
            this.groupBox16.Controls.Add(this.ctl_comissao_debito);
            this.groupBox16.Controls.Add(this.lbl_comissao_debito);
            this.groupBox16.Controls.Add(this.txtImpFederal);
            this.groupBox16.Controls.Add(this.txtIcms);
            this.groupBox16.Controls.Add(this.label122);
            this.groupBox16.Controls.Add(this.label123);
            this.groupBox16.Controls.Add(this.ctl_despesa_operacional);
            this.groupBox16.Controls.Add(this.lbl_despesa_operacional);
            this.groupBox16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox16.Location = new System.Drawing.Point(231, 11);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(194, 97);
            this.groupBox16.TabIndex = 19;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "Custo sobre a Venda";
            // 
            // ctl_comissao_debito
            // 
            this.ctl_comissao_debito.CustomFormat = "0:0";
            this.ctl_comissao_debito.Format = MaskedNumber.MaskedNumberFormat.Decimal3Casas;
            this.ctl_comissao_debito.Location = new System.Drawing.Point(129, 75);
            this.ctl_comissao_debito.Name = "ctl_comissao_debito";
            this.ctl_comissao_debito.Size = new System.Drawing.Size(57, 20);
            this.ctl_comissao_debito.TabIndex = 3;
            this.ctl_comissao_debito.Text = "0,00%";
            this.ctl_comissao_debito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_comissao_debito.TextChanged += new System.EventHandler(this.txtComissao_TextChanged);
            // 
            // lbl_comissao_debito
            // 
            this.lbl_comissao_debito.BackColor = System.Drawing.Color.Transparent;
            this.lbl_comissao_debito.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_comissao_debito.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_comissao_debito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_comissao_debito.ForeColor = System.Drawing.Color.Black;
            this.lbl_comissao_debito.Location = new System.Drawing.Point(11, 76);
            this.lbl_comissao_debito.Name = "lbl_comissao_debito";
            this.lbl_comissao_debito.Size = new System.Drawing.Size(115, 19);
            this.lbl_comissao_debito.TabIndex = 261;
            this.lbl_comissao_debito.Text = "Comissão";
            this.lbl_comissao_debito.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtImpFederal
            // 
            this.txtImpFederal.CustomFormat = "0:0";
            this.txtImpFederal.Enabled = false;
            this.txtImpFederal.Format = MaskedNumber.MaskedNumberFormat.Decimal3Casas;
            this.txtImpFederal.Location = new System.Drawing.Point(129, 56);
            this.txtImpFederal.Name = "txtImpFederal";
            this.txtImpFederal.ReadOnly = true;
            this.txtImpFederal.Size = new System.Drawing.Size(57, 20);
            this.txtImpFederal.TabIndex = 2;
            this.txtImpFederal.Text = "0,00%";
            this.txtImpFederal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtIcms
            // 
            this.txtIcms.CustomFormat = "0:0";
            this.txtIcms.Enabled = false;
            this.txtIcms.Format = MaskedNumber.MaskedNumberFormat.Decimal3Casas;
            this.txtIcms.Location = new System.Drawing.Point(129, 36);
            this.txtIcms.Name = "txtIcms";
            this.txtIcms.ReadOnly = true;
            this.txtIcms.Size = new System.Drawing.Size(57, 20);
            this.txtIcms.TabIndex = 1;
            this.txtIcms.Text = "0,00%";
            this.txtIcms.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIcms.TextChanged += new System.EventHandler(this.maskedNumber6_TextChanged);
            // 
            // label122
            // 
            this.label122.BackColor = System.Drawing.Color.Transparent;
            this.label122.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label122.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label122.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label122.ForeColor = System.Drawing.Color.Black;
            this.label122.Location = new System.Drawing.Point(11, 57);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(115, 19);
            this.label122.TabIndex = 254;
            this.label122.Text = "Imp. Fed.";
            this.label122.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label123
            // 
            this.label123.BackColor = System.Drawing.Color.Transparent;
            this.label123.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label123.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label123.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label123.ForeColor = System.Drawing.Color.Black;
            this.label123.Location = new System.Drawing.Point(11, 38);
            this.label123.Name = "label123";
            this.label123.Size = new System.Drawing.Size(115, 19);
            this.label123.TabIndex = 253;
            this.label123.Text = "ICMS";
            this.label123.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_despesa_operacional
            // 
            this.ctl_despesa_operacional.CustomFormat = "0:0";
            this.ctl_despesa_operacional.Format = MaskedNumber.MaskedNumberFormat.Decimal3Casas;
            this.ctl_despesa_operacional.Location = new System.Drawing.Point(129, 17);
        }

        #endregion

    }
}
