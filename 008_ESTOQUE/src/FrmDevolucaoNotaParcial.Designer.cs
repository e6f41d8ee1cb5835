namespace ESTOQUE
{
    partial class FrmDevolucaoNotaParcial
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDevolucaoNotaParcial));
            this.lblTotalNf = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblQuatidade = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnBaixarTitulos = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnFiltarSelecionados = new System.Windows.Forms.Button();
            this.gridItensNota = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridItensNota)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTotalNf
            // 
            this.lblTotalNf.AutoSize = true;
            this.lblTotalNf.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalNf.Location = new System.Drawing.Point(106, 479);
            this.lblTotalNf.Name = "lblTotalNf";
            this.lblTotalNf.Size = new System.Drawing.Size(44, 20);
            this.lblTotalNf.TabIndex = 1630;
            this.lblTotalNf.Text = "0,00";
            this.lblTotalNf.UseWaitCursor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(13, 479);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 20);
            this.label2.TabIndex = 1629;
            this.label2.Text = "Total NF.:";
            this.label2.UseWaitCursor = true;
            // 
            // lblQuatidade
            // 
            this.lblQuatidade.AutoSize = true;
            this.lblQuatidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuatidade.Location = new System.Drawing.Point(235, 452);
            this.lblQuatidade.Name = "lblQuatidade";
            this.lblQuatidade.Size = new System.Drawing.Size(17, 17);
            this.lblQuatidade.TabIndex = 1628;
            this.lblQuatidade.Text = "0";
            this.lblQuatidade.UseWaitCursor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 452);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(231, 17);
            this.label1.TabIndex = 1627;
            this.label1.Text = "Total de NF-es selecionadas : ";
            this.label1.UseWaitCursor = true;
            // 
            // btnBaixarTitulos
            // 
            this.btnBaixarTitulos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBaixarTitulos.Enabled = false;
            this.btnBaixarTitulos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBaixarTitulos.Image = ((System.Drawing.Image)(resources.GetObject("btnBaixarTitulos.Image")));
            this.btnBaixarTitulos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaixarTitulos.Location = new System.Drawing.Point(399, 463);
            this.btnBaixarTitulos.Name = "btnBaixarTitulos";
            this.btnBaixarTitulos.Size = new System.Drawing.Size(93, 39);
            this.btnBaixarTitulos.TabIndex = 1633;
            this.btnBaixarTitulos.Text = "Confirmar";
            this.btnBaixarTitulos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBaixarTitulos.UseVisualStyleBackColor = true;
            this.btnBaixarTitulos.Click += new System.EventHandler(this.btnBaixarTitulos_Click);
            // 
            // btnSair
            // 
            this.btnSair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSair.Image = ((System.Drawing.Image)(resources.GetObject("btnSair.Image")));
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnSair.Location = new System.Drawing.Point(794, 460);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(93, 39);
            this.btnSair.TabIndex = 1631;
            this.btnSair.Text = "Sai&r";
            this.btnSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnFiltarSelecionados
            // 
            this.btnFiltarSelecionados.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFiltarSelecionados.Image = ((System.Drawing.Image)(resources.GetObject("btnFiltarSelecionados.Image")));
            this.btnFiltarSelecionados.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnFiltarSelecionados.Location = new System.Drawing.Point(276, 463);
            this.btnFiltarSelecionados.Name = "btnFiltarSelecionados";
            this.btnFiltarSelecionados.Size = new System.Drawing.Size(117, 39);
            this.btnFiltarSelecionados.TabIndex = 1632;
            this.btnFiltarSelecionados.Text = "&Selecionar Itens";
            this.btnFiltarSelecionados.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFiltarSelecionados.UseVisualStyleBackColor = true;
            this.btnFiltarSelecionados.Click += new System.EventHandler(this.btnFiltarSelecionados_Click);
            // 
            // gridItensNota
            // 
            this.gridItensNota.AllowUserToAddRows = false;
            this.gridItensNota.AllowUserToDeleteRows = false;
            this.gridItensNota.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridItensNota.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1});
            this.gridItensNota.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridItensNota.Location = new System.Drawing.Point(8, 8);
            this.gridItensNota.Name = "gridItensNota";
            this.gridItensNota.Size = new System.Drawing.Size(889, 441);
            this.gridItensNota.TabIndex = 1635;
            this.gridItensNota.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridItensNota_KeyDown);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "x";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            // 
            // FrmDevolucaoNotaParcial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(909, 514);
            this.Controls.Add(this.gridItensNota);
            this.Controls.Add(this.btnBaixarTitulos);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnFiltarSelecionados);
            this.Controls.Add(this.lblTotalNf);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblQuatidade);
            this.Controls.Add(this.label1);
            this.Name = "FrmDevolucaoNotaParcial";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Devolução de Nota - Parcial";
            this.Load += new System.EventHandler(this.FrmDevolucaoNotaParcial_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridItensNota)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblTotalNf;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblQuatidade;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button btnBaixarTitulos;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button btnFiltarSelecionados;
        private System.Windows.Forms.DataGridView gridItensNota;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
    }
}
