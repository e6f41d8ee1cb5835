/*
 * Sets position, size, font, default text and event handlers for the controls on the purchase
 * history, sales history, purchase order, nutrition, statistics, store-movement and medication
 * tabs.
 */
using DAO;
using System;
using System.Drawing;
using System.Windows.Forms;
using FORMSPADRAO;
using MaskedNumber;
using UTEIS;
using POJOS;
using LORMEVIO;
using Newtonsoft.Json;
using DB;
using System.Collections.Generic;
using LormeVio;
using ACBrFrameworkHelper;
using LORMEVIO.Util;
using LORMEVIO.NFeNamespace;
using GTINServices;
using LORMEVIO.Util.Jason;

using ESTOQUE.Relatorios;

namespace ESTOQUE
{
    public partial class FrmProdutoDetalhe : FrmCadPadraoDetalhes
    {

        /// <summary>
        /// The controls must already be constructed before this runs, because it only sets
        /// properties on existing fields and attaches handlers.
        /// </summary>
        private void InitializeComponentPart7()
        {
            this.ctl_custo_compra_periodo.AutoSize = true;
            this.ctl_custo_compra_periodo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_custo_compra_periodo.Location = new System.Drawing.Point(830, 358);
            this.ctl_custo_compra_periodo.Name = "ctl_custo_compra_periodo";
            this.ctl_custo_compra_periodo.Size = new System.Drawing.Size(19, 20);
            this.ctl_custo_compra_periodo.TabIndex = 1570;
            this.ctl_custo_compra_periodo.Text = "0";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(636, 358);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(106, 20);
            this.label13.TabIndex = 1569;
            this.label13.Text = "Custo Total:";
            // 
            // ctl_quantidade_compra_periodo
            // 
            this.ctl_quantidade_compra_periodo.AutoSize = true;
            this.ctl_quantidade_compra_periodo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_quantidade_compra_periodo.Location = new System.Drawing.Point(230, 358);
            this.ctl_quantidade_compra_periodo.Name = "ctl_quantidade_compra_periodo";
            this.ctl_quantidade_compra_periodo.Size = new System.Drawing.Size(19, 20);
            this.ctl_quantidade_compra_periodo.TabIndex = 1568;
            this.ctl_quantidade_compra_periodo.Text = "0";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(36, 358);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(152, 20);
            this.label12.TabIndex = 1567;
            this.label12.Text = "Quantidade Total:";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.LightGray;
            this.groupBox1.Controls.Add(this.pictureBox6);
            this.groupBox1.Controls.Add(this.ctl_fornecedor_id);
            this.groupBox1.Controls.Add(this.lblFornecedor);
            this.groupBox1.Controls.Add(this.txtCompra);
            this.groupBox1.Controls.Add(this.ctl_quantidade);
            this.groupBox1.Controls.Add(this.lblEmissao);
            this.groupBox1.Controls.Add(this.lbl_quantidade);
            this.groupBox1.Controls.Add(this.lbl_fornecedor_id);
            this.groupBox1.Controls.Add(this.txtNotaEntrada);
            this.groupBox1.Controls.Add(this.label35);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(360, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(612, 80);
            this.groupBox1.TabIndex = 193;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dados da Última Compra";
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.pictureBox6.Location = new System.Drawing.Point(587, 14);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(19, 17);
            this.pictureBox6.TabIndex = 1604;
            this.pictureBox6.TabStop = false;
            this.pictureBox6.Click += new System.EventHandler(this.pictureBox6_Click);
            // 
            // ctl_fornecedor_id
            // 
            this.ctl_fornecedor_id.Enabled = false;
            this.ctl_fornecedor_id.Location = new System.Drawing.Point(375, 45);
            this.ctl_fornecedor_id.Name = "ctl_fornecedor_id";
            this.ctl_fornecedor_id.Size = new System.Drawing.Size(52, 20);
            this.ctl_fornecedor_id.TabIndex = 194;
            this.ctl_fornecedor_id.Visible = false;
            this.ctl_fornecedor_id.TextChanged += new System.EventHandler(this.ctl_fornecedor_id_TextChanged);
            // 
            // lblFornecedor
            // 
            this.lblFornecedor.AutoSize = true;
            this.lblFornecedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFornecedor.Location = new System.Drawing.Point(262, 27);
            this.lblFornecedor.Name = "lblFornecedor";
            this.lblFornecedor.Size = new System.Drawing.Size(84, 13);
            this.lblFornecedor.TabIndex = 1603;
            this.lblFornecedor.Text = "lblFornecedor";
            // 
            // txtCompra
            // 
            this.txtCompra.Enabled = false;
            this.txtCompra.Location = new System.Drawing.Point(106, 49);
            this.txtCompra.Mask = "00/00/0000";
            this.txtCompra.Name = "txtCompra";
            this.txtCompra.Size = new System.Drawing.Size(81, 20);
            this.txtCompra.TabIndex = 100;
            this.txtCompra.ValidatingType = typeof(System.DateTime);
            // 
            // ctl_quantidade
            // 
            this.ctl_quantidade.CustomFormat = "0:0";
            this.ctl_quantidade.Enabled = false;
            this.ctl_quantidade.Format = MaskedNumber.MaskedNumberFormat.DecimalPositive;
            this.ctl_quantidade.Location = new System.Drawing.Point(265, 47);
            this.ctl_quantidade.Name = "ctl_quantidade";
            this.ctl_quantidade.Size = new System.Drawing.Size(75, 20);
            this.ctl_quantidade.TabIndex = 86;
            this.ctl_quantidade.Text = "0,00";
            this.ctl_quantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblEmissao
            // 
            this.lblEmissao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblEmissao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblEmissao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblEmissao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmissao.ForeColor = System.Drawing.Color.Black;
            this.lblEmissao.Location = new System.Drawing.Point(14, 46);
            this.lblEmissao.Name = "lblEmissao";
            this.lblEmissao.Size = new System.Drawing.Size(86, 20);
            this.lblEmissao.TabIndex = 85;
            this.lblEmissao.Text = "Data da Compra";
            this.lblEmissao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_quantidade
            // 
            this.lbl_quantidade.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_quantidade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_quantidade.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_quantidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_quantidade.ForeColor = System.Drawing.Color.Black;
            this.lbl_quantidade.Location = new System.Drawing.Point(194, 46);
            this.lbl_quantidade.Name = "lbl_quantidade";
            this.lbl_quantidade.Size = new System.Drawing.Size(65, 19);
            this.lbl_quantidade.TabIndex = 83;
            this.lbl_quantidade.Text = "Quantidade ";
            this.lbl_quantidade.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_fornecedor_id
            // 
            this.lbl_fornecedor_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_fornecedor_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_fornecedor_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_fornecedor_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_fornecedor_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_fornecedor_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_fornecedor_id.Location = new System.Drawing.Point(194, 20);
            this.lbl_fornecedor_id.Name = "lbl_fornecedor_id";
            this.lbl_fornecedor_id.Size = new System.Drawing.Size(65, 20);
            this.lbl_fornecedor_id.TabIndex = 81;
            this.lbl_fornecedor_id.Text = "Fornecedor";
            this.lbl_fornecedor_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNotaEntrada
            // 
            this.txtNotaEntrada.Enabled = false;
            this.txtNotaEntrada.FormattingEnabled = true;
            this.txtNotaEntrada.Location = new System.Drawing.Point(106, 19);
            this.txtNotaEntrada.Name = "txtNotaEntrada";
            this.txtNotaEntrada.Size = new System.Drawing.Size(81, 21);
            this.txtNotaEntrada.TabIndex = 8;
            // 
            // label35
            // 
            this.label35.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label35.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label35.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.ForeColor = System.Drawing.Color.Black;
            this.label35.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label35.Location = new System.Drawing.Point(14, 19);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(86, 20);
            this.label35.TabIndex = 79;
            this.label35.Text = "Nota Entrada";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gridHistoricoCompra
            // 
            this.gridHistoricoCompra.AllowUserToAddRows = false;
            this.gridHistoricoCompra.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridHistoricoCompra.Location = new System.Drawing.Point(3, 95);
            this.gridHistoricoCompra.Name = "gridHistoricoCompra";
            this.gridHistoricoCompra.Size = new System.Drawing.Size(969, 260);
            this.gridHistoricoCompra.TabIndex = 191;
            this.gridHistoricoCompra.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridHistoricoCompra_CellDoubleClick);
            // 
            // tabHistoricoVenda
            // 
            this.tabHistoricoVenda.BackColor = System.Drawing.Color.LightGray;
            this.tabHistoricoVenda.Controls.Add(this.btnPesquisarVenda);
            this.tabHistoricoVenda.Controls.Add(this.ctl_custo_venda_periodo);
            this.tabHistoricoVenda.Controls.Add(this.label14);
            this.tabHistoricoVenda.Controls.Add(this.ctl_quantidade_venda_periodo);
            this.tabHistoricoVenda.Controls.Add(this.label16);
            this.tabHistoricoVenda.Controls.Add(this.groupBox19);
            this.tabHistoricoVenda.Controls.Add(this.gridHistoricoVenda);
            this.tabHistoricoVenda.Location = new System.Drawing.Point(4, 22);
            this.tabHistoricoVenda.Name = "tabHistoricoVenda";
            this.tabHistoricoVenda.Padding = new System.Windows.Forms.Padding(3);
            this.tabHistoricoVenda.Size = new System.Drawing.Size(978, 420);
            this.tabHistoricoVenda.TabIndex = 16;
            this.tabHistoricoVenda.Text = "Histórico de Venda";
            this.tabHistoricoVenda.Enter += new System.EventHandler(this.tabHistoricoVenda_Enter);
            // 
            // btnPesquisarVenda
            // 
            this.btnPesquisarVenda.Location = new System.Drawing.Point(241, 21);
            this.btnPesquisarVenda.Name = "btnPesquisarVenda";
            this.btnPesquisarVenda.Size = new System.Drawing.Size(89, 24);
            this.btnPesquisarVenda.TabIndex = 1575;
            this.btnPesquisarVenda.Text = "Pesquisar";
            this.btnPesquisarVenda.UseVisualStyleBackColor = true;
            this.btnPesquisarVenda.Click += new System.EventHandler(this.btnPesquisarVenda_Click);
            // 
            // ctl_custo_venda_periodo
            // 
            this.ctl_custo_venda_periodo.AutoSize = true;
            this.ctl_custo_venda_periodo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_custo_venda_periodo.Location = new System.Drawing.Point(816, 352);
            this.ctl_custo_venda_periodo.Name = "ctl_custo_venda_periodo";
            this.ctl_custo_venda_periodo.Size = new System.Drawing.Size(19, 20);
            this.ctl_custo_venda_periodo.TabIndex = 1574;
            this.ctl_custo_venda_periodo.Text = "0";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(622, 352);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(101, 20);
            this.label14.TabIndex = 1573;
            this.label14.Text = "Valor Total:";
            // 
            // ctl_quantidade_venda_periodo
            // 
            this.ctl_quantidade_venda_periodo.AutoSize = true;
            this.ctl_quantidade_venda_periodo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_quantidade_venda_periodo.Location = new System.Drawing.Point(216, 352);
            this.ctl_quantidade_venda_periodo.Name = "ctl_quantidade_venda_periodo";
            this.ctl_quantidade_venda_periodo.Size = new System.Drawing.Size(19, 20);
            this.ctl_quantidade_venda_periodo.TabIndex = 1572;
            this.ctl_quantidade_venda_periodo.Text = "0";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(22, 352);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(152, 20);
            this.label16.TabIndex = 1571;
            this.label16.Text = "Quantidade Total:";
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.ctl_data_final_venda);
            this.groupBox19.Controls.Add(this.ctl_data_inicial_venda);
            this.groupBox19.Location = new System.Drawing.Point(11, 6);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(224, 46);
            this.groupBox19.TabIndex = 194;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Período (Data Saida)";
            // 
            // ctl_data_final_venda
            // 
            this.ctl_data_final_venda.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ctl_data_final_venda.Location = new System.Drawing.Point(114, 19);
            this.ctl_data_final_venda.Name = "ctl_data_final_venda";
            this.ctl_data_final_venda.Size = new System.Drawing.Size(95, 20);
            this.ctl_data_final_venda.TabIndex = 1575;
            this.ctl_data_final_venda.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_data_final_venda_KeyDown);
            // 
            // ctl_data_inicial_venda
            // 
            this.ctl_data_inicial_venda.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ctl_data_inicial_venda.Location = new System.Drawing.Point(13, 19);
            this.ctl_data_inicial_venda.Name = "ctl_data_inicial_venda";
            this.ctl_data_inicial_venda.Size = new System.Drawing.Size(95, 20);
            this.ctl_data_inicial_venda.TabIndex = 1574;
            this.ctl_data_inicial_venda.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_data_inicial_venda_KeyDown);
            // 
            // gridHistoricoVenda
            // 
            this.gridHistoricoVenda.AllowUserToAddRows = false;
            this.gridHistoricoVenda.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridHistoricoVenda.ContextMenuStrip = this.contextMenuStrip1;
            this.gridHistoricoVenda.Location = new System.Drawing.Point(11, 58);
            this.gridHistoricoVenda.Name = "gridHistoricoVenda";
            this.gridHistoricoVenda.Size = new System.Drawing.Size(957, 291);
            this.gridHistoricoVenda.TabIndex = 193;
            this.gridHistoricoVenda.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridHistoricoVenda_CellDoubleClick);
            this.gridHistoricoVenda.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.gridHistoricoVenda_RowPrePaint);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.processarEstoqueToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(170, 26);
            // 
            // processarEstoqueToolStripMenuItem
            // 
            this.processarEstoqueToolStripMenuItem.Name = "processarEstoqueToolStripMenuItem";
            this.processarEstoqueToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.processarEstoqueToolStripMenuItem.Text = "Processar Estoque";
            this.processarEstoqueToolStripMenuItem.Click += new System.EventHandler(this.processarEstoqueToolStripMenuItem_Click);
            // 
            // tabPedidoCompra
            // 
            this.tabPedidoCompra.Controls.Add(this.label33);
            this.tabPedidoCompra.Controls.Add(this.lbl_quantidade_pedido_compra);
            this.tabPedidoCompra.Controls.Add(this.label36);
            this.tabPedidoCompra.Controls.Add(this.btnPesquisaPedidoCompra);
            this.tabPedidoCompra.Controls.Add(this.groupBox27);
            this.tabPedidoCompra.Controls.Add(this.gridPedidoCompra);
            this.tabPedidoCompra.Location = new System.Drawing.Point(4, 22);
            this.tabPedidoCompra.Name = "tabPedidoCompra";
            this.tabPedidoCompra.Padding = new System.Windows.Forms.Padding(3);
            this.tabPedidoCompra.Size = new System.Drawing.Size(978, 420);
            this.tabPedidoCompra.TabIndex = 19;
            this.tabPedidoCompra.Text = "Pedido de Compra";
            this.tabPedidoCompra.UseVisualStyleBackColor = true;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.ForeColor = System.Drawing.Color.Red;
            this.label33.Location = new System.Drawing.Point(468, 33);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(484, 15);
            this.label33.TabIndex = 1580;
            this.label33.Text = "Obs: serão exibidos somente os Pedidos que ainda não foram dado baixa.";
            // 
            // lbl_quantidade_pedido_compra
            // 
            this.lbl_quantidade_pedido_compra.AutoSize = true;
            this.lbl_quantidade_pedido_compra.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_quantidade_pedido_compra.Location = new System.Drawing.Point(224, 379);
            this.lbl_quantidade_pedido_compra.Name = "lbl_quantidade_pedido_compra";
            this.lbl_quantidade_pedido_compra.Size = new System.Drawing.Size(19, 20);
            this.lbl_quantidade_pedido_compra.TabIndex = 1579;
            this.lbl_quantidade_pedido_compra.Text = "0";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.Location = new System.Drawing.Point(30, 379);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(152, 20);
            this.label36.TabIndex = 1578;
            this.label36.Text = "Quantidade Total:";
            // 
            // btnPesquisaPedidoCompra
            // 
            this.btnPesquisaPedidoCompra.Location = new System.Drawing.Point(254, 33);
            this.btnPesquisaPedidoCompra.Name = "btnPesquisaPedidoCompra";
            this.btnPesquisaPedidoCompra.Size = new System.Drawing.Size(89, 24);
            this.btnPesquisaPedidoCompra.TabIndex = 1577;
            this.btnPesquisaPedidoCompra.Text = "Pesquisar";
            this.btnPesquisaPedidoCompra.UseVisualStyleBackColor = true;
            this.btnPesquisaPedidoCompra.Click += new System.EventHandler(this.btnPesquisaPedidoCompra_Click);
            // 
            // groupBox27
            // 
            this.groupBox27.Controls.Add(this.ctl_data_final_pedido_compra);
            this.groupBox27.Controls.Add(this.ctl_data_inicial_pedido_compra);
            this.groupBox27.Location = new System.Drawing.Point(24, 10);
            this.groupBox27.Name = "groupBox27";
            this.groupBox27.Size = new System.Drawing.Size(224, 51);
            this.groupBox27.TabIndex = 1576;
            this.groupBox27.TabStop = false;
            this.groupBox27.Text = "Período";
            // 
            // ctl_data_final_pedido_compra
            // 
            this.ctl_data_final_pedido_compra.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ctl_data_final_pedido_compra.Location = new System.Drawing.Point(111, 27);
            this.ctl_data_final_pedido_compra.Name = "ctl_data_final_pedido_compra";
            this.ctl_data_final_pedido_compra.Size = new System.Drawing.Size(95, 20);
            this.ctl_data_final_pedido_compra.TabIndex = 1573;
            // 
            // ctl_data_inicial_pedido_compra
            // 
            this.ctl_data_inicial_pedido_compra.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ctl_data_inicial_pedido_compra.Location = new System.Drawing.Point(10, 27);
            this.ctl_data_inicial_pedido_compra.Name = "ctl_data_inicial_pedido_compra";
            this.ctl_data_inicial_pedido_compra.Size = new System.Drawing.Size(95, 20);
            this.ctl_data_inicial_pedido_compra.TabIndex = 1572;
            // 
            // gridPedidoCompra
            // 
            this.gridPedidoCompra.AllowUserToAddRows = false;
            this.gridPedidoCompra.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPedidoCompra.Location = new System.Drawing.Point(5, 81);
            this.gridPedidoCompra.Name = "gridPedidoCompra";
            this.gridPedidoCompra.Size = new System.Drawing.Size(969, 295);
            this.gridPedidoCompra.TabIndex = 1575;
            // 
            // tabNutricao
            // 
            this.tabNutricao.Controls.Add(this.ctl_valor_energetico_tabnutri);
            this.tabNutricao.Controls.Add(this.ctl_quantidade_tabnutri);
            this.tabNutricao.Controls.Add(this.ctl_produto_tabela_nutricional_id);
            this.tabNutricao.Controls.Add(this.label60);
            this.tabNutricao.Controls.Add(this.ctl_sodio);
            this.tabNutricao.Controls.Add(this.label59);
            this.tabNutricao.Controls.Add(this.ctl_fibra_alimentar);
            this.tabNutricao.Controls.Add(this.label58);
            this.tabNutricao.Controls.Add(this.ctl_gordura_trans);
            this.tabNutricao.Controls.Add(this.label56);
            this.tabNutricao.Controls.Add(this.ctl_gordura_saturada);
            this.tabNutricao.Controls.Add(this.label55);
            this.tabNutricao.Controls.Add(this.ctl_gordura_total);
            this.tabNutricao.Controls.Add(this.label54);
            this.tabNutricao.Controls.Add(this.ctl_proteinas);
            this.tabNutricao.Controls.Add(this.label52);
            this.tabNutricao.Controls.Add(this.ctl_carboidratos);
            this.tabNutricao.Controls.Add(this.label51);
            this.tabNutricao.Controls.Add(this.label49);
            this.tabNutricao.Controls.Add(this.ctl_unidade_tabnutri);
            this.tabNutricao.Controls.Add(this.label46);
            this.tabNutricao.Location = new System.Drawing.Point(4, 22);
            this.tabNutricao.Name = "tabNutricao";
            this.tabNutricao.Padding = new System.Windows.Forms.Padding(3);
            this.tabNutricao.Size = new System.Drawing.Size(978, 420);
            this.tabNutricao.TabIndex = 23;
            this.tabNutricao.Text = "Tabela Nutricional";
            this.tabNutricao.UseVisualStyleBackColor = true;
            // 
            // ctl_valor_energetico_tabnutri
            // 
            this.ctl_valor_energetico_tabnutri.CustomFormat = "0:0";
            this.ctl_valor_energetico_tabnutri.Format = MaskedNumber.MaskedNumberFormat.CurrencyDecimalPlaces;
            this.ctl_valor_energetico_tabnutri.Location = new System.Drawing.Point(194, 85);
            this.ctl_valor_energetico_tabnutri.Name = "ctl_valor_energetico_tabnutri";
            this.ctl_valor_energetico_tabnutri.Size = new System.Drawing.Size(69, 20);
            this.ctl_valor_energetico_tabnutri.TabIndex = 1590;
            this.ctl_valor_energetico_tabnutri.Text = "0";
            this.ctl_valor_energetico_tabnutri.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_quantidade_tabnutri
            // 
            this.ctl_quantidade_tabnutri.CustomFormat = "0:0";
            this.ctl_quantidade_tabnutri.Format = MaskedNumber.MaskedNumberFormat.CurrencyDecimalPlaces;
            this.ctl_quantidade_tabnutri.Location = new System.Drawing.Point(194, 52);
            this.ctl_quantidade_tabnutri.Name = "ctl_quantidade_tabnutri";
            this.ctl_quantidade_tabnutri.Size = new System.Drawing.Size(69, 20);
            this.ctl_quantidade_tabnutri.TabIndex = 1588;
            this.ctl_quantidade_tabnutri.Text = "0";
            this.ctl_quantidade_tabnutri.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_produto_tabela_nutricional_id
            // 
            this.ctl_produto_tabela_nutricional_id.Location = new System.Drawing.Point(85, 20);
            this.ctl_produto_tabela_nutricional_id.MaxLength = 7;
            this.ctl_produto_tabela_nutricional_id.Name = "ctl_produto_tabela_nutricional_id";
            this.ctl_produto_tabela_nutricional_id.Size = new System.Drawing.Size(69, 20);
            this.ctl_produto_tabela_nutricional_id.TabIndex = 1608;
            this.ctl_produto_tabela_nutricional_id.Text = "0";
            this.ctl_produto_tabela_nutricional_id.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_produto_tabela_nutricional_id.Visible = false;
            // 
            // label60
            // 
            this.label60.BackColor = System.Drawing.Color.Transparent;
            this.label60.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label60.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label60.ForeColor = System.Drawing.Color.Black;
            this.label60.Location = new System.Drawing.Point(35, 293);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(153, 19);
            this.label60.TabIndex = 1607;
            this.label60.Text = "Sódio";
            this.label60.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_sodio
            // 
            this.ctl_sodio.CustomFormat = "0:0";
            this.ctl_sodio.Format = MaskedNumber.MaskedNumberFormat.CurrencyDecimalPlaces2P;
            this.ctl_sodio.Location = new System.Drawing.Point(194, 292);
            this.ctl_sodio.Name = "ctl_sodio";
            this.ctl_sodio.Size = new System.Drawing.Size(69, 20);
            this.ctl_sodio.TabIndex = 1597;
            this.ctl_sodio.Text = "0,0";
            this.ctl_sodio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label59
            // 
            this.label59.BackColor = System.Drawing.Color.Transparent;
            this.label59.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label59.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label59.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label59.ForeColor = System.Drawing.Color.Black;
            this.label59.Location = new System.Drawing.Point(35, 267);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(153, 19);
            this.label59.TabIndex = 1605;
            this.label59.Text = "Fibra Alimentar";
            this.label59.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_fibra_alimentar
            // 
            this.ctl_fibra_alimentar.CustomFormat = "0:0";
            this.ctl_fibra_alimentar.Format = MaskedNumber.MaskedNumberFormat.CurrencyDecimalPlaces2P;
            this.ctl_fibra_alimentar.Location = new System.Drawing.Point(194, 266);
            this.ctl_fibra_alimentar.Name = "ctl_fibra_alimentar";
            this.ctl_fibra_alimentar.Size = new System.Drawing.Size(69, 20);
            this.ctl_fibra_alimentar.TabIndex = 1596;
            this.ctl_fibra_alimentar.Text = "0,0";
            this.ctl_fibra_alimentar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label58
            // 
            this.label58.BackColor = System.Drawing.Color.Transparent;
            this.label58.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label58.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label58.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label58.ForeColor = System.Drawing.Color.Black;
            this.label58.Location = new System.Drawing.Point(35, 241);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(153, 19);
            this.label58.TabIndex = 1603;
            this.label58.Text = "Gorduras Trans";
            this.label58.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_gordura_trans
            // 
            this.ctl_gordura_trans.CustomFormat = "0:0";
            this.ctl_gordura_trans.Format = MaskedNumber.MaskedNumberFormat.CurrencyDecimalPlaces2P;
            this.ctl_gordura_trans.Location = new System.Drawing.Point(194, 240);
            this.ctl_gordura_trans.Name = "ctl_gordura_trans";
            this.ctl_gordura_trans.Size = new System.Drawing.Size(69, 20);
            this.ctl_gordura_trans.TabIndex = 1595;
            this.ctl_gordura_trans.Text = "0,0";
            this.ctl_gordura_trans.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label56
            // 
            this.label56.BackColor = System.Drawing.Color.Transparent;
            this.label56.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label56.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label56.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label56.ForeColor = System.Drawing.Color.Black;
            this.label56.Location = new System.Drawing.Point(35, 215);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(153, 19);
            this.label56.TabIndex = 1601;
            this.label56.Text = "Gorduras Saturadas";
            this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_gordura_saturada
            // 
            this.ctl_gordura_saturada.CustomFormat = "0:0";
            this.ctl_gordura_saturada.Format = MaskedNumber.MaskedNumberFormat.CurrencyDecimalPlaces2P;
            this.ctl_gordura_saturada.Location = new System.Drawing.Point(194, 214);
            this.ctl_gordura_saturada.Name = "ctl_gordura_saturada";
            this.ctl_gordura_saturada.Size = new System.Drawing.Size(69, 20);
            this.ctl_gordura_saturada.TabIndex = 1594;
            this.ctl_gordura_saturada.Text = "0,0";
            this.ctl_gordura_saturada.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label55
            // 
            this.label55.BackColor = System.Drawing.Color.Transparent;
            this.label55.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label55.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label55.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label55.ForeColor = System.Drawing.Color.Black;
            this.label55.Location = new System.Drawing.Point(35, 189);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(153, 19);
            this.label55.TabIndex = 1599;
            this.label55.Text = "Gorduras Totais";
            this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_gordura_total
            // 
            this.ctl_gordura_total.CustomFormat = "0:0";
            this.ctl_gordura_total.Format = MaskedNumber.MaskedNumberFormat.CurrencyDecimalPlaces2P;
            this.ctl_gordura_total.Location = new System.Drawing.Point(194, 188);
            this.ctl_gordura_total.Name = "ctl_gordura_total";
            this.ctl_gordura_total.Size = new System.Drawing.Size(69, 20);
            this.ctl_gordura_total.TabIndex = 1593;
            this.ctl_gordura_total.Text = "0,0";
            this.ctl_gordura_total.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label54
            // 
            this.label54.BackColor = System.Drawing.Color.Transparent;
            this.label54.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label54.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label54.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label54.ForeColor = System.Drawing.Color.Black;
            this.label54.Location = new System.Drawing.Point(35, 163);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(153, 19);
            this.label54.TabIndex = 1597;
            this.label54.Text = "Proteinas";
            this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_proteinas
            // 
            this.ctl_proteinas.CustomFormat = "0:0";
            this.ctl_proteinas.Format = MaskedNumber.MaskedNumberFormat.CurrencyDecimalPlaces2P;
            this.ctl_proteinas.Location = new System.Drawing.Point(194, 162);
            this.ctl_proteinas.Name = "ctl_proteinas";
            this.ctl_proteinas.Size = new System.Drawing.Size(69, 20);
            this.ctl_proteinas.TabIndex = 1592;
            this.ctl_proteinas.Text = "0,0";
            this.ctl_proteinas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label52
            // 
            this.label52.BackColor = System.Drawing.Color.Transparent;
            this.label52.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label52.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label52.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label52.ForeColor = System.Drawing.Color.Black;
            this.label52.Location = new System.Drawing.Point(35, 137);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(153, 19);
            this.label52.TabIndex = 1595;
            this.label52.Text = "Carboídratos";
            this.label52.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_carboidratos
            // 
            this.ctl_carboidratos.CustomFormat = "0:0";
            this.ctl_carboidratos.Format = MaskedNumber.MaskedNumberFormat.CurrencyDecimalPlaces2P;
            this.ctl_carboidratos.Location = new System.Drawing.Point(194, 136);
            this.ctl_carboidratos.Name = "ctl_carboidratos";
            this.ctl_carboidratos.Size = new System.Drawing.Size(69, 20);
            this.ctl_carboidratos.TabIndex = 1591;
            this.ctl_carboidratos.Text = "0,0";
            this.ctl_carboidratos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label51
            // 
            this.label51.BackColor = System.Drawing.Color.Transparent;
            this.label51.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label51.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label51.ForeColor = System.Drawing.Color.Black;
            this.label51.Location = new System.Drawing.Point(269, 85);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(35, 19);
            this.label51.TabIndex = 1593;
            this.label51.Text = "kcal";
            this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label49
            // 
            this.label49.BackColor = System.Drawing.Color.Transparent;
            this.label49.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label49.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label49.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label49.ForeColor = System.Drawing.Color.Black;
            this.label49.Location = new System.Drawing.Point(35, 84);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(153, 19);
            this.label49.TabIndex = 1591;
            this.label49.Text = "Valor Enérgetico";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_unidade_tabnutri
            // 
            this.ctl_unidade_tabnutri.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_unidade_tabnutri.FormattingEnabled = true;
            this.ctl_unidade_tabnutri.Items.AddRange(new object[] {
            "Gramas(g)",
            "Mililitros(ml)",
            "Unidade(un)"});
            this.ctl_unidade_tabnutri.Location = new System.Drawing.Point(269, 51);
            this.ctl_unidade_tabnutri.Name = "ctl_unidade_tabnutri";
            this.ctl_unidade_tabnutri.Size = new System.Drawing.Size(167, 21);
            this.ctl_unidade_tabnutri.TabIndex = 1589;
            // 
            // label46
            // 
            this.label46.BackColor = System.Drawing.Color.Transparent;
            this.label46.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label46.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label46.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label46.ForeColor = System.Drawing.Color.Black;
            this.label46.Location = new System.Drawing.Point(35, 53);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(153, 19);
            this.label46.TabIndex = 1589;
            this.label46.Text = "Quantidade por Porção";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabEstatisticas
            // 
            this.tabEstatisticas.BackColor = System.Drawing.Color.LightGray;
            this.tabEstatisticas.Controls.Add(this.btnPesquisarEstatistica);
            this.tabEstatisticas.Controls.Add(this.label6);
            this.tabEstatisticas.Controls.Add(this.lbl_total_compra);
            this.tabEstatisticas.Controls.Add(this.label3);
            this.tabEstatisticas.Controls.Add(this.lbl_total_Venda);
            this.tabEstatisticas.Controls.Add(this.gridEstatistica);
            this.tabEstatisticas.Controls.Add(this.btnGerarGrafico);
            this.tabEstatisticas.Controls.Add(this.groupBox20);
            this.tabEstatisticas.Location = new System.Drawing.Point(4, 22);
            this.tabEstatisticas.Name = "tabEstatisticas";
            this.tabEstatisticas.Padding = new System.Windows.Forms.Padding(3);
            this.tabEstatisticas.Size = new System.Drawing.Size(978, 420);
            this.tabEstatisticas.TabIndex = 17;
            this.tabEstatisticas.Text = "Estatísticas";
            // 
            // btnPesquisarEstatistica
            // 
            this.btnPesquisarEstatistica.Location = new System.Drawing.Point(247, 25);
            this.btnPesquisarEstatistica.Name = "btnPesquisarEstatistica";
            this.btnPesquisarEstatistica.Size = new System.Drawing.Size(89, 24);
            this.btnPesquisarEstatistica.TabIndex = 1575;
            this.btnPesquisarEstatistica.Text = "Pesquisar";
            this.btnPesquisarEstatistica.UseVisualStyleBackColor = true;
            this.btnPesquisarEstatistica.Click += new System.EventHandler(this.btnPesquisarEstatistica_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(217, 352);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(141, 24);
            this.label6.TabIndex = 206;
            this.label6.Text = "Total Compra:";
            // 
            // lbl_total_compra
            // 
            this.lbl_total_compra.BackColor = System.Drawing.Color.Transparent;
            this.lbl_total_compra.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_total_compra.ForeColor = System.Drawing.Color.Black;
            this.lbl_total_compra.Location = new System.Drawing.Point(349, 353);
            this.lbl_total_compra.Name = "lbl_total_compra";
            this.lbl_total_compra.Size = new System.Drawing.Size(86, 21);
            this.lbl_total_compra.TabIndex = 205;
            this.lbl_total_compra.Text = "0.00";
            this.lbl_total_compra.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(-1, 352);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(135, 24);
            this.label3.TabIndex = 204;
            this.label3.Text = "Total  Venda:";
            // 
            // lbl_total_Venda
            // 
            this.lbl_total_Venda.BackColor = System.Drawing.Color.Transparent;
            this.lbl_total_Venda.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_total_Venda.ForeColor = System.Drawing.Color.Black;
            this.lbl_total_Venda.Location = new System.Drawing.Point(132, 353);
            this.lbl_total_Venda.Name = "lbl_total_Venda";
            this.lbl_total_Venda.Size = new System.Drawing.Size(86, 21);
            this.lbl_total_Venda.TabIndex = 203;
            this.lbl_total_Venda.Text = "0.00";
            this.lbl_total_Venda.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gridEstatistica
            // 
            this.gridEstatistica.AllowUserToAddRows = false;
            this.gridEstatistica.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridEstatistica.Location = new System.Drawing.Point(12, 58);
            this.gridEstatistica.Name = "gridEstatistica";
            this.gridEstatistica.Size = new System.Drawing.Size(457, 280);
            this.gridEstatistica.TabIndex = 202;
            // 
            // btnGerarGrafico
            // 
            this.btnGerarGrafico.Location = new System.Drawing.Point(475, 315);
            this.btnGerarGrafico.Name = "btnGerarGrafico";
            this.btnGerarGrafico.Size = new System.Drawing.Size(101, 23);
            this.btnGerarGrafico.TabIndex = 201;
            this.btnGerarGrafico.Text = "Gerar Gráfico";
            this.btnGerarGrafico.UseVisualStyleBackColor = true;
            this.btnGerarGrafico.Click += new System.EventHandler(this.btnGerarGrafico_Click);
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.ctl_data_final_estatistica);
            this.groupBox20.Controls.Add(this.ctl_data_inicial_estatistica);
            this.groupBox20.Location = new System.Drawing.Point(12, 6);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(220, 46);
            this.groupBox20.TabIndex = 196;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "Período";
            // 
            // ctl_data_final_estatistica
            // 
            this.ctl_data_final_estatistica.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ctl_data_final_estatistica.Location = new System.Drawing.Point(107, 19);
            this.ctl_data_final_estatistica.Name = "ctl_data_final_estatistica";
            this.ctl_data_final_estatistica.Size = new System.Drawing.Size(95, 20);
            this.ctl_data_final_estatistica.TabIndex = 1577;
            this.ctl_data_final_estatistica.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_data_final_estatistica_KeyDown);
            // 
            // ctl_data_inicial_estatistica
            // 
            this.ctl_data_inicial_estatistica.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ctl_data_inicial_estatistica.Location = new System.Drawing.Point(6, 19);
            this.ctl_data_inicial_estatistica.Name = "ctl_data_inicial_estatistica";
            this.ctl_data_inicial_estatistica.Size = new System.Drawing.Size(95, 20);
            this.ctl_data_inicial_estatistica.TabIndex = 1576;
            this.ctl_data_inicial_estatistica.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_data_inicial_estatistica_KeyDown);
            // 
            // tabPagMovLojas
            // 
            this.tabPagMovLojas.Controls.Add(this.btnPesquisarMovEstoqueLojas);
            this.tabPagMovLojas.Controls.Add(this.gridMovEstoqueLojas);
            this.tabPagMovLojas.Controls.Add(this.groupBox28);
            this.tabPagMovLojas.Location = new System.Drawing.Point(4, 22);
            this.tabPagMovLojas.Name = "tabPagMovLojas";
            this.tabPagMovLojas.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagMovLojas.Size = new System.Drawing.Size(978, 420);
            this.tabPagMovLojas.TabIndex = 20;
            this.tabPagMovLojas.Text = "Movimento Estoque/lojas";
            this.tabPagMovLojas.UseVisualStyleBackColor = true;
            // 
            // btnPesquisarMovEstoqueLojas
            // 
            this.btnPesquisarMovEstoqueLojas.Location = new System.Drawing.Point(250, 34);
            this.btnPesquisarMovEstoqueLojas.Name = "btnPesquisarMovEstoqueLojas";
            this.btnPesquisarMovEstoqueLojas.Size = new System.Drawing.Size(89, 24);
            this.btnPesquisarMovEstoqueLojas.TabIndex = 1578;
            this.btnPesquisarMovEstoqueLojas.Text = "Pesquisar";
            this.btnPesquisarMovEstoqueLojas.UseVisualStyleBackColor = true;
            this.btnPesquisarMovEstoqueLojas.Click += new System.EventHandler(this.btnPesquisarMovEstoqueLojas_Click);
            // 
            // gridMovEstoqueLojas
            // 
            this.gridMovEstoqueLojas.AllowUserToAddRows = false;
            this.gridMovEstoqueLojas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMovEstoqueLojas.Location = new System.Drawing.Point(15, 67);
            this.gridMovEstoqueLojas.Name = "gridMovEstoqueLojas";
            this.gridMovEstoqueLojas.Size = new System.Drawing.Size(929, 280);
            this.gridMovEstoqueLojas.TabIndex = 1577;
            // 
            // groupBox28
            // 
            this.groupBox28.Controls.Add(this.ctl_data_final_movestoque_lojas);
            this.groupBox28.Controls.Add(this.ctl_data_inicial_movestoque_lojas);
            this.groupBox28.Location = new System.Drawing.Point(15, 15);
            this.groupBox28.Name = "groupBox28";
            this.groupBox28.Size = new System.Drawing.Size(220, 46);
            this.groupBox28.TabIndex = 1576;
            this.groupBox28.TabStop = false;
            this.groupBox28.Text = "Período";
            // 
            // ctl_data_final_movestoque_lojas
            // 
            this.ctl_data_final_movestoque_lojas.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ctl_data_final_movestoque_lojas.Location = new System.Drawing.Point(107, 19);
            this.ctl_data_final_movestoque_lojas.Name = "ctl_data_final_movestoque_lojas";
            this.ctl_data_final_movestoque_lojas.Size = new System.Drawing.Size(95, 20);
            this.ctl_data_final_movestoque_lojas.TabIndex = 1577;
            // 
            // ctl_data_inicial_movestoque_lojas
            // 
            this.ctl_data_inicial_movestoque_lojas.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ctl_data_inicial_movestoque_lojas.Location = new System.Drawing.Point(6, 19);
            this.ctl_data_inicial_movestoque_lojas.Name = "ctl_data_inicial_movestoque_lojas";
            this.ctl_data_inicial_movestoque_lojas.Size = new System.Drawing.Size(95, 20);
            this.ctl_data_inicial_movestoque_lojas.TabIndex = 1576;
            // 
            // tabMedicamento
            // 
            this.tabMedicamento.BackColor = System.Drawing.Color.LightGray;
            this.tabMedicamento.Controls.Add(this.lbl_laboratorio_id);
            this.tabMedicamento.Controls.Add(this.groupBox25);
            this.tabMedicamento.Controls.Add(this.groupBox24);
            this.tabMedicamento.Controls.Add(this.ctl_laboratorio_id);
            this.tabMedicamento.Location = new System.Drawing.Point(4, 22);
            this.tabMedicamento.Name = "tabMedicamento";
            this.tabMedicamento.Padding = new System.Windows.Forms.Padding(3);
            this.tabMedicamento.Size = new System.Drawing.Size(978, 420);
            this.tabMedicamento.TabIndex = 2;
            this.tabMedicamento.Text = "Medicamento";
            // 
            // lbl_laboratorio_id
            // 
            this.lbl_laboratorio_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_laboratorio_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_laboratorio_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_laboratorio_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_laboratorio_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_laboratorio_id.Location = new System.Drawing.Point(811, 24);
            this.lbl_laboratorio_id.Name = "lbl_laboratorio_id";
            this.lbl_laboratorio_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_laboratorio_id.TabIndex = 41;
            this.lbl_laboratorio_id.Text = "Laboratório";
            this.lbl_laboratorio_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_laboratorio_id.Visible = false;
            // 
            // groupBox25
            // 
            this.groupBox25.Controls.Add(this.lbl_classe_terapeutica);
            this.groupBox25.Controls.Add(this.lbl_registro_ms);
            this.groupBox25.Controls.Add(this.ctl_registro_ms);
            this.groupBox25.Controls.Add(this.ctl_produto_anvisa);
            this.groupBox25.Controls.Add(this.ctl_uso_medicamento);
            this.groupBox25.Controls.Add(this.lbl_uso_medicamento);
            this.groupBox25.Controls.Add(this.ctl_classe_terapeutica);
            this.groupBox25.Controls.Add(this.label26);
            this.groupBox25.Controls.Add(this.txtUnidadeMedidaMed);
            this.groupBox25.Location = new System.Drawing.Point(39, 24);
            this.groupBox25.Name = "groupBox25";
            this.groupBox25.Size = new System.Drawing.Size(525, 127);
            this.groupBox25.TabIndex = 104;
            this.groupBox25.TabStop = false;
            this.groupBox25.Text = "Dados Medicamento Controlado (SNGPC)";
            // 
            // lbl_classe_terapeutica
            // 
            this.lbl_classe_terapeutica.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_classe_terapeutica.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_classe_terapeutica.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_classe_terapeutica.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_classe_terapeutica.ForeColor = System.Drawing.Color.Black;
            this.lbl_classe_terapeutica.Location = new System.Drawing.Point(17, 46);
            this.lbl_classe_terapeutica.Name = "lbl_classe_terapeutica";
            this.lbl_classe_terapeutica.Size = new System.Drawing.Size(129, 20);
            this.lbl_classe_terapeutica.TabIndex = 37;
            this.lbl_classe_terapeutica.Text = "Classe Terapêutica";
            this.lbl_classe_terapeutica.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_registro_ms
            // 
            this.lbl_registro_ms.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_registro_ms.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_registro_ms.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_registro_ms.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_registro_ms.ForeColor = System.Drawing.Color.Black;
            this.lbl_registro_ms.Location = new System.Drawing.Point(17, 20);
            this.lbl_registro_ms.Name = "lbl_registro_ms";
            this.lbl_registro_ms.Size = new System.Drawing.Size(129, 20);
            this.lbl_registro_ms.TabIndex = 35;
            this.lbl_registro_ms.Text = "Registro Ms";
            this.lbl_registro_ms.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_registro_ms
            // 
            this.ctl_registro_ms.BackColor = System.Drawing.Color.White;
            this.ctl_registro_ms.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_registro_ms.Location = new System.Drawing.Point(152, 20);
            this.ctl_registro_ms.MaxLength = 60;
            this.ctl_registro_ms.Name = "ctl_registro_ms";
            this.ctl_registro_ms.Size = new System.Drawing.Size(102, 20);
            this.ctl_registro_ms.TabIndex = 23;
            // 
            // ctl_produto_anvisa
            // 
            this.ctl_produto_anvisa.AutoSize = true;
            this.ctl_produto_anvisa.Location = new System.Drawing.Point(319, 104);
            this.ctl_produto_anvisa.Name = "ctl_produto_anvisa";
            this.ctl_produto_anvisa.Size = new System.Drawing.Size(190, 17);
            this.ctl_produto_anvisa.TabIndex = 3;
            this.ctl_produto_anvisa.Text = "Medicamento Controlado (SNGPC)";
            this.ctl_produto_anvisa.UseVisualStyleBackColor = true;
            // 
            // ctl_uso_medicamento
            // 
            this.ctl_uso_medicamento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_uso_medicamento.FormattingEnabled = true;
            this.ctl_uso_medicamento.Items.AddRange(new object[] {
            "Humano",
            "Animal"});
            this.ctl_uso_medicamento.Location = new System.Drawing.Point(152, 100);
            this.ctl_uso_medicamento.Name = "ctl_uso_medicamento";
            this.ctl_uso_medicamento.Size = new System.Drawing.Size(126, 21);
            this.ctl_uso_medicamento.TabIndex = 101;
            // 
            // lbl_uso_medicamento
            // 
            this.lbl_uso_medicamento.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_uso_medicamento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_uso_medicamento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_uso_medicamento.ForeColor = System.Drawing.Color.Black;
            this.lbl_uso_medicamento.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_uso_medicamento.Location = new System.Drawing.Point(17, 101);
            this.lbl_uso_medicamento.Name = "lbl_uso_medicamento";
            this.lbl_uso_medicamento.Size = new System.Drawing.Size(129, 20);
            this.lbl_uso_medicamento.TabIndex = 100;
            this.lbl_uso_medicamento.Text = "Uso Medicamento";
            this.lbl_uso_medicamento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_classe_terapeutica
            // 
            this.ctl_classe_terapeutica.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_classe_terapeutica.FormattingEnabled = true;
            this.ctl_classe_terapeutica.Location = new System.Drawing.Point(152, 46);
            this.ctl_classe_terapeutica.Name = "ctl_classe_terapeutica";
            this.ctl_classe_terapeutica.Size = new System.Drawing.Size(167, 21);
            this.ctl_classe_terapeutica.TabIndex = 102;
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label26.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label26.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label26.ForeColor = System.Drawing.Color.Black;
            this.label26.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label26.Location = new System.Drawing.Point(17, 74);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(129, 20);
            this.label26.TabIndex = 64;
            this.label26.Text = "Unidade Medida";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUnidadeMedidaMed
            // 
            this.txtUnidadeMedidaMed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtUnidadeMedidaMed.FormattingEnabled = true;
            this.txtUnidadeMedidaMed.Location = new System.Drawing.Point(152, 73);
            this.txtUnidadeMedidaMed.Name = "txtUnidadeMedidaMed";
            this.txtUnidadeMedidaMed.Size = new System.Drawing.Size(167, 21);
            this.txtUnidadeMedidaMed.TabIndex = 63;
            // 
            // groupBox24
            // 
            this.groupBox24.Controls.Add(this.ctl_qte_emb);
            this.groupBox24.Controls.Add(this.lbl_qte_emb);
            this.groupBox24.Controls.Add(this.lbl_valor_comprimido);
            this.groupBox24.Controls.Add(this.ctl_farmacia_popular);
            this.groupBox24.Controls.Add(this.ctl_valor_comprimido);
            this.groupBox24.Controls.Add(this.ctl_principio_ativo);
            this.groupBox24.Controls.Add(this.ctl_substancia_id);
            this.groupBox24.Controls.Add(this.lbl_principio_ativo);
            this.groupBox24.Controls.Add(this.lbl_substancia_id);
            this.groupBox24.Location = new System.Drawing.Point(39, 166);
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.Size = new System.Drawing.Size(525, 133);
            this.groupBox24.TabIndex = 103;
            this.groupBox24.TabStop = false;
            this.groupBox24.Text = "Dados Farmácia Popular";
            // 
            // ctl_qte_emb
            // 
            this.ctl_qte_emb.CustomFormat = "0:0";
            this.ctl_qte_emb.Format = MaskedNumber.MaskedNumberFormat.DecimalPositive;
            this.ctl_qte_emb.Location = new System.Drawing.Point(152, 72);
            this.ctl_qte_emb.Name = "ctl_qte_emb";
            this.ctl_qte_emb.Size = new System.Drawing.Size(83, 20);
            this.ctl_qte_emb.TabIndex = 80;
            this.ctl_qte_emb.Text = "0,00";
            this.ctl_qte_emb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_qte_emb
            // 
            this.lbl_qte_emb.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_qte_emb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_qte_emb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_qte_emb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_qte_emb.ForeColor = System.Drawing.Color.Black;
            this.lbl_qte_emb.Location = new System.Drawing.Point(17, 71);
            this.lbl_qte_emb.Name = "lbl_qte_emb";
            this.lbl_qte_emb.Size = new System.Drawing.Size(129, 20);
            this.lbl_qte_emb.TabIndex = 47;
            this.lbl_qte_emb.Text = "Quantidade Embalagem";
            this.lbl_qte_emb.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_valor_comprimido
            // 
            this.lbl_valor_comprimido.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_valor_comprimido.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_valor_comprimido.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_valor_comprimido.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_valor_comprimido.ForeColor = System.Drawing.Color.Black;
            this.lbl_valor_comprimido.Location = new System.Drawing.Point(17, 98);
            this.lbl_valor_comprimido.Name = "lbl_valor_comprimido";
            this.lbl_valor_comprimido.Size = new System.Drawing.Size(129, 19);
            this.lbl_valor_comprimido.TabIndex = 75;
            this.lbl_valor_comprimido.Text = "Valor Comprimido";
            this.lbl_valor_comprimido.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_farmacia_popular
            // 
            this.ctl_farmacia_popular.AutoSize = true;
            this.ctl_farmacia_popular.Location = new System.Drawing.Point(319, 101);
            this.ctl_farmacia_popular.Name = "ctl_farmacia_popular";
            this.ctl_farmacia_popular.Size = new System.Drawing.Size(184, 17);
            this.ctl_farmacia_popular.TabIndex = 76;
            this.ctl_farmacia_popular.Text = "Medicmanto da Fármacia Popular";
            this.ctl_farmacia_popular.UseVisualStyleBackColor = true;
            // 
            // ctl_valor_comprimido
            // 
            this.ctl_valor_comprimido.CustomFormat = "0:0";
            this.ctl_valor_comprimido.Format = MaskedNumber.MaskedNumberFormat.DecimalPositive;
            this.ctl_valor_comprimido.Location = new System.Drawing.Point(152, 98);
            this.ctl_valor_comprimido.Name = "ctl_valor_comprimido";
            this.ctl_valor_comprimido.Size = new System.Drawing.Size(79, 20);
            this.ctl_valor_comprimido.TabIndex = 79;
            this.ctl_valor_comprimido.Text = "0,00";
            this.ctl_valor_comprimido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_principio_ativo
            // 
            this.ctl_principio_ativo.BackColor = System.Drawing.Color.White;
            this.ctl_principio_ativo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_principio_ativo.Location = new System.Drawing.Point(152, 19);
            this.ctl_principio_ativo.MaxLength = 60;
            this.ctl_principio_ativo.Name = "ctl_principio_ativo";
            this.ctl_principio_ativo.Size = new System.Drawing.Size(365, 20);
            this.ctl_principio_ativo.TabIndex = 27;
            // 
            // ctl_substancia_id
            // 
            this.ctl_substancia_id.FormattingEnabled = true;
        }
    }
}
