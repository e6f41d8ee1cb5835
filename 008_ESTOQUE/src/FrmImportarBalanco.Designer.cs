namespace ESTOQUE
{
    partial class FrmImportarBalanco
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmImportarBalanco));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.TabPagProdutos = new System.Windows.Forms.TabPage();
            this.lbl_total_itens = new System.Windows.Forms.Label();
            this.lbl_total_inventario = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.gridProdutoPromocao = new System.Windows.Forms.DataGridView();
            this.ctl_importar_txt = new System.Windows.Forms.Button();
            this.ctl_salvar = new System.Windows.Forms.Button();
            this.ctl_sair = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_balanco_id = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.TabPagProdutos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProdutoPromocao)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.TabPagProdutos);
            this.tabControl1.Location = new System.Drawing.Point(12, 26);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(807, 494);
            this.tabControl1.TabIndex = 40;
            // 
            // TabPagProdutos
            // 
            this.TabPagProdutos.Controls.Add(this.lbl_total_itens);
            this.TabPagProdutos.Controls.Add(this.lbl_total_inventario);
            this.TabPagProdutos.Controls.Add(this.label3);
            this.TabPagProdutos.Controls.Add(this.label2);
            this.TabPagProdutos.Controls.Add(this.gridProdutoPromocao);
            this.TabPagProdutos.Location = new System.Drawing.Point(4, 22);
            this.TabPagProdutos.Name = "TabPagProdutos";
            this.TabPagProdutos.Padding = new System.Windows.Forms.Padding(3);
            this.TabPagProdutos.Size = new System.Drawing.Size(799, 468);
            this.TabPagProdutos.TabIndex = 0;
            this.TabPagProdutos.Text = "Produtos";
            this.TabPagProdutos.UseVisualStyleBackColor = true;
            // 
            // lbl_total_itens
            // 
            this.lbl_total_itens.AutoSize = true;
            this.lbl_total_itens.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_total_itens.Location = new System.Drawing.Point(155, 440);
            this.lbl_total_itens.Name = "lbl_total_itens";
            this.lbl_total_itens.Size = new System.Drawing.Size(17, 17);
            this.lbl_total_itens.TabIndex = 99;
            this.lbl_total_itens.Text = "0";
            // 
            // lbl_total_inventario
            // 
            this.lbl_total_inventario.AutoSize = true;
            this.lbl_total_inventario.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_total_inventario.Location = new System.Drawing.Point(674, 440);
            this.lbl_total_inventario.Name = "lbl_total_inventario";
            this.lbl_total_inventario.Size = new System.Drawing.Size(40, 17);
            this.lbl_total_inventario.TabIndex = 98;
            this.lbl_total_inventario.Text = "0,00";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(429, 440);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(193, 17);
            this.label3.TabIndex = 97;
            this.label3.Text = "Valor Total do Inventário:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(16, 440);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 17);
            this.label2.TabIndex = 96;
            this.label2.Text = "Total de Itens:";
            // 
            // gridProdutoPromocao
            // 
            this.gridProdutoPromocao.AllowUserToAddRows = false;
            this.gridProdutoPromocao.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridProdutoPromocao.Location = new System.Drawing.Point(6, 6);
            this.gridProdutoPromocao.Name = "gridProdutoPromocao";
            this.gridProdutoPromocao.Size = new System.Drawing.Size(777, 414);
            this.gridProdutoPromocao.TabIndex = 95;
            this.gridProdutoPromocao.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridProdutoPromocao_CellEndEdit);
            // 
            // ctl_importar_txt
            // 
            this.ctl_importar_txt.Image = ((System.Drawing.Image)(resources.GetObject("ctl_importar_txt.Image")));
            this.ctl_importar_txt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ctl_importar_txt.Location = new System.Drawing.Point(16, 534);
            this.ctl_importar_txt.Name = "ctl_importar_txt";
            this.ctl_importar_txt.Size = new System.Drawing.Size(93, 39);
            this.ctl_importar_txt.TabIndex = 44;
            this.ctl_importar_txt.TabStop = false;
            this.ctl_importar_txt.Text = "Importar";
            this.ctl_importar_txt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_importar_txt.UseVisualStyleBackColor = true;
            this.ctl_importar_txt.Click += new System.EventHandler(this.ctl_importar_txt_Click);
            // 
            // ctl_salvar
            // 
            this.ctl_salvar.Image = ((System.Drawing.Image)(resources.GetObject("ctl_salvar.Image")));
            this.ctl_salvar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ctl_salvar.Location = new System.Drawing.Point(115, 534);
            this.ctl_salvar.Name = "ctl_salvar";
            this.ctl_salvar.Size = new System.Drawing.Size(93, 39);
            this.ctl_salvar.TabIndex = 45;
            this.ctl_salvar.TabStop = false;
            this.ctl_salvar.Text = "Salvar";
            this.ctl_salvar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_salvar.UseVisualStyleBackColor = true;
            this.ctl_salvar.Click += new System.EventHandler(this.ctl_salvar_Click);
            // 
            // ctl_sair
            // 
            this.ctl_sair.Image = ((System.Drawing.Image)(resources.GetObject("ctl_sair.Image")));
            this.ctl_sair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ctl_sair.Location = new System.Drawing.Point(722, 534);
            this.ctl_sair.Name = "ctl_sair";
            this.ctl_sair.Size = new System.Drawing.Size(93, 39);
            this.ctl_sair.TabIndex = 46;
            this.ctl_sair.TabStop = false;
            this.ctl_sair.Text = "Sair";
            this.ctl_sair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_sair.UseVisualStyleBackColor = true;
            this.ctl_sair.Click += new System.EventHandler(this.ctl_sair_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 588);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(839, 22);
            this.statusStrip1.TabIndex = 47;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(644, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 48;
            this.label1.Text = "Balanço id:";
            // 
            // ctl_balanco_id
            // 
            this.ctl_balanco_id.AutoSize = true;
            this.ctl_balanco_id.Location = new System.Drawing.Point(719, 10);
            this.ctl_balanco_id.Name = "ctl_balanco_id";
            this.ctl_balanco_id.Size = new System.Drawing.Size(0, 13);
            this.ctl_balanco_id.TabIndex = 49;
            // 
            // FrmImportarBalanco
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(839, 610);
            this.ControlBox = false;
            this.Controls.Add(this.ctl_balanco_id);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.ctl_sair);
            this.Controls.Add(this.ctl_salvar);
            this.Controls.Add(this.ctl_importar_txt);
            this.Controls.Add(this.tabControl1);
            this.Name = "FrmImportarBalanco";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importar Balanco";
            this.tabControl1.ResumeLayout(false);
            this.TabPagProdutos.ResumeLayout(false);
            this.TabPagProdutos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridProdutoPromocao)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage TabPagProdutos;
        private System.Windows.Forms.Button ctl_importar_txt;
        private System.Windows.Forms.Button ctl_salvar;
        private System.Windows.Forms.Button ctl_sair;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.DataGridView gridProdutoPromocao;
        private System.Windows.Forms.Label lbl_total_itens;
        private System.Windows.Forms.Label lbl_total_inventario;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label ctl_balanco_id;
    }
}
