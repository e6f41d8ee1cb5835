namespace INTEGRADOR_SCANTECH
{
    partial class FrmPrincipal
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">verdadeiro se for necessário descartar os recursos gerenciados; caso contrário, falso.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrincipal));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.restaurarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.baixarTabelaDePromoçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fecharAplicaçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeNFCe = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Diamante - Integrador ScanTech";
            this.notifyIcon1.Visible = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.restaurarToolStripMenuItem,
            this.baixarTabelaDePromoçãoToolStripMenuItem,
            this.fecharAplicaçãoToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.contextMenuStrip1.Size = new System.Drawing.Size(217, 70);
            // 
            // restaurarToolStripMenuItem
            // 
            this.restaurarToolStripMenuItem.Name = "restaurarToolStripMenuItem";
            this.restaurarToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.restaurarToolStripMenuItem.Text = "Restaurar";
            this.restaurarToolStripMenuItem.Click += new System.EventHandler(this.restaurarToolStripMenuItem_Click);
            // 
            // baixarTabelaDePromoçãoToolStripMenuItem
            // 
            this.baixarTabelaDePromoçãoToolStripMenuItem.Name = "baixarTabelaDePromoçãoToolStripMenuItem";
            this.baixarTabelaDePromoçãoToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.baixarTabelaDePromoçãoToolStripMenuItem.Text = "Baixar Tabela de Promoção";
            this.baixarTabelaDePromoçãoToolStripMenuItem.Click += new System.EventHandler(this.baixarTabelaDePromoçãoToolStripMenuItem_Click);
            // 
            // fecharAplicaçãoToolStripMenuItem
            // 
            this.fecharAplicaçãoToolStripMenuItem.Name = "fecharAplicaçãoToolStripMenuItem";
            this.fecharAplicaçãoToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.fecharAplicaçãoToolStripMenuItem.Text = "Fechar Aplicação";
            this.fecharAplicaçãoToolStripMenuItem.Click += new System.EventHandler(this.fecharAplicaçãoToolStripMenuItem_Click);
            // 
            // timeNFCe
            // 
            this.timeNFCe.Interval = 60000;
            this.timeNFCe.Tick += new System.EventHandler(this.timeNFCe_Tick);
            // 
            // FrmPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 25);
            this.MaximizeBox = false;
            this.Name = "FrmPrincipal";
            // out of the taskbar from the start: Mono hangs when Load turns it off after minimizing
            this.ShowInTaskbar = false;
            this.Text = "Diamante - INTEGRADOR SCANTECH";
            this.Load += new System.EventHandler(this.FrmPrincipal_Load);
            this.Resize += new System.EventHandler(this.FrmPrincipal_Resize);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem restaurarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fecharAplicaçãoToolStripMenuItem;
        private System.Windows.Forms.Timer timeNFCe;
        private System.Windows.Forms.ToolStripMenuItem baixarTabelaDePromoçãoToolStripMenuItem;
    }
}
