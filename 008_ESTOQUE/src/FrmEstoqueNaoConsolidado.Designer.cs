namespace ESTOQUE
{
    partial class FrmEstoqueNaoConsolidado
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabEntradas = new System.Windows.Forms.TabPage();
            this.tabSaidas = new System.Windows.Forms.TabPage();
            this.gridHistoricoVenda = new System.Windows.Forms.DataGridView();
            this.gridHistoricoCompra = new System.Windows.Forms.DataGridView();
            this.btnEntradas = new System.Windows.Forms.Button();
            this.btnProcessarSaidas = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabControl1.SuspendLayout();
            this.tabEntradas.SuspendLayout();
            this.tabSaidas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridHistoricoVenda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridHistoricoCompra)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabEntradas);
            this.tabControl1.Controls.Add(this.tabSaidas);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1003, 489);
            this.tabControl1.TabIndex = 0;
            // 
            // tabEntradas
            // 
            this.tabEntradas.Controls.Add(this.gridHistoricoCompra);
            this.tabEntradas.Location = new System.Drawing.Point(4, 22);
            this.tabEntradas.Name = "tabEntradas";
            this.tabEntradas.Padding = new System.Windows.Forms.Padding(3);
            this.tabEntradas.Size = new System.Drawing.Size(995, 463);
            this.tabEntradas.TabIndex = 0;
            this.tabEntradas.Text = "Notas de Entrada";
            this.tabEntradas.UseVisualStyleBackColor = true;
            // 
            // tabSaidas
            // 
            this.tabSaidas.Controls.Add(this.gridHistoricoVenda);
            this.tabSaidas.Location = new System.Drawing.Point(4, 22);
            this.tabSaidas.Name = "tabSaidas";
            this.tabSaidas.Padding = new System.Windows.Forms.Padding(3);
            this.tabSaidas.Size = new System.Drawing.Size(995, 378);
            this.tabSaidas.TabIndex = 1;
            this.tabSaidas.Text = "Notas de Saida";
            this.tabSaidas.UseVisualStyleBackColor = true;
            // 
            // gridHistoricoVenda
            // 
            this.gridHistoricoVenda.AllowUserToAddRows = false;
            this.gridHistoricoVenda.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridHistoricoVenda.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridHistoricoVenda.Location = new System.Drawing.Point(3, 3);
            this.gridHistoricoVenda.Name = "gridHistoricoVenda";
            this.gridHistoricoVenda.Size = new System.Drawing.Size(989, 372);
            this.gridHistoricoVenda.TabIndex = 195;
            // 
            // gridHistoricoCompra
            // 
            this.gridHistoricoCompra.AllowUserToAddRows = false;
            this.gridHistoricoCompra.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridHistoricoCompra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridHistoricoCompra.Location = new System.Drawing.Point(3, 3);
            this.gridHistoricoCompra.Name = "gridHistoricoCompra";
            this.gridHistoricoCompra.Size = new System.Drawing.Size(989, 457);
            this.gridHistoricoCompra.TabIndex = 192;
            // 
            // btnEntradas
            // 
            this.btnEntradas.Location = new System.Drawing.Point(12, 507);
            this.btnEntradas.Name = "btnEntradas";
            this.btnEntradas.Size = new System.Drawing.Size(133, 35);
            this.btnEntradas.TabIndex = 1;
            this.btnEntradas.Text = "Processar Entradas";
            this.btnEntradas.UseVisualStyleBackColor = true;
            this.btnEntradas.Click += new System.EventHandler(this.btnEntradas_Click);
            // 
            // btnProcessarSaidas
            // 
            this.btnProcessarSaidas.Location = new System.Drawing.Point(151, 507);
            this.btnProcessarSaidas.Name = "btnProcessarSaidas";
            this.btnProcessarSaidas.Size = new System.Drawing.Size(133, 35);
            this.btnProcessarSaidas.TabIndex = 2;
            this.btnProcessarSaidas.Text = "Processar Saidas";
            this.btnProcessarSaidas.UseVisualStyleBackColor = true;
            this.btnProcessarSaidas.Click += new System.EventHandler(this.btnProcessarSaidas_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(875, 510);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(133, 35);
            this.btnSair.TabIndex = 3;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 551);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1023, 22);
            this.statusStrip1.TabIndex = 246;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmEstoqueNaoConsolidado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1023, 573);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnProcessarSaidas);
            this.Controls.Add(this.btnEntradas);
            this.Controls.Add(this.tabControl1);
            this.Name = "FrmEstoqueNaoConsolidado";
            this.Text = "Estoque não consolidado";
            this.Load += new System.EventHandler(this.FrmEstoqueNaoConsolidado_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabEntradas.ResumeLayout(false);
            this.tabSaidas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridHistoricoVenda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridHistoricoCompra)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabEntradas;
        private System.Windows.Forms.TabPage tabSaidas;
        private System.Windows.Forms.DataGridView gridHistoricoVenda;
        private System.Windows.Forms.DataGridView gridHistoricoCompra;
        private System.Windows.Forms.Button btnEntradas;
        private System.Windows.Forms.Button btnProcessarSaidas;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Timer timer1;
    }
}
