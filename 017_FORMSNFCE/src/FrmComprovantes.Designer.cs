namespace FORMSNFCE
{
    partial class FrmComprovantes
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
            this.label2 = new System.Windows.Forms.Label();
            this.gridComprovantes = new System.Windows.Forms.DataGridView();
            this.botaoCancela = new System.Windows.Forms.Button();
            this.botaoConfirma = new System.Windows.Forms.Button();
            this.lblTurno = new System.Windows.Forms.Label();
            this.lblHoraAbertura = new System.Windows.Forms.Label();
            this.lblDataMovimentacao = new System.Windows.Forms.Label();
            this.lblTerminal = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridComprovantes)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(139, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(432, 26);
            this.label2.TabIndex = 202;
            this.label2.Text = "REIMPRESSÃO DE COMPROVANTES";
            // 
            // gridComprovantes
            // 
            this.gridComprovantes.AllowUserToAddRows = false;
            this.gridComprovantes.AllowUserToDeleteRows = false;
            this.gridComprovantes.BackgroundColor = System.Drawing.Color.LightYellow;
            this.gridComprovantes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridComprovantes.Location = new System.Drawing.Point(18, 78);
            this.gridComprovantes.Name = "gridComprovantes";
            this.gridComprovantes.Size = new System.Drawing.Size(697, 340);
            this.gridComprovantes.TabIndex = 201;
            this.gridComprovantes.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridComprovantes_CellContentDoubleClick);
            this.gridComprovantes.DoubleClick += new System.EventHandler(this.gridComprovantes_DoubleClick);
            this.gridComprovantes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridComprovantes_KeyDown);
            // 
            // botaoCancela
            // 
            this.botaoCancela.Font = new System.Drawing.Font("Tahoma", 8F);
            this.botaoCancela.ForeColor = System.Drawing.Color.Black;
            this.botaoCancela.Location = new System.Drawing.Point(144, 424);
            this.botaoCancela.Name = "botaoCancela";
            this.botaoCancela.Size = new System.Drawing.Size(120, 25);
            this.botaoCancela.TabIndex = 204;
            this.botaoCancela.Text = "Ca&ncela (ESC)";
            this.botaoCancela.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // botaoConfirma
            // 
            this.botaoConfirma.Font = new System.Drawing.Font("Tahoma", 8F);
            this.botaoConfirma.ForeColor = System.Drawing.Color.Black;
            this.botaoConfirma.Location = new System.Drawing.Point(18, 424);
            this.botaoConfirma.Name = "botaoConfirma";
            this.botaoConfirma.Size = new System.Drawing.Size(120, 25);
            this.botaoConfirma.TabIndex = 203;
            this.botaoConfirma.Text = "&Imprimir (F1)";
            this.botaoConfirma.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.botaoConfirma.Click += new System.EventHandler(this.botaoConfirma_Click);
            // 
            // lblTurno
            // 
            this.lblTurno.AutoSize = true;
            this.lblTurno.BackColor = System.Drawing.Color.Transparent;
            this.lblTurno.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblTurno.ForeColor = System.Drawing.Color.Gray;
            this.lblTurno.Location = new System.Drawing.Point(76, 9);
            this.lblTurno.Name = "lblTurno";
            this.lblTurno.Size = new System.Drawing.Size(46, 13);
            this.lblTurno.TabIndex = 406;
            this.lblTurno.Text = "Turno: ";
            this.lblTurno.Visible = false;
            // 
            // lblHoraAbertura
            // 
            this.lblHoraAbertura.AutoSize = true;
            this.lblHoraAbertura.BackColor = System.Drawing.Color.Transparent;
            this.lblHoraAbertura.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblHoraAbertura.ForeColor = System.Drawing.Color.Gray;
            this.lblHoraAbertura.Location = new System.Drawing.Point(70, 46);
            this.lblHoraAbertura.Name = "lblHoraAbertura";
            this.lblHoraAbertura.Size = new System.Drawing.Size(34, 13);
            this.lblHoraAbertura.TabIndex = 405;
            this.lblHoraAbertura.Text = "Hora";
            this.lblHoraAbertura.Visible = false;
            // 
            // lblDataMovimentacao
            // 
            this.lblDataMovimentacao.AutoSize = true;
            this.lblDataMovimentacao.BackColor = System.Drawing.Color.Transparent;
            this.lblDataMovimentacao.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblDataMovimentacao.ForeColor = System.Drawing.Color.Gray;
            this.lblDataMovimentacao.Location = new System.Drawing.Point(10, 54);
            this.lblDataMovimentacao.Name = "lblDataMovimentacao";
            this.lblDataMovimentacao.Size = new System.Drawing.Size(37, 13);
            this.lblDataMovimentacao.TabIndex = 404;
            this.lblDataMovimentacao.Text = "Data:";
            this.lblDataMovimentacao.Visible = false;
            // 
            // lblTerminal
            // 
            this.lblTerminal.AutoSize = true;
            this.lblTerminal.BackColor = System.Drawing.Color.Transparent;
            this.lblTerminal.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblTerminal.ForeColor = System.Drawing.Color.Gray;
            this.lblTerminal.Location = new System.Drawing.Point(10, 19);
            this.lblTerminal.Name = "lblTerminal";
            this.lblTerminal.Size = new System.Drawing.Size(60, 13);
            this.lblTerminal.TabIndex = 403;
            this.lblTerminal.Text = "Terminal:";
            this.lblTerminal.Visible = false;
            // 
            // FrmComprovantes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ClientSize = new System.Drawing.Size(739, 476);
            this.ControlBox = false;
            this.Controls.Add(this.lblTurno);
            this.Controls.Add(this.lblHoraAbertura);
            this.Controls.Add(this.lblDataMovimentacao);
            this.Controls.Add(this.lblTerminal);
            this.Controls.Add(this.botaoCancela);
            this.Controls.Add(this.botaoConfirma);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.gridComprovantes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmComprovantes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmComprovantes_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmComprovantes_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridComprovantes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView gridComprovantes;
        private System.Windows.Forms.Button botaoCancela;
        private System.Windows.Forms.Button botaoConfirma;
        internal System.Windows.Forms.Label lblTurno;
        internal System.Windows.Forms.Label lblHoraAbertura;
        internal System.Windows.Forms.Label lblDataMovimentacao;
        internal System.Windows.Forms.Label lblTerminal;
    }
}
