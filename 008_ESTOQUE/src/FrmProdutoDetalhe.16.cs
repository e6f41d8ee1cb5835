/*
 * Sets layout, number formats and starting text for the cost, tax, sale-price and stock controls,
 * and attaches their change, leave and click handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ESTOQUE
{
    public partial class FrmProdutoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        private void InitializeComponentPart5()
        {
            this.ctl_despesa_operacional.Name = "ctl_despesa_operacional";
            this.ctl_despesa_operacional.Size = new System.Drawing.Size(57, 20);
            this.ctl_despesa_operacional.TabIndex = 0;
            this.ctl_despesa_operacional.Text = "0,00%";
            this.ctl_despesa_operacional.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_despesa_operacional.TextChanged += new System.EventHandler(this.txtDespesaOperacional_TextChanged);
            this.lbl_despesa_operacional.BackColor = System.Drawing.Color.Transparent;
            this.lbl_despesa_operacional.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_despesa_operacional.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_despesa_operacional.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_despesa_operacional.ForeColor = System.Drawing.Color.Black;
            this.lbl_despesa_operacional.Location = new System.Drawing.Point(11, 18);
            this.lbl_despesa_operacional.Name = "lbl_despesa_operacional";
            this.lbl_despesa_operacional.Size = new System.Drawing.Size(115, 19);
            this.lbl_despesa_operacional.TabIndex = 230;
            this.lbl_despesa_operacional.Text = "Desp. Operacional";
            this.lbl_despesa_operacional.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_custo_fornecedor2
            // 
            this.ctl_custo_fornecedor2.CustomFormat = "0:0";
            this.ctl_custo_fornecedor2.Enabled = false;
            this.ctl_custo_fornecedor2.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.ctl_custo_fornecedor2.Location = new System.Drawing.Point(136, 66);
            this.ctl_custo_fornecedor2.Name = "ctl_custo_fornecedor2";
            this.ctl_custo_fornecedor2.Size = new System.Drawing.Size(90, 20);
            this.ctl_custo_fornecedor2.TabIndex = 3;
            this.ctl_custo_fornecedor2.Text = "0,00";
            this.ctl_custo_fornecedor2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_custo_fornecedor2.TextChanged += new System.EventHandler(this.ctl_custo_fornecedor2_TextChanged);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(6, 323);
            this.button10.Margin = new System.Windows.Forms.Padding(2);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(44, 20);
            this.button10.TabIndex = 208;
            this.button10.Text = "Cálc. MVA";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // ctl_valor_bonificacao
            // 
            this.ctl_valor_bonificacao.CustomFormat = "0:0";
            this.ctl_valor_bonificacao.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.ctl_valor_bonificacao.Location = new System.Drawing.Point(137, 379);
            this.ctl_valor_bonificacao.Name = "ctl_valor_bonificacao";
            this.ctl_valor_bonificacao.Size = new System.Drawing.Size(89, 20);
            this.ctl_valor_bonificacao.TabIndex = 17;
            this.ctl_valor_bonificacao.Text = "0,00";
            this.ctl_valor_bonificacao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_valor_bonificacao.Leave += new System.EventHandler(this.ctl_valor_bonificacao_Leave);
            // 
            // groupBox8
            // 
            this.groupBox8.BackColor = System.Drawing.Color.Silver;
            this.groupBox8.Controls.Add(this.button30);
            this.groupBox8.Controls.Add(this.ctl_preco_venda5);
            this.groupBox8.Controls.Add(this.ctl_preco_venda4);
            this.groupBox8.Controls.Add(this.ctl_preco_venda3);
            this.groupBox8.Controls.Add(this.ctl_preco_venda2);
            this.groupBox8.Controls.Add(this.lbl_preco_venda5);
            this.groupBox8.Controls.Add(this.lbl_preco_venda4);
            this.groupBox8.Controls.Add(this.lbl_preco_venda3);
            this.groupBox8.Controls.Add(this.lbl_preco_venda2);
            this.groupBox8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox8.Location = new System.Drawing.Point(441, 119);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(179, 126);
            this.groupBox8.TabIndex = 22;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Venda % Prazo";
            // 
            // button30
            // 
            this.button30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button30.Location = new System.Drawing.Point(10, 102);
            this.button30.Name = "button30";
            this.button30.Size = new System.Drawing.Size(159, 21);
            this.button30.TabIndex = 1001;
            this.button30.Text = "Recalcular Preços";
            this.button30.UseVisualStyleBackColor = true;
            this.button30.Click += new System.EventHandler(this.button30_Click);
            // 
            // ctl_preco_venda5
            // 
            this.ctl_preco_venda5.CustomFormat = "0:0";
            this.ctl_preco_venda5.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.ctl_preco_venda5.Location = new System.Drawing.Point(109, 83);
            this.ctl_preco_venda5.Name = "ctl_preco_venda5";
            this.ctl_preco_venda5.Size = new System.Drawing.Size(60, 20);
            this.ctl_preco_venda5.TabIndex = 3;
            this.ctl_preco_venda5.Text = "0,00";
            this.ctl_preco_venda5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_preco_venda4
            // 
            this.ctl_preco_venda4.CustomFormat = "0:0";
            this.ctl_preco_venda4.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.ctl_preco_venda4.Location = new System.Drawing.Point(109, 62);
            this.ctl_preco_venda4.Name = "ctl_preco_venda4";
            this.ctl_preco_venda4.Size = new System.Drawing.Size(60, 20);
            this.ctl_preco_venda4.TabIndex = 4;
            this.ctl_preco_venda4.Text = "0,00";
            this.ctl_preco_venda4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_preco_venda3
            // 
            this.ctl_preco_venda3.CustomFormat = "0:0";
            this.ctl_preco_venda3.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.ctl_preco_venda3.Location = new System.Drawing.Point(109, 41);
            this.ctl_preco_venda3.Name = "ctl_preco_venda3";
            this.ctl_preco_venda3.Size = new System.Drawing.Size(60, 20);
            this.ctl_preco_venda3.TabIndex = 1;
            this.ctl_preco_venda3.Text = "0,00";
            this.ctl_preco_venda3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_preco_venda2
            // 
            this.ctl_preco_venda2.CustomFormat = "0:0";
            this.ctl_preco_venda2.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.ctl_preco_venda2.Location = new System.Drawing.Point(109, 19);
            this.ctl_preco_venda2.Name = "ctl_preco_venda2";
            this.ctl_preco_venda2.Size = new System.Drawing.Size(60, 20);
            this.ctl_preco_venda2.TabIndex = 0;
            this.ctl_preco_venda2.Text = "0,00";
            this.ctl_preco_venda2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_preco_venda5
            // 
            this.lbl_preco_venda5.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_preco_venda5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_preco_venda5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_preco_venda5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_preco_venda5.ForeColor = System.Drawing.Color.Black;
            this.lbl_preco_venda5.Location = new System.Drawing.Point(10, 82);
            this.lbl_preco_venda5.Name = "lbl_preco_venda5";
            this.lbl_preco_venda5.Size = new System.Drawing.Size(89, 19);
            this.lbl_preco_venda5.TabIndex = 143;
            this.lbl_preco_venda5.Text = "Preço Venda 5 -";
            this.lbl_preco_venda5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_preco_venda4
            // 
            this.lbl_preco_venda4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_preco_venda4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_preco_venda4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_preco_venda4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_preco_venda4.ForeColor = System.Drawing.Color.Black;
            this.lbl_preco_venda4.Location = new System.Drawing.Point(10, 61);
            this.lbl_preco_venda4.Name = "lbl_preco_venda4";
            this.lbl_preco_venda4.Size = new System.Drawing.Size(89, 19);
            this.lbl_preco_venda4.TabIndex = 141;
            this.lbl_preco_venda4.Text = "Preço Venda 4 -";
            this.lbl_preco_venda4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_preco_venda3
            // 
            this.lbl_preco_venda3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_preco_venda3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_preco_venda3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_preco_venda3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_preco_venda3.ForeColor = System.Drawing.Color.Black;
            this.lbl_preco_venda3.Location = new System.Drawing.Point(10, 40);
            this.lbl_preco_venda3.Name = "lbl_preco_venda3";
            this.lbl_preco_venda3.Size = new System.Drawing.Size(89, 19);
            this.lbl_preco_venda3.TabIndex = 139;
            this.lbl_preco_venda3.Text = "Preço Venda 3 -";
            this.lbl_preco_venda3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_preco_venda2
            // 
            this.lbl_preco_venda2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_preco_venda2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_preco_venda2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_preco_venda2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_preco_venda2.ForeColor = System.Drawing.Color.Black;
            this.lbl_preco_venda2.Location = new System.Drawing.Point(10, 20);
            this.lbl_preco_venda2.Name = "lbl_preco_venda2";
            this.lbl_preco_venda2.Size = new System.Drawing.Size(89, 19);
            this.lbl_preco_venda2.TabIndex = 137;
            this.lbl_preco_venda2.Text = "Preço Venda 2 -";
            this.lbl_preco_venda2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox7
            // 
            this.groupBox7.BackColor = System.Drawing.Color.AntiqueWhite;
            this.groupBox7.Controls.Add(this.ctl_preco_especial);
            this.groupBox7.Controls.Add(this.ctl_preco_atacado);
            this.groupBox7.Controls.Add(this.ctl_preco_minimo);
            this.groupBox7.Controls.Add(this.ctl_preco_venda);
            this.groupBox7.Controls.Add(this.lbl_preco_especial);
            this.groupBox7.Controls.Add(this.lbl_preco_atacado);
            this.groupBox7.Controls.Add(this.lbl_preco_minimo);
            this.groupBox7.Controls.Add(this.lbl_preco_venda);
            this.groupBox7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox7.Location = new System.Drawing.Point(441, 11);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(180, 102);
            this.groupBox7.TabIndex = 21;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Preços de Venda";
            // 
            // ctl_preco_especial
            // 
            this.ctl_preco_especial.CustomFormat = "0:0";
            this.ctl_preco_especial.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.ctl_preco_especial.Location = new System.Drawing.Point(110, 80);
            this.ctl_preco_especial.Name = "ctl_preco_especial";
            this.ctl_preco_especial.Size = new System.Drawing.Size(62, 20);
            this.ctl_preco_especial.TabIndex = 3;
            this.ctl_preco_especial.Text = "0,00";
            this.ctl_preco_especial.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_preco_atacado
            // 
            this.ctl_preco_atacado.CustomFormat = "0:0";
            this.ctl_preco_atacado.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.ctl_preco_atacado.Location = new System.Drawing.Point(110, 59);
            this.ctl_preco_atacado.Name = "ctl_preco_atacado";
            this.ctl_preco_atacado.Size = new System.Drawing.Size(62, 20);
            this.ctl_preco_atacado.TabIndex = 2;
            this.ctl_preco_atacado.Text = "0,00";
            this.ctl_preco_atacado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_preco_minimo
            // 
            this.ctl_preco_minimo.CustomFormat = "0:0";
            this.ctl_preco_minimo.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.ctl_preco_minimo.Location = new System.Drawing.Point(110, 40);
            this.ctl_preco_minimo.Name = "ctl_preco_minimo";
            this.ctl_preco_minimo.Size = new System.Drawing.Size(62, 20);
            this.ctl_preco_minimo.TabIndex = 1;
            this.ctl_preco_minimo.Text = "0,00";
            this.ctl_preco_minimo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_preco_venda
            // 
            this.ctl_preco_venda.CustomFormat = "0:0";
            this.ctl_preco_venda.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_preco_venda.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.ctl_preco_venda.Location = new System.Drawing.Point(110, 18);
            this.ctl_preco_venda.Name = "ctl_preco_venda";
            this.ctl_preco_venda.Size = new System.Drawing.Size(62, 20);
            this.ctl_preco_venda.TabIndex = 0;
            this.ctl_preco_venda.Text = "0,00";
            this.ctl_preco_venda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_preco_venda.Enter += new System.EventHandler(this.ctl_preco_venda_Enter);
            this.ctl_preco_venda.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_preco_venda_KeyDown);
            this.ctl_preco_venda.Leave += new System.EventHandler(this.ctl_preco_venda_Leave);
            // 
            // lbl_preco_especial
            // 
            this.lbl_preco_especial.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_preco_especial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_preco_especial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_preco_especial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_preco_especial.ForeColor = System.Drawing.Color.Black;
            this.lbl_preco_especial.Location = new System.Drawing.Point(10, 81);
            this.lbl_preco_especial.Name = "lbl_preco_especial";
            this.lbl_preco_especial.Size = new System.Drawing.Size(97, 19);
            this.lbl_preco_especial.TabIndex = 3;
            this.lbl_preco_especial.Text = "Preço Especial";
            this.lbl_preco_especial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_preco_atacado
            // 
            this.lbl_preco_atacado.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_preco_atacado.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_preco_atacado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_preco_atacado.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_preco_atacado.ForeColor = System.Drawing.Color.Black;
            this.lbl_preco_atacado.Location = new System.Drawing.Point(10, 60);
            this.lbl_preco_atacado.Name = "lbl_preco_atacado";
            this.lbl_preco_atacado.Size = new System.Drawing.Size(97, 19);
            this.lbl_preco_atacado.TabIndex = 2;
            this.lbl_preco_atacado.Text = "Preço Atacado";
            this.lbl_preco_atacado.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_preco_minimo
            // 
            this.lbl_preco_minimo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_preco_minimo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_preco_minimo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_preco_minimo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_preco_minimo.ForeColor = System.Drawing.Color.Black;
            this.lbl_preco_minimo.Location = new System.Drawing.Point(10, 40);
            this.lbl_preco_minimo.Name = "lbl_preco_minimo";
            this.lbl_preco_minimo.Size = new System.Drawing.Size(97, 19);
            this.lbl_preco_minimo.TabIndex = 1;
            this.lbl_preco_minimo.Text = "Preço Mínimo";
            this.lbl_preco_minimo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_preco_venda
            // 
            this.lbl_preco_venda.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lbl_preco_venda.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_preco_venda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_preco_venda.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_preco_venda.ForeColor = System.Drawing.Color.Black;
            this.lbl_preco_venda.Location = new System.Drawing.Point(10, 19);
            this.lbl_preco_venda.Name = "lbl_preco_venda";
            this.lbl_preco_venda.Size = new System.Drawing.Size(97, 19);
            this.lbl_preco_venda.TabIndex = 0;
            this.lbl_preco_venda.Text = "Preço Venda";
            this.lbl_preco_venda.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_percentual_st
            // 
            this.ctl_percentual_st.CustomFormat = "0:0";
            this.ctl_percentual_st.Format = MaskedNumberUpDown.MaskedNumberFormat.Percent;
            this.ctl_percentual_st.Location = new System.Drawing.Point(138, 322);
            this.ctl_percentual_st.Name = "ctl_percentual_st";
            this.ctl_percentual_st.Size = new System.Drawing.Size(40, 20);
            this.ctl_percentual_st.TabIndex = 14;
            this.ctl_percentual_st.Text = "0,00%";
            this.ctl_percentual_st.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_percentual_st.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_percentual_st_KeyDown);
            // 
            // txtValorSeguro
            // 
            this.txtValorSeguro.CustomFormat = "0:0";
            this.txtValorSeguro.Enabled = false;
            this.txtValorSeguro.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.txtValorSeguro.Location = new System.Drawing.Point(178, 279);
            this.txtValorSeguro.Name = "txtValorSeguro";
            this.txtValorSeguro.Size = new System.Drawing.Size(48, 20);
            this.txtValorSeguro.TabIndex = 12;
            this.txtValorSeguro.Text = "0,00";
            this.txtValorSeguro.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtValorDespesas
            // 
            this.txtValorDespesas.CustomFormat = "0:0";
            this.txtValorDespesas.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.txtValorDespesas.Location = new System.Drawing.Point(178, 238);
            this.txtValorDespesas.Name = "txtValorDespesas";
            this.txtValorDespesas.Size = new System.Drawing.Size(48, 20);
            this.txtValorDespesas.TabIndex = 11;
            this.txtValorDespesas.Text = "0,00";
            this.txtValorDespesas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValorDespesas.Leave += new System.EventHandler(this.txtValorDespesas_Leave);
            // 
            // txtValorIpi
            // 
            this.txtValorIpi.CustomFormat = "0:0";
            this.txtValorIpi.Enabled = false;
            this.txtValorIpi.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.txtValorIpi.Location = new System.Drawing.Point(178, 218);
            this.txtValorIpi.Name = "txtValorIpi";
            this.txtValorIpi.Size = new System.Drawing.Size(48, 20);
            this.txtValorIpi.TabIndex = 9;
            this.txtValorIpi.Text = "0,00";
            this.txtValorIpi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtValorFrete
            // 
            this.txtValorFrete.CustomFormat = "0:0";
            this.txtValorFrete.Enabled = false;
            this.txtValorFrete.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.txtValorFrete.Location = new System.Drawing.Point(178, 197);
            this.txtValorFrete.Name = "txtValorFrete";
            this.txtValorFrete.Size = new System.Drawing.Size(48, 20);
            this.txtValorFrete.TabIndex = 8;
            this.txtValorFrete.Text = "0,00";
            this.txtValorFrete.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_valor_ipi
            // 
            this.ctl_valor_ipi.CustomFormat = "0:0";
            this.ctl_valor_ipi.Format = MaskedNumberUpDown.MaskedNumberFormat.Percent;
            this.ctl_valor_ipi.Location = new System.Drawing.Point(136, 218);
            this.ctl_valor_ipi.Name = "ctl_valor_ipi";
            this.ctl_valor_ipi.Size = new System.Drawing.Size(42, 20);
            this.ctl_valor_ipi.TabIndex = 9;
            this.ctl_valor_ipi.Text = "0,00%";
            this.ctl_valor_ipi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_valor_ipi.TextChanged += new System.EventHandler(this.txtIpi_TextChanged);
            this.ctl_valor_ipi.Leave += new System.EventHandler(this.txtIpi_Leave);
            // 
            // ctl_valor_seguro
            // 
            this.ctl_valor_seguro.CustomFormat = "0:0";
            this.ctl_valor_seguro.Format = MaskedNumberUpDown.MaskedNumberFormat.Percent;
            this.ctl_valor_seguro.Location = new System.Drawing.Point(136, 279);
            this.ctl_valor_seguro.Name = "ctl_valor_seguro";
            this.ctl_valor_seguro.Size = new System.Drawing.Size(42, 20);
            this.ctl_valor_seguro.TabIndex = 12;
            this.ctl_valor_seguro.Text = "0,00%";
            this.ctl_valor_seguro.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_valor_seguro.TextChanged += new System.EventHandler(this.txtSeguro_TextChanged);
            this.ctl_valor_seguro.Leave += new System.EventHandler(this.txtSeguro_Leave);
            // 
            // ctl_valor_antecipacaoparcial
            // 
            this.ctl_valor_antecipacaoparcial.CustomFormat = "0:0";
            this.ctl_valor_antecipacaoparcial.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.ctl_valor_antecipacaoparcial.Location = new System.Drawing.Point(137, 258);
            this.ctl_valor_antecipacaoparcial.Name = "ctl_valor_antecipacaoparcial";
            this.ctl_valor_antecipacaoparcial.Size = new System.Drawing.Size(89, 20);
            this.ctl_valor_antecipacaoparcial.TabIndex = 11;
            this.ctl_valor_antecipacaoparcial.Text = "0,00";
            this.ctl_valor_antecipacaoparcial.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtValorCofins
            // 
            this.txtValorCofins.CustomFormat = "0:0";
            this.txtValorCofins.Enabled = false;
            this.txtValorCofins.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.txtValorCofins.Location = new System.Drawing.Point(178, 142);
            this.txtValorCofins.Name = "txtValorCofins";
            this.txtValorCofins.Size = new System.Drawing.Size(48, 20);
            this.txtValorCofins.TabIndex = 6;
            this.txtValorCofins.Text = "0,00";
            this.txtValorCofins.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtValorPis
            // 
            this.txtValorPis.CustomFormat = "0:0";
            this.txtValorPis.Enabled = false;
            this.txtValorPis.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.txtValorPis.Location = new System.Drawing.Point(178, 123);
            this.txtValorPis.Name = "txtValorPis";
            this.txtValorPis.Size = new System.Drawing.Size(48, 20);
            this.txtValorPis.TabIndex = 5;
            this.txtValorPis.Text = "0,00";
            this.txtValorPis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_valor_despesas
            // 
            this.ctl_valor_despesas.CustomFormat = "0:0";
            this.ctl_valor_despesas.Format = MaskedNumberUpDown.MaskedNumberFormat.Percent;
            this.ctl_valor_despesas.Location = new System.Drawing.Point(136, 238);
            this.ctl_valor_despesas.Name = "ctl_valor_despesas";
            this.ctl_valor_despesas.Size = new System.Drawing.Size(42, 20);
            this.ctl_valor_despesas.TabIndex = 10;
            this.ctl_valor_despesas.Text = "0,00%";
            this.ctl_valor_despesas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_valor_despesas.TextChanged += new System.EventHandler(this.txtDespesas_TextChanged);
            this.ctl_valor_despesas.Leave += new System.EventHandler(this.txtDespesas_Leave);
            // 
            // txtValorIcms
            // 
            this.txtValorIcms.CustomFormat = "0:0";
            this.txtValorIcms.Enabled = false;
            this.txtValorIcms.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.txtValorIcms.Location = new System.Drawing.Point(178, 104);
            this.txtValorIcms.Name = "txtValorIcms";
            this.txtValorIcms.Size = new System.Drawing.Size(48, 20);
            this.txtValorIcms.TabIndex = 4;
            this.txtValorIcms.Text = "0,00";
            this.txtValorIcms.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_valor_frete
            // 
            this.ctl_valor_frete.CustomFormat = "0:0";
            this.ctl_valor_frete.Format = MaskedNumberUpDown.MaskedNumberFormat.Percent;
            this.ctl_valor_frete.Location = new System.Drawing.Point(136, 197);
            this.ctl_valor_frete.Name = "ctl_valor_frete";
            this.ctl_valor_frete.Size = new System.Drawing.Size(42, 20);
            this.ctl_valor_frete.TabIndex = 8;
            this.ctl_valor_frete.Text = "0,00%";
            this.ctl_valor_frete.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_valor_frete.TextChanged += new System.EventHandler(this.txtFrete_TextChanged);
            this.ctl_valor_frete.Leave += new System.EventHandler(this.txtFrete_Leave);
            // 
            // ctl_cofins_credito
            // 
            this.ctl_cofins_credito.CustomFormat = "0:0";
            this.ctl_cofins_credito.Format = MaskedNumberUpDown.MaskedNumberFormat.Percent;
            this.ctl_cofins_credito.Location = new System.Drawing.Point(136, 142);
            this.ctl_cofins_credito.Name = "ctl_cofins_credito";
            this.ctl_cofins_credito.Size = new System.Drawing.Size(42, 20);
            this.ctl_cofins_credito.TabIndex = 6;
            this.ctl_cofins_credito.Text = "0,00%";
            this.ctl_cofins_credito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_cofins_credito.TextChanged += new System.EventHandler(this.txtCofinsCredito_TextChanged);
            this.ctl_cofins_credito.Leave += new System.EventHandler(this.txtCofinsCredito_Leave);
            // 
            // ctl_pis_credito
            // 
            this.ctl_pis_credito.CustomFormat = "0:0";
            this.ctl_pis_credito.Format = MaskedNumberUpDown.MaskedNumberFormat.Percent;
            this.ctl_pis_credito.Location = new System.Drawing.Point(136, 124);
            this.ctl_pis_credito.Name = "ctl_pis_credito";
            this.ctl_pis_credito.Size = new System.Drawing.Size(42, 20);
            this.ctl_pis_credito.TabIndex = 5;
            this.ctl_pis_credito.Text = "0,00%";
            this.ctl_pis_credito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_pis_credito.TextChanged += new System.EventHandler(this.txtPisCredito_TextChanged);
            this.ctl_pis_credito.Leave += new System.EventHandler(this.txtPisCredito_Leave);
            // 
            // ctl_icms_credito
            // 
            this.ctl_icms_credito.CustomFormat = "0:0";
            this.ctl_icms_credito.Format = MaskedNumberUpDown.MaskedNumberFormat.Percent;
            this.ctl_icms_credito.Location = new System.Drawing.Point(136, 104);
            this.ctl_icms_credito.Name = "ctl_icms_credito";
            this.ctl_icms_credito.Size = new System.Drawing.Size(42, 20);
            this.ctl_icms_credito.TabIndex = 4;
            this.ctl_icms_credito.Text = "0,00%";
            this.ctl_icms_credito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_icms_credito.TextChanged += new System.EventHandler(this.txtIcmsCredito_TextChanged);
            this.ctl_icms_credito.Leave += new System.EventHandler(this.txtIcmsCredito_Leave);
            // 
            // ctl_desconto
            // 
            this.ctl_desconto.CustomFormat = "0:0";
            this.ctl_desconto.Format = MaskedNumberUpDown.MaskedNumberFormat.Percent;
            this.ctl_desconto.Location = new System.Drawing.Point(136, 47);
            this.ctl_desconto.Name = "ctl_desconto";
            this.ctl_desconto.Size = new System.Drawing.Size(90, 20);
            this.ctl_desconto.TabIndex = 2;
            this.ctl_desconto.Text = "0,00%";
            this.ctl_desconto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_desconto.Leave += new System.EventHandler(this.txtDesconto_Leave_1);
            // 
            // ctl_custo_fornecedor1
            // 
            this.ctl_custo_fornecedor1.CustomFormat = "0:0";
            this.ctl_custo_fornecedor1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_custo_fornecedor1.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.ctl_custo_fornecedor1.Location = new System.Drawing.Point(136, 28);
            this.ctl_custo_fornecedor1.Name = "ctl_custo_fornecedor1";
            this.ctl_custo_fornecedor1.Size = new System.Drawing.Size(90, 20);
            this.ctl_custo_fornecedor1.TabIndex = 1;
            this.ctl_custo_fornecedor1.Text = "0,00";
            this.ctl_custo_fornecedor1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_custo_fornecedor1.TextChanged += new System.EventHandler(this.ctl_custo_fornecedor1_TextChanged);
            // 
            // txtTotalDebitos
            // 
            this.txtTotalDebitos.CustomFormat = "0:0";
            this.txtTotalDebitos.Enabled = false;
            this.txtTotalDebitos.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.txtTotalDebitos.Location = new System.Drawing.Point(137, 360);
            this.txtTotalDebitos.Name = "txtTotalDebitos";
            this.txtTotalDebitos.Size = new System.Drawing.Size(89, 20);
            this.txtTotalDebitos.TabIndex = 16;
            this.txtTotalDebitos.Text = "0,00";
            this.txtTotalDebitos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalDebitos.TextChanged += new System.EventHandler(this.txtTotalDebitos_TextChanged);
            // 
            // label88
            // 
            this.label88.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label88.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label88.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label88.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label88.ForeColor = System.Drawing.Color.Black;
            this.label88.Location = new System.Drawing.Point(5, 360);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(129, 19);
            this.label88.TabIndex = 186;
            this.label88.Text = "Total dos Débitos ";
            this.label88.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label87
            // 
            this.label87.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label87.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label87.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label87.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label87.ForeColor = System.Drawing.Color.Black;
            this.label87.Location = new System.Drawing.Point(7, 181);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(219, 18);
            this.label87.TabIndex = 185;
            this.label87.Text = "Débitos";
            this.label87.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtTotalCreditos
            // 
            this.txtTotalCreditos.CustomFormat = "0:0";
            this.txtTotalCreditos.Enabled = false;
            this.txtTotalCreditos.Format = MaskedNumberUpDown.MaskedNumberFormat.Decimal;
            this.txtTotalCreditos.Location = new System.Drawing.Point(136, 161);
            this.txtTotalCreditos.Name = "txtTotalCreditos";
            this.txtTotalCreditos.Size = new System.Drawing.Size(90, 20);
            this.txtTotalCreditos.TabIndex = 7;
            this.txtTotalCreditos.Text = "0,00";
            this.txtTotalCreditos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label86
            // 
            this.label86.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label86.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label86.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label86.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label86.ForeColor = System.Drawing.Color.Black;
            this.label86.Location = new System.Drawing.Point(6, 162);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(129, 19);
            this.label86.TabIndex = 183;
            this.label86.Text = "Total dos Créditos ";
            this.label86.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label85
            // 
            this.label85.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label85.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label85.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label85.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label85.ForeColor = System.Drawing.Color.Black;
            this.label85.Location = new System.Drawing.Point(7, 86);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(219, 18);
            this.label85.TabIndex = 182;
            this.label85.Text = "Créditos";
            this.label85.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCustoDesconto
            // 
            this.lblCustoDesconto.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblCustoDesconto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCustoDesconto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCustoDesconto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCustoDesconto.ForeColor = System.Drawing.Color.Black;
            this.lblCustoDesconto.Location = new System.Drawing.Point(6, 67);
            this.lblCustoDesconto.Name = "lblCustoDesconto";
            this.lblCustoDesconto.Size = new System.Drawing.Size(129, 19);
            this.lblCustoDesconto.TabIndex = 181;
            this.lblCustoDesconto.Text = "Custo c/Desconto";
            this.lblCustoDesconto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_custo_fornecedor1
            // 
            this.lbl_custo_fornecedor1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_custo_fornecedor1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_custo_fornecedor1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_custo_fornecedor1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_custo_fornecedor1.ForeColor = System.Drawing.Color.Black;
            this.lbl_custo_fornecedor1.Location = new System.Drawing.Point(6, 28);
            this.lbl_custo_fornecedor1.Name = "lbl_custo_fornecedor1";
            this.lbl_custo_fornecedor1.Size = new System.Drawing.Size(129, 19);
            this.lbl_custo_fornecedor1.TabIndex = 179;
            this.lbl_custo_fornecedor1.Text = "Pr. de Custo (Und.)";
            this.lbl_custo_fornecedor1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_custo_liquido
            // 
            this.lbl_custo_liquido.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lbl_custo_liquido.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_custo_liquido.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_custo_liquido.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_custo_liquido.ForeColor = System.Drawing.Color.Black;
            this.lbl_custo_liquido.Location = new System.Drawing.Point(5, 400);
            this.lbl_custo_liquido.Name = "lbl_custo_liquido";
            this.lbl_custo_liquido.Size = new System.Drawing.Size(129, 19);
            this.lbl_custo_liquido.TabIndex = 167;
            this.lbl_custo_liquido.Text = "Custo Líquido";
            this.lbl_custo_liquido.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_valor_st
            // 
            this.lbl_valor_st.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_valor_st.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_valor_st.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_valor_st.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_valor_st.ForeColor = System.Drawing.Color.Black;
            this.lbl_valor_st.Location = new System.Drawing.Point(6, 323);
            this.lbl_valor_st.Name = "lbl_valor_st";
            this.lbl_valor_st.Size = new System.Drawing.Size(129, 19);
            this.lbl_valor_st.TabIndex = 165;
            this.lbl_valor_st.Text = "Subst. Trib.";
            this.lbl_valor_st.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_valor_bonificacao
            // 
            this.lbl_valor_bonificacao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_valor_bonificacao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_valor_bonificacao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_valor_bonificacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_valor_bonificacao.ForeColor = System.Drawing.Color.Black;
            this.lbl_valor_bonificacao.Location = new System.Drawing.Point(5, 380);
            this.lbl_valor_bonificacao.Name = "lbl_valor_bonificacao";
            this.lbl_valor_bonificacao.Size = new System.Drawing.Size(129, 19);
            this.lbl_valor_bonificacao.TabIndex = 163;
            this.lbl_valor_bonificacao.Text = "Bonificação (R$)";
            this.lbl_valor_bonificacao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_valor_antecipacaoparcial
            // 
            this.lbl_valor_antecipacaoparcial.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_valor_antecipacaoparcial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_valor_antecipacaoparcial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_valor_antecipacaoparcial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_valor_antecipacaoparcial.ForeColor = System.Drawing.Color.Black;
            this.lbl_valor_antecipacaoparcial.Location = new System.Drawing.Point(6, 257);
            this.lbl_valor_antecipacaoparcial.Name = "lbl_valor_antecipacaoparcial";
            this.lbl_valor_antecipacaoparcial.Size = new System.Drawing.Size(129, 19);
            this.lbl_valor_antecipacaoparcial.TabIndex = 161;
            this.lbl_valor_antecipacaoparcial.Text = "Antecipação Parcial (R$)";
            this.lbl_valor_antecipacaoparcial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_valor_seguro
            // 
            this.lbl_valor_seguro.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_valor_seguro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_valor_seguro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_valor_seguro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_valor_seguro.ForeColor = System.Drawing.Color.Black;
            this.lbl_valor_seguro.Location = new System.Drawing.Point(6, 278);
            this.lbl_valor_seguro.Name = "lbl_valor_seguro";
            this.lbl_valor_seguro.Size = new System.Drawing.Size(129, 19);
            this.lbl_valor_seguro.TabIndex = 159;
            this.lbl_valor_seguro.Text = "Seguro ";
            this.lbl_valor_seguro.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_valor_ipi
            // 
            this.lbl_valor_ipi.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_valor_ipi.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_valor_ipi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_valor_ipi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_valor_ipi.ForeColor = System.Drawing.Color.Black;
            this.lbl_valor_ipi.Location = new System.Drawing.Point(6, 216);
            this.lbl_valor_ipi.Name = "lbl_valor_ipi";
            this.lbl_valor_ipi.Size = new System.Drawing.Size(129, 19);
            this.lbl_valor_ipi.TabIndex = 157;
            this.lbl_valor_ipi.Text = "IPI ";
            this.lbl_valor_ipi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_valor_despesas
            // 
            this.lbl_valor_despesas.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_valor_despesas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_valor_despesas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_valor_despesas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_valor_despesas.ForeColor = System.Drawing.Color.Black;
            this.lbl_valor_despesas.Location = new System.Drawing.Point(6, 237);
            this.lbl_valor_despesas.Name = "lbl_valor_despesas";
            this.lbl_valor_despesas.Size = new System.Drawing.Size(129, 19);
            this.lbl_valor_despesas.TabIndex = 156;
            this.lbl_valor_despesas.Text = "Desp.  Acessórias ";
            this.lbl_valor_despesas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_valor_frete
            // 
            this.lbl_valor_frete.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_valor_frete.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_valor_frete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_valor_frete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_valor_frete.ForeColor = System.Drawing.Color.Black;
            this.lbl_valor_frete.Location = new System.Drawing.Point(6, 196);
            this.lbl_valor_frete.Name = "lbl_valor_frete";
            this.lbl_valor_frete.Size = new System.Drawing.Size(129, 19);
            this.lbl_valor_frete.TabIndex = 153;
            this.lbl_valor_frete.Text = "Frete ";
            this.lbl_valor_frete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_cofins_credito
            // 
            this.lbl_cofins_credito.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cofins_credito.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cofins_credito.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cofins_credito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cofins_credito.ForeColor = System.Drawing.Color.Black;
            this.lbl_cofins_credito.Location = new System.Drawing.Point(6, 142);
            this.lbl_cofins_credito.Name = "lbl_cofins_credito";
            this.lbl_cofins_credito.Size = new System.Drawing.Size(129, 19);
            this.lbl_cofins_credito.TabIndex = 151;
            this.lbl_cofins_credito.Text = "COFINS Crédito";
            this.lbl_cofins_credito.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_pis_credito
            // 
            this.lbl_pis_credito.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_pis_credito.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_pis_credito.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_pis_credito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_pis_credito.ForeColor = System.Drawing.Color.Black;
            this.lbl_pis_credito.Location = new System.Drawing.Point(6, 123);
            this.lbl_pis_credito.Name = "lbl_pis_credito";
            this.lbl_pis_credito.Size = new System.Drawing.Size(129, 19);
            this.lbl_pis_credito.TabIndex = 149;
            this.lbl_pis_credito.Text = "PIS Crédito";
            this.lbl_pis_credito.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_icms_credito
            // 
            this.lbl_icms_credito.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_icms_credito.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_icms_credito.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_icms_credito.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_icms_credito.ForeColor = System.Drawing.Color.Black;
            this.lbl_icms_credito.Location = new System.Drawing.Point(6, 104);
            this.lbl_icms_credito.Name = "lbl_icms_credito";
            this.lbl_icms_credito.Size = new System.Drawing.Size(129, 19);
            this.lbl_icms_credito.TabIndex = 147;
            this.lbl_icms_credito.Text = "ICMS Crédito";
            this.lbl_icms_credito.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_desconto
            // 
            this.lbl_desconto.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_desconto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_desconto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_desconto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_desconto.ForeColor = System.Drawing.Color.Black;
            this.lbl_desconto.Location = new System.Drawing.Point(6, 47);
            this.lbl_desconto.Name = "lbl_desconto";
            this.lbl_desconto.Size = new System.Drawing.Size(129, 19);
            this.lbl_desconto.TabIndex = 146;
            this.lbl_desconto.Text = "Desconto";
            this.lbl_desconto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabEstoque
            // 
            this.tabEstoque.BackColor = System.Drawing.Color.LightGray;
            this.tabEstoque.Controls.Add(this.btnImprimirMovEstoque);
            this.tabEstoque.Controls.Add(this.ctl_saldo_estoque);
            this.tabEstoque.Controls.Add(this.label18);
            this.tabEstoque.Controls.Add(this.ctl_total_entradas);
            this.tabEstoque.Controls.Add(this.ctl_total_saidas);
            this.tabEstoque.Controls.Add(this.label15);
            this.tabEstoque.Controls.Add(this.label11);
            this.tabEstoque.Controls.Add(this.btnReprocessarEstoque);
            this.tabEstoque.Controls.Add(this.groupBox15);
            this.tabEstoque.Controls.Add(this.groupBox13);
            this.tabEstoque.Controls.Add(this.groupBox14);
            this.tabEstoque.Controls.Add(this.label22);
            this.tabEstoque.Controls.Add(this.label21);
            this.tabEstoque.Controls.Add(this.txtEstoqueIdeal);
            this.tabEstoque.Controls.Add(this.txtEstoqueMinimo);
            this.tabEstoque.Location = new System.Drawing.Point(4, 22);
            this.tabEstoque.Name = "tabEstoque";
            this.tabEstoque.Padding = new System.Windows.Forms.Padding(3);
            this.tabEstoque.Size = new System.Drawing.Size(978, 420);
            this.tabEstoque.TabIndex = 6;
            this.tabEstoque.Text = "Estoque";
            // 
            // btnImprimirMovEstoque
            // 
            this.btnImprimirMovEstoque.Location = new System.Drawing.Point(824, 387);
            this.btnImprimirMovEstoque.Name = "btnImprimirMovEstoque";
            this.btnImprimirMovEstoque.Size = new System.Drawing.Size(139, 23);
            this.btnImprimirMovEstoque.TabIndex = 1582;
            this.btnImprimirMovEstoque.Text = "Imprimir";
            this.btnImprimirMovEstoque.UseVisualStyleBackColor = true;
            this.btnImprimirMovEstoque.Click += new System.EventHandler(this.btnImprimirMovEstoque_Click);
            // 
            // ctl_saldo_estoque
            // 
            this.ctl_saldo_estoque.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ctl_saldo_estoque.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctl_saldo_estoque.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctl_saldo_estoque.ForeColor = System.Drawing.Color.Black;
            this.ctl_saldo_estoque.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.ctl_saldo_estoque.Location = new System.Drawing.Point(104, 326);
            this.ctl_saldo_estoque.Name = "ctl_saldo_estoque";
            this.ctl_saldo_estoque.Size = new System.Drawing.Size(67, 20);
            this.ctl_saldo_estoque.TabIndex = 1581;
            this.ctl_saldo_estoque.Text = "0";
            this.ctl_saldo_estoque.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label18.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label18.Location = new System.Drawing.Point(7, 326);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(92, 20);
            this.label18.TabIndex = 1580;
            this.label18.Text = "Saldo";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_total_entradas
            // 
            this.ctl_total_entradas.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ctl_total_entradas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctl_total_entradas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctl_total_entradas.ForeColor = System.Drawing.Color.Black;
            this.ctl_total_entradas.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.ctl_total_entradas.Location = new System.Drawing.Point(104, 286);
            this.ctl_total_entradas.Name = "ctl_total_entradas";
            this.ctl_total_entradas.Size = new System.Drawing.Size(67, 20);
            this.ctl_total_entradas.TabIndex = 1579;
            this.ctl_total_entradas.Text = "0";
            this.ctl_total_entradas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_total_entradas.TextChanged += new System.EventHandler(this.ctl_total_entradas_TextChanged);
            // 
            // ctl_total_saidas
            // 
            this.ctl_total_saidas.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ctl_total_saidas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctl_total_saidas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctl_total_saidas.ForeColor = System.Drawing.Color.Black;
            this.ctl_total_saidas.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.ctl_total_saidas.Location = new System.Drawing.Point(104, 306);
            this.ctl_total_saidas.Name = "ctl_total_saidas";
            this.ctl_total_saidas.Size = new System.Drawing.Size(67, 20);
            this.ctl_total_saidas.TabIndex = 1578;
            this.ctl_total_saidas.Text = "0";
            this.ctl_total_saidas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_total_saidas.TextChanged += new System.EventHandler(this.ctl_total_saidas_TextChanged);
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label15.Location = new System.Drawing.Point(7, 306);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(92, 20);
            this.label15.TabIndex = 1577;
            this.label15.Text = "Saidas";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label11.Location = new System.Drawing.Point(7, 286);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(92, 20);
            this.label11.TabIndex = 1576;
            this.label11.Text = "Entradas";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnReprocessarEstoque
            // 
            this.btnReprocessarEstoque.Location = new System.Drawing.Point(7, 362);
            this.btnReprocessarEstoque.Name = "btnReprocessarEstoque";
            this.btnReprocessarEstoque.Size = new System.Drawing.Size(164, 27);
            this.btnReprocessarEstoque.TabIndex = 1575;
            this.btnReprocessarEstoque.Text = "Reprocessar Estoque";
            this.btnReprocessarEstoque.UseVisualStyleBackColor = true;
            this.btnReprocessarEstoque.Click += new System.EventHandler(this.btnReprocessarEstoque_Click);
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.label113);
            this.groupBox15.Controls.Add(this.label112);
            this.groupBox15.Controls.Add(this.txtDataFinal);
            this.groupBox15.Controls.Add(this.txtDataInicial);
            this.groupBox15.Location = new System.Drawing.Point(7, 147);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(164, 67);
            this.groupBox15.TabIndex = 100;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Período";
            // 
            // label113
            // 
            this.label113.AutoSize = true;
            this.label113.Location = new System.Drawing.Point(84, 19);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(29, 13);
            this.label113.TabIndex = 102;
            this.label113.Text = "Final";
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(9, 20);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(34, 13);
            this.label112.TabIndex = 101;
            this.label112.Text = "Inicial";
            // 
            // txtDataFinal
            // 
            this.txtDataFinal.Location = new System.Drawing.Point(87, 35);
            this.txtDataFinal.Mask = "00/00/0000";
            this.txtDataFinal.Name = "txtDataFinal";
            this.txtDataFinal.Size = new System.Drawing.Size(69, 20);
            this.txtDataFinal.TabIndex = 100;
            this.txtDataFinal.ValidatingType = typeof(System.DateTime);
            this.txtDataFinal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDataFinal_KeyDown);
            // 
            // txtDataInicial
            // 
            this.txtDataInicial.Location = new System.Drawing.Point(12, 35);
            this.txtDataInicial.Mask = "00/00/0000";
            this.txtDataInicial.Name = "txtDataInicial";
            this.txtDataInicial.Size = new System.Drawing.Size(69, 20);
            this.txtDataInicial.TabIndex = 99;
            this.txtDataInicial.ValidatingType = typeof(System.DateTime);
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.gridMovimentaEstoque);
            this.groupBox13.Location = new System.Drawing.Point(178, 147);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(794, 239);
            this.groupBox13.TabIndex = 96;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Movimentação Estoque";
        }
    }
}
