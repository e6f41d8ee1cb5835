namespace FORMSNFCE
{
    partial class FrmMensagemTef
    {
        private System.ComponentModel.IContainer components = null;

        internal System.Windows.Forms.Label lblMensagemTef;
        internal System.Windows.Forms.Timer TimerMensagemTef;
        private System.Windows.Forms.Button btnOk;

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
            this.lblMensagemTef = new System.Windows.Forms.Label();
            this.TimerMensagemTef = new System.Windows.Forms.Timer(this.components);
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lblMensagemTef
            //
            this.lblMensagemTef.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMensagemTef.Font = new System.Drawing.Font("Segoe UI", 28F, System.Drawing.FontStyle.Bold);
            this.lblMensagemTef.ForeColor = System.Drawing.Color.White;
            this.lblMensagemTef.Location = new System.Drawing.Point(0, 0);
            this.lblMensagemTef.Name = "lblMensagemTef";
            this.lblMensagemTef.Size = new System.Drawing.Size(900, 120);
            this.lblMensagemTef.TabIndex = 0;
            this.lblMensagemTef.Text = "...";
            this.lblMensagemTef.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // TimerMensagemTef
            //
            this.TimerMensagemTef.Enabled = true;
            this.TimerMensagemTef.Interval = 3000;
            this.TimerMensagemTef.Tick += new System.EventHandler(this.TimerMensagemTef_Tick);
            //
            // btnOk
            //
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("Segoe UI", 22F, System.Drawing.FontStyle.Bold);
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Location = new System.Drawing.Point(300, 130);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(300, 80);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Visible = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            //
            // FrmMensagemTef
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.ClientSize = new System.Drawing.Size(900, 220);
            this.ControlBox = false;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblMensagemTef);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmMensagemTef";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmMensagemTef";
            this.Activated += new System.EventHandler(this.FrmMensagemTef_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMensagemTef_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
