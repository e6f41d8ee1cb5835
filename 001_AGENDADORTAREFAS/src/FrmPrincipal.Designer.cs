namespace AGENDADORTAREFAS
{
    partial class FrmPrincipal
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrincipal));
            this.timeNFCe = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.restaurarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fecharAplicaçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.tabDados = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ListCarga = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1.SuspendLayout();
            this.tabDados.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timeNFCe
            // 
            this.timeNFCe.Interval = 15000;
            this.timeNFCe.Tick += new System.EventHandler(this.timeNFCe_Tick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.restaurarToolStripMenuItem,
            this.fecharAplicaçãoToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.contextMenuStrip1.Size = new System.Drawing.Size(165, 48);
            // 
            // restaurarToolStripMenuItem
            // 
            this.restaurarToolStripMenuItem.Name = "restaurarToolStripMenuItem";
            this.restaurarToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.restaurarToolStripMenuItem.Text = "Restaurar";
            this.restaurarToolStripMenuItem.Click += new System.EventHandler(this.restaurarToolStripMenuItem_Click);
            // 
            // fecharAplicaçãoToolStripMenuItem
            // 
            this.fecharAplicaçãoToolStripMenuItem.Name = "fecharAplicaçãoToolStripMenuItem";
            this.fecharAplicaçãoToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.fecharAplicaçãoToolStripMenuItem.Text = "Fechar Aplicação";
            this.fecharAplicaçãoToolStripMenuItem.Click += new System.EventHandler(this.fecharAplicaçãoToolStripMenuItem_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Diamante - Agendador de Tarefas";
            this.notifyIcon1.Visible = true;
            // 
            // tabDados
            // 
            this.tabDados.Controls.Add(this.tabPage1);
            this.tabDados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabDados.Location = new System.Drawing.Point(0, 0);
            this.tabDados.Name = "tabDados";
            this.tabDados.SelectedIndex = 0;
            this.tabDados.Size = new System.Drawing.Size(853, 395);
            this.tabDados.TabIndex = 52;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ListCarga);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(845, 369);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Histórico de Tarefas Executadas";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ListCarga
            // 
            this.ListCarga.BackColor = System.Drawing.Color.LightYellow;
            this.ListCarga.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ListCarga.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListCarga.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Bold);
            this.ListCarga.ForeColor = System.Drawing.Color.Black;
            this.ListCarga.ItemHeight = 16;
            this.ListCarga.Location = new System.Drawing.Point(3, 3);
            this.ListCarga.Name = "ListCarga";
            this.ListCarga.Size = new System.Drawing.Size(839, 363);
            this.ListCarga.TabIndex = 54;
            this.ListCarga.TabStop = false;
            // 
            // FrmPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(853, 395);
            this.ControlBox = false;
            this.Controls.Add(this.tabDados);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FrmPrincipal";
            // out of the taskbar from the start: Mono hangs when Load turns it off after minimizing
            this.ShowInTaskbar = false;
            this.Text = "Diamante - Agendador de Tarefas    <ESC> p/ Sair";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPrincipal_FormClosing);
            this.Load += new System.EventHandler(this.FrmPrincipal_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPrincipal_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabDados.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Timer timeNFCe;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem restaurarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fecharAplicaçãoToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.TabControl tabDados;
        private System.Windows.Forms.TabPage tabPage1;
        public System.Windows.Forms.ListBox ListCarga;
    }
}
