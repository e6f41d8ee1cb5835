namespace ESTOQUE
{
    partial class FrmCaixaFechamentoDetalhe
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCaixaFechamentoDetalhe));
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.gridFechamentoCaixa = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.visualizarVendasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblOperador = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ctl_idturno = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ctl_data_movimento = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ctl_total_caixa = new System.Windows.Forms.Label();
            this.ctl_total_conferido = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.ctl_total_diferenca = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFechamentoCaixa)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.gridFechamentoCaixa);
            this.groupBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox6.Location = new System.Drawing.Point(27, 82);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(757, 391);
            this.groupBox6.TabIndex = 312;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Valores";
            // 
            // gridFechamentoCaixa
            // 
            this.gridFechamentoCaixa.AllowUserToAddRows = false;
            this.gridFechamentoCaixa.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFechamentoCaixa.ContextMenuStrip = this.contextMenuStrip1;
            this.gridFechamentoCaixa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFechamentoCaixa.Location = new System.Drawing.Point(3, 16);
            this.gridFechamentoCaixa.Name = "gridFechamentoCaixa";
            this.gridFechamentoCaixa.Size = new System.Drawing.Size(751, 372);
            this.gridFechamentoCaixa.TabIndex = 5;
            this.gridFechamentoCaixa.TabStop = false;
            this.gridFechamentoCaixa.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridFechamentoCaixa_CellEndEdit);
            this.gridFechamentoCaixa.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.gridFechamentoCaixa_RowPrePaint);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.visualizarVendasToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(164, 26);
            // 
            // visualizarVendasToolStripMenuItem
            // 
            this.visualizarVendasToolStripMenuItem.Name = "visualizarVendasToolStripMenuItem";
            this.visualizarVendasToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.visualizarVendasToolStripMenuItem.Text = "Visualizar Vendas";
            this.visualizarVendasToolStripMenuItem.Click += new System.EventHandler(this.visualizarVendasToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblOperador);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.ctl_idturno);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.ctl_data_movimento);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(27, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(754, 64);
            this.groupBox1.TabIndex = 313;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dados do Turno";
            // 
            // lblOperador
            // 
            this.lblOperador.AutoSize = true;
            this.lblOperador.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOperador.Location = new System.Drawing.Point(560, 28);
            this.lblOperador.Name = "lblOperador";
            this.lblOperador.Size = new System.Drawing.Size(77, 17);
            this.lblOperador.TabIndex = 5;
            this.lblOperador.Text = "Operador";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(472, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 17);
            this.label4.TabIndex = 4;
            this.label4.Text = "Operador:";
            // 
            // ctl_idturno
            // 
            this.ctl_idturno.AutoSize = true;
            this.ctl_idturno.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_idturno.Location = new System.Drawing.Point(394, 28);
            this.ctl_idturno.Name = "ctl_idturno";
            this.ctl_idturno.Size = new System.Drawing.Size(64, 17);
            this.ctl_idturno.TabIndex = 3;
            this.ctl_idturno.Text = "idTurno";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(314, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Id.Turno:";
            // 
            // ctl_data_movimento
            // 
            this.ctl_data_movimento.AutoSize = true;
            this.ctl_data_movimento.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_data_movimento.Location = new System.Drawing.Point(158, 28);
            this.ctl_data_movimento.Name = "ctl_data_movimento";
            this.ctl_data_movimento.Size = new System.Drawing.Size(129, 17);
            this.ctl_data_movimento.TabIndex = 1;
            this.ctl_data_movimento.Text = "Data Movimento:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(23, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(129, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Data Movimento:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(36, 478);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 17);
            this.label2.TabIndex = 317;
            this.label2.Text = "Venda Bruta:";
            // 
            // ctl_total_caixa
            // 
            this.ctl_total_caixa.AutoSize = true;
            this.ctl_total_caixa.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_total_caixa.Location = new System.Drawing.Point(168, 478);
            this.ctl_total_caixa.Name = "ctl_total_caixa";
            this.ctl_total_caixa.Size = new System.Drawing.Size(40, 17);
            this.ctl_total_caixa.TabIndex = 318;
            this.ctl_total_caixa.Text = "0,00";
            // 
            // ctl_total_conferido
            // 
            this.ctl_total_conferido.AutoSize = true;
            this.ctl_total_conferido.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_total_conferido.ForeColor = System.Drawing.Color.Blue;
            this.ctl_total_conferido.Location = new System.Drawing.Point(455, 478);
            this.ctl_total_conferido.Name = "ctl_total_conferido";
            this.ctl_total_conferido.Size = new System.Drawing.Size(40, 17);
            this.ctl_total_conferido.TabIndex = 320;
            this.ctl_total_conferido.Text = "0,00";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Blue;
            this.label7.Location = new System.Drawing.Point(324, 478);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(125, 17);
            this.label7.TabIndex = 319;
            this.label7.Text = "Total Conferido:";
            // 
            // ctl_total_diferenca
            // 
            this.ctl_total_diferenca.AutoSize = true;
            this.ctl_total_diferenca.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_total_diferenca.ForeColor = System.Drawing.Color.Red;
            this.ctl_total_diferenca.Location = new System.Drawing.Point(674, 478);
            this.ctl_total_diferenca.Name = "ctl_total_diferenca";
            this.ctl_total_diferenca.Size = new System.Drawing.Size(40, 17);
            this.ctl_total_diferenca.TabIndex = 322;
            this.ctl_total_diferenca.Text = "0,00";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(585, 478);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(83, 17);
            this.label9.TabIndex = 321;
            this.label9.Text = "Diferença:";
            // 
            // btnImprimir
            // 
            this.btnImprimir.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimir.Image")));
            this.btnImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImprimir.Location = new System.Drawing.Point(254, 522);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(99, 37);
            this.btnImprimir.TabIndex = 316;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnSair
            // 
            this.btnSair.Image = ((System.Drawing.Image)(resources.GetObject("btnSair.Image")));
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSair.Location = new System.Drawing.Point(682, 522);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(99, 37);
            this.btnSair.TabIndex = 315;
            this.btnSair.Text = "Sair";
            this.btnSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Image = ((System.Drawing.Image)(resources.GetObject("btnSalvar.Image")));
            this.btnSalvar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSalvar.Location = new System.Drawing.Point(44, 522);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(99, 37);
            this.btnSalvar.TabIndex = 314;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // FrmCaixaFechamentoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(814, 567);
            this.Controls.Add(this.ctl_total_diferenca);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.ctl_total_conferido);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.ctl_total_caixa);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox6);
            this.Name = "FrmCaixaFechamentoDetalhe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Conferência de Caixa";
            this.Load += new System.EventHandler(this.FrmCaixaFechamentoDetalhe_Load);
            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFechamentoCaixa)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.DataGridView gridFechamentoCaixa;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblOperador;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label ctl_idturno;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label ctl_data_movimento;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label ctl_total_caixa;
        private System.Windows.Forms.Label ctl_total_conferido;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label ctl_total_diferenca;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem visualizarVendasToolStripMenuItem;
    }
}
