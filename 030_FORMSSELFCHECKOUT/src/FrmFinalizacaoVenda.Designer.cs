namespace FORMSSELFCHECKOUT
{
    partial class FrmFinalizacaoVenda
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlCheckmark;
        private System.Windows.Forms.Label lblCheckmark;
        private System.Windows.Forms.Label lblCompraFinalizada;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblObrigado;
        private System.Windows.Forms.Label lblRetireCupom;
        private System.Windows.Forms.Button btnVoltar;
        private System.Windows.Forms.Timer timerRetorno;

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
            this.pnlCheckmark = new System.Windows.Forms.Panel();
            this.lblCheckmark = new System.Windows.Forms.Label();
            this.lblCompraFinalizada = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblObrigado = new System.Windows.Forms.Label();
            this.lblRetireCupom = new System.Windows.Forms.Label();
            this.btnVoltar = new System.Windows.Forms.Button();
            this.timerRetorno = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();

            // pnlCheckmark
            this.pnlCheckmark.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlCheckmark.BackColor = System.Drawing.Color.FromArgb(0, 150, 0);
            this.pnlCheckmark.Location = new System.Drawing.Point(460, 80);
            this.pnlCheckmark.Name = "pnlCheckmark";
            this.pnlCheckmark.Size = new System.Drawing.Size(120, 120);
            this.pnlCheckmark.TabIndex = 0;

            // lblCheckmark
            this.lblCheckmark.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCheckmark.Font = new System.Drawing.Font("Segoe UI", 48F, System.Drawing.FontStyle.Bold);
            this.lblCheckmark.ForeColor = System.Drawing.Color.White;
            this.lblCheckmark.Location = new System.Drawing.Point(460, 80);
            this.lblCheckmark.Name = "lblCheckmark";
            this.lblCheckmark.Size = new System.Drawing.Size(120, 120);
            this.lblCheckmark.TabIndex = 1;
            this.lblCheckmark.Text = "✓";
            this.lblCheckmark.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // lblCompraFinalizada
            this.lblCompraFinalizada.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.lblCompraFinalizada.Font = new System.Drawing.Font("Segoe UI", 24F, System.Drawing.FontStyle.Bold);
            this.lblCompraFinalizada.ForeColor = System.Drawing.Color.White;
            this.lblCompraFinalizada.Location = new System.Drawing.Point(50, 230);
            this.lblCompraFinalizada.Name = "lblCompraFinalizada";
            this.lblCompraFinalizada.Size = new System.Drawing.Size(940, 60);
            this.lblCompraFinalizada.TabIndex = 2;
            this.lblCompraFinalizada.Text = "Compra Finalizada com Sucesso!";
            this.lblCompraFinalizada.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // lblTotal
            this.lblTotal.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.lblTotal.Font = new System.Drawing.Font("Segoe UI", 36F, System.Drawing.FontStyle.Bold);
            this.lblTotal.ForeColor = System.Drawing.Color.FromArgb(0, 200, 0);
            this.lblTotal.Location = new System.Drawing.Point(50, 310);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(940, 80);
            this.lblTotal.TabIndex = 3;
            this.lblTotal.Text = "R$ 0,00";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // lblObrigado
            this.lblObrigado.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.lblObrigado.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.lblObrigado.ForeColor = System.Drawing.Color.White;
            this.lblObrigado.Location = new System.Drawing.Point(50, 420);
            this.lblObrigado.Name = "lblObrigado";
            this.lblObrigado.Size = new System.Drawing.Size(940, 50);
            this.lblObrigado.TabIndex = 4;
            this.lblObrigado.Text = "Obrigado pela preferência!";
            this.lblObrigado.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // lblRetireCupom
            this.lblRetireCupom.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.lblRetireCupom.Font = new System.Drawing.Font("Segoe UI", 16F);
            this.lblRetireCupom.ForeColor = System.Drawing.Color.LightGray;
            this.lblRetireCupom.Location = new System.Drawing.Point(50, 480);
            this.lblRetireCupom.Name = "lblRetireCupom";
            this.lblRetireCupom.Size = new System.Drawing.Size(940, 50);
            this.lblRetireCupom.TabIndex = 5;
            this.lblRetireCupom.Text = "Retire seu cupom fiscal";
            this.lblRetireCupom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // btnVoltar
            this.btnVoltar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnVoltar.BackColor = System.Drawing.Color.FromArgb(0, 150, 0);
            this.btnVoltar.FlatAppearance.BorderSize = 0;
            this.btnVoltar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVoltar.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.btnVoltar.ForeColor = System.Drawing.Color.White;
            this.btnVoltar.Location = new System.Drawing.Point(340, 600);
            this.btnVoltar.Name = "btnVoltar";
            this.btnVoltar.Size = new System.Drawing.Size(360, 80);
            this.btnVoltar.TabIndex = 6;
            this.btnVoltar.Text = "Nova Compra";
            this.btnVoltar.UseVisualStyleBackColor = false;
            this.btnVoltar.Click += new System.EventHandler(this.btnVoltar_Click);

            // timerRetorno
            this.timerRetorno.Interval = 10000;
            this.timerRetorno.Tick += new System.EventHandler(this.timerRetorno_Tick);

            // FrmFinalizacaoVenda
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.lblCheckmark);
            this.Controls.Add(this.pnlCheckmark);
            this.Controls.Add(this.lblCompraFinalizada);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.lblObrigado);
            this.Controls.Add(this.lblRetireCupom);
            this.Controls.Add(this.btnVoltar);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmFinalizacaoVenda";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Compra Finalizada";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmFinalizacaoVenda_Load);
            this.ResumeLayout(false);
        }
    }
}
