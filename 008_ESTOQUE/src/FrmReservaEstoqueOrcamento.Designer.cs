namespace ESTOQUE
{
    partial class FrmReservaEstoqueOrcamento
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

        #region Código gerado pelo Windows Form Designer

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnRemoverReserva = new System.Windows.Forms.Button();
            this.gridReservaEstoque = new System.Windows.Forms.DataGridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridReservaEstoque)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightGray;
            this.panel1.Controls.Add(this.btnSair);
            this.panel1.Controls.Add(this.btnRemoverReserva);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 501);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(994, 76);
            this.panel1.TabIndex = 5;
            // 
            // btnSair
            // 
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSair.Location = new System.Drawing.Point(907, 6);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 61);
            this.btnSair.TabIndex = 41;
            this.btnSair.TabStop = false;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnRemoverReserva
            // 
            this.btnRemoverReserva.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRemoverReserva.Location = new System.Drawing.Point(3, 6);
            this.btnRemoverReserva.Name = "btnRemoverReserva";
            this.btnRemoverReserva.Size = new System.Drawing.Size(75, 61);
            this.btnRemoverReserva.TabIndex = 40;
            this.btnRemoverReserva.TabStop = false;
            this.btnRemoverReserva.Text = "Remover Reserva";
            this.btnRemoverReserva.UseVisualStyleBackColor = true;
            this.btnRemoverReserva.Click += new System.EventHandler(this.btnRemoverReserva_Click);
            // 
            // gridReservaEstoque
            // 
            this.gridReservaEstoque.AllowUserToAddRows = false;
            this.gridReservaEstoque.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridReservaEstoque.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridReservaEstoque.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridReservaEstoque.Location = new System.Drawing.Point(0, 0);
            this.gridReservaEstoque.Name = "gridReservaEstoque";
            this.gridReservaEstoque.Size = new System.Drawing.Size(994, 501);
            this.gridReservaEstoque.TabIndex = 1634;
            // 
            // FrmReservaEstoqueOrcamento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 577);
            this.Controls.Add(this.gridReservaEstoque);
            this.Controls.Add(this.panel1);
            this.Name = "FrmReservaEstoqueOrcamento";
            this.Text = "Reserva de Estoque - Orçamento";
            this.Load += new System.EventHandler(this.FrmReservaEstoqueOrcamento_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridReservaEstoque)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        public System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button btnRemoverReserva;
        private System.Windows.Forms.DataGridView gridReservaEstoque;
    }
}
