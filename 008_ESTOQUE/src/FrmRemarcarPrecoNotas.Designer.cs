using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    partial class FrmRemarcarPrecoNotas
    {
        private IContainer components;
        private DataGridView gridItensNota;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private Label label1;
        private MaskedTextBox ctl_data_final;
        private MaskedTextBox ctl_data_inicial;
        private Button btnRemarcar;
        private Button btnRemarcarLojas;
        private Label lblTotalRegistro;
        private Label label51;
        private Button btnBuscar;
        private GroupBox groupBox3;
        private TextBox ctl_fornecedor;
        private TextBox ctl_fornecedor_id;
        private GroupBox groupBox4;
        private TextBox ctl_numero_nota;
        private ContextMenuStrip ctxGrid;
        private ToolStripMenuItem miEditarItemNota;
        private ToolStripMenuItem miConsultarPrecoDaHora;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctxGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miEditarItemNota = new System.Windows.Forms.ToolStripMenuItem();
            this.miConsultarPrecoDaHora = new System.Windows.Forms.ToolStripMenuItem();
            this.gridItensNota = new System.Windows.Forms.DataGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_data_final = new System.Windows.Forms.MaskedTextBox();
            this.ctl_data_inicial = new System.Windows.Forms.MaskedTextBox();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.btnRemarcar = new System.Windows.Forms.Button();
            this.btnRemarcarLojas = new System.Windows.Forms.Button();
            this.lblTotalRegistro = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ctl_fornecedor = new System.Windows.Forms.TextBox();
            this.ctl_fornecedor_id = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.ctl_numero_nota = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridItensNota)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridItensNota
            // 
            this.gridItensNota.AllowUserToAddRows = false;
            this.gridItensNota.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridItensNota.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItensNota.Location = new System.Drawing.Point(3, 16);
            this.gridItensNota.Name = "gridItensNota";
            this.gridItensNota.Size = new System.Drawing.Size(904, 410);
            this.gridItensNota.TabIndex = 0;
            this.gridItensNota.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.gridItensNota_RowPrePaint);
            this.gridItensNota.DoubleClick += new System.EventHandler(this.gridItensNota_DoubleClick);
            this.gridItensNota.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridItensNota_CellMouseDown);
            this.gridItensNota.ContextMenuStrip = this.ctxGrid;
            // 
            // ctxGrid
            // 
            this.ctxGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miEditarItemNota,
            this.miConsultarPrecoDaHora});
            this.ctxGrid.Name = "ctxGrid";
            // 
            // miEditarItemNota
            // 
            this.miEditarItemNota.Name = "miEditarItemNota";
            this.miEditarItemNota.Text = "Editar item na nota";
            this.miEditarItemNota.Click += new System.EventHandler(this.miEditarItemNota_Click);
            // 
            // miConsultarPrecoDaHora
            // 
            this.miConsultarPrecoDaHora.Name = "miConsultarPrecoDaHora";
            this.miConsultarPrecoDaHora.Text = "Consultar preco concorrentes (Preco da Hora)";
            this.miConsultarPrecoDaHora.Click += new System.EventHandler(this.miConsultarPrecoDaHora_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox2.Controls.Add(this.gridItensNota);
            this.groupBox2.Location = new System.Drawing.Point(12, 70);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(910, 429);
            this.groupBox2.TabIndex = 102;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Itens da Nota";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.ctl_data_final);
            this.groupBox1.Controls.Add(this.ctl_data_inicial);
            this.groupBox1.Location = new System.Drawing.Point(15, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(196, 52);
            this.groupBox1.TabIndex = 103;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Período";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(92, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(13, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "a";
            // 
            // ctl_data_final
            // 
            this.ctl_data_final.Location = new System.Drawing.Point(111, 19);
            this.ctl_data_final.Mask = "00/00/0000";
            this.ctl_data_final.Name = "ctl_data_final";
            this.ctl_data_final.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_final.TabIndex = 10;
            this.ctl_data_final.ValidatingType = typeof(System.DateTime);
            // 
            // ctl_data_inicial
            // 
            this.ctl_data_inicial.Location = new System.Drawing.Point(17, 19);
            this.ctl_data_inicial.Mask = "00/00/0000";
            this.ctl_data_inicial.Name = "ctl_data_inicial";
            this.ctl_data_inicial.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_inicial.TabIndex = 9;
            this.ctl_data_inicial.ValidatingType = typeof(System.DateTime);
            // 
            // btnBuscar
            // 
            this.btnBuscar.Location = new System.Drawing.Point(841, 34);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(75, 23);
            this.btnBuscar.TabIndex = 12;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // btnRemarcar
            // 
            this.btnRemarcar.Location = new System.Drawing.Point(15, 505);
            this.btnRemarcar.Name = "btnRemarcar";
            this.btnRemarcar.Size = new System.Drawing.Size(109, 38);
            this.btnRemarcar.TabIndex = 104;
            this.btnRemarcar.Text = "Remarcar Preços";
            this.btnRemarcar.UseVisualStyleBackColor = true;
            this.btnRemarcar.Click += new System.EventHandler(this.btnRemarcar_Click);
            // 
            // btnRemarcarLojas
            // 
            this.btnRemarcarLojas.Location = new System.Drawing.Point(130, 505);
            this.btnRemarcarLojas.Name = "btnRemarcarLojas";
            this.btnRemarcarLojas.Size = new System.Drawing.Size(140, 38);
            this.btnRemarcarLojas.TabIndex = 245;
            this.btnRemarcarLojas.Text = "Remarcar em outras lojas";
            this.btnRemarcarLojas.UseVisualStyleBackColor = true;
            this.btnRemarcarLojas.Click += new System.EventHandler(this.btnRemarcarLojas_Click);
            // 
            // lblTotalRegistro
            // 
            this.lblTotalRegistro.AutoSize = true;
            this.lblTotalRegistro.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTotalRegistro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalRegistro.Location = new System.Drawing.Point(838, 505);
            this.lblTotalRegistro.Name = "lblTotalRegistro";
            this.lblTotalRegistro.Size = new System.Drawing.Size(14, 13);
            this.lblTotalRegistro.TabIndex = 242;
            this.lblTotalRegistro.Text = "0";
            this.lblTotalRegistro.Visible = false;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label51.Location = new System.Drawing.Point(714, 505);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(94, 13);
            this.label51.TabIndex = 241;
            this.label51.Text = "Total de Itens :";
            this.label51.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ctl_fornecedor);
            this.groupBox3.Location = new System.Drawing.Point(217, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(279, 52);
            this.groupBox3.TabIndex = 243;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Fornecedor [F2]";
            // 
            // ctl_fornecedor
            // 
            this.ctl_fornecedor.Location = new System.Drawing.Point(6, 19);
            this.ctl_fornecedor.Name = "ctl_fornecedor";
            this.ctl_fornecedor.Size = new System.Drawing.Size(267, 20);
            this.ctl_fornecedor.TabIndex = 0;
            this.ctl_fornecedor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_fornecedor_KeyDown);
            // 
            // ctl_fornecedor_id
            // 
            this.ctl_fornecedor_id.Location = new System.Drawing.Point(681, 37);
            this.ctl_fornecedor_id.Name = "ctl_fornecedor_id";
            this.ctl_fornecedor_id.Size = new System.Drawing.Size(41, 20);
            this.ctl_fornecedor_id.TabIndex = 244;
            this.ctl_fornecedor_id.Visible = false;
            this.ctl_fornecedor_id.TextChanged += new System.EventHandler(this.ctl_fornecedor_id_TextChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(502, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(123, 52);
            this.groupBox4.TabIndex = 246;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Numero Nota";
            // 
            // ctl_numero_nota
            // 
            this.ctl_numero_nota.Location = new System.Drawing.Point(508, 34);
            this.ctl_numero_nota.Name = "ctl_numero_nota";
            this.ctl_numero_nota.Size = new System.Drawing.Size(107, 20);
            this.ctl_numero_nota.TabIndex = 1;
            // 
            // FrmRemarcarPrecoNotas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(934, 555);
            this.Controls.Add(this.ctl_numero_nota);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.ctl_fornecedor_id);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnBuscar);
            this.Controls.Add(this.lblTotalRegistro);
            this.Controls.Add(this.label51);
            this.Controls.Add(this.btnRemarcar);
            this.Controls.Add(this.btnRemarcarLojas);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "FrmRemarcarPrecoNotas";
            this.Text = "Remarcar Preços - Notas Fiscais";
            this.Load += new System.EventHandler(this.FrmRemarcarPrecoNotas_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridItensNota)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
