namespace ESTOQUE
{
    partial class FrmAtualizaTributacaoMixFiscal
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
            this.btnAtualizar = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnSair = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.TabDivergencia = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.BtnPesquisar = new System.Windows.Forms.Button();
            this.gridDivergencia = new System.Windows.Forms.DataGridView();
            this.ctl_pesquisar = new System.Windows.Forms.TextBox();
            this.tabProdutos = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.btnPesquisar2 = new System.Windows.Forms.Button();
            this.ctl_pesquisar2 = new System.Windows.Forms.TextBox();
            this.gridResultadoItens = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTotRegDiv = new System.Windows.Forms.Label();
            this.lblTotReg = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.button2 = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.TabDivergencia.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDivergencia)).BeginInit();
            this.tabProdutos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridResultadoItens)).BeginInit();
            this.SuspendLayout();
            // 
            // btnAtualizar
            // 
            this.btnAtualizar.Location = new System.Drawing.Point(732, 467);
            this.btnAtualizar.Name = "btnAtualizar";
            this.btnAtualizar.Size = new System.Drawing.Size(114, 43);
            this.btnAtualizar.TabIndex = 3;
            this.btnAtualizar.Text = "Atualizar Tributação";
            this.btnAtualizar.UseVisualStyleBackColor = true;
            this.btnAtualizar.Click += new System.EventHandler(this.btnAtualizar_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 526);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(992, 22);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(870, 466);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(107, 45);
            this.btnSair.TabIndex = 7;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(19, 466);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(163, 43);
            this.button1.TabIndex = 215;
            this.button1.Text = "Buscar Dados (Nuvem)";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.TabDivergencia);
            this.tabControl1.Controls.Add(this.tabProdutos);
            this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(15, 33);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(962, 429);
            this.tabControl1.TabIndex = 216;
            // 
            // TabDivergencia
            // 
            this.TabDivergencia.Controls.Add(this.label3);
            this.TabDivergencia.Controls.Add(this.BtnPesquisar);
            this.TabDivergencia.Controls.Add(this.gridDivergencia);
            this.TabDivergencia.Controls.Add(this.ctl_pesquisar);
            this.TabDivergencia.Location = new System.Drawing.Point(4, 22);
            this.TabDivergencia.Name = "TabDivergencia";
            this.TabDivergencia.Padding = new System.Windows.Forms.Padding(3);
            this.TabDivergencia.Size = new System.Drawing.Size(954, 403);
            this.TabDivergencia.TabIndex = 0;
            this.TabDivergencia.Text = "Divergência";
            this.TabDivergencia.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(547, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 222;
            this.label3.Text = "Pesquisar";
            // 
            // BtnPesquisar
            // 
            this.BtnPesquisar.Location = new System.Drawing.Point(903, 7);
            this.BtnPesquisar.Name = "BtnPesquisar";
            this.BtnPesquisar.Size = new System.Drawing.Size(45, 22);
            this.BtnPesquisar.TabIndex = 223;
            this.BtnPesquisar.Text = ">>";
            this.BtnPesquisar.UseVisualStyleBackColor = true;
            this.BtnPesquisar.Click += new System.EventHandler(this.BtnPesquisar_Click);
            // 
            // gridDivergencia
            // 
            this.gridDivergencia.AllowUserToAddRows = false;
            this.gridDivergencia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridDivergencia.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDivergencia.Location = new System.Drawing.Point(3, 33);
            this.gridDivergencia.Name = "gridDivergencia";
            this.gridDivergencia.Size = new System.Drawing.Size(948, 367);
            this.gridDivergencia.TabIndex = 212;
            this.gridDivergencia.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridDivergencia_ColumnHeaderMouseClick);
            // 
            // ctl_pesquisar
            // 
            this.ctl_pesquisar.Location = new System.Drawing.Point(606, 9);
            this.ctl_pesquisar.Name = "ctl_pesquisar";
            this.ctl_pesquisar.Size = new System.Drawing.Size(291, 20);
            this.ctl_pesquisar.TabIndex = 221;
            // 
            // tabProdutos
            // 
            this.tabProdutos.Controls.Add(this.label4);
            this.tabProdutos.Controls.Add(this.btnPesquisar2);
            this.tabProdutos.Controls.Add(this.ctl_pesquisar2);
            this.tabProdutos.Controls.Add(this.gridResultadoItens);
            this.tabProdutos.Location = new System.Drawing.Point(4, 22);
            this.tabProdutos.Name = "tabProdutos";
            this.tabProdutos.Padding = new System.Windows.Forms.Padding(3);
            this.tabProdutos.Size = new System.Drawing.Size(954, 403);
            this.tabProdutos.TabIndex = 1;
            this.tabProdutos.Text = "Todos os Produtos";
            this.tabProdutos.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(540, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.TabIndex = 225;
            this.label4.Text = "Pesquisar";
            // 
            // btnPesquisar2
            // 
            this.btnPesquisar2.Location = new System.Drawing.Point(896, 7);
            this.btnPesquisar2.Name = "btnPesquisar2";
            this.btnPesquisar2.Size = new System.Drawing.Size(45, 22);
            this.btnPesquisar2.TabIndex = 226;
            this.btnPesquisar2.Text = ">>";
            this.btnPesquisar2.UseVisualStyleBackColor = true;
            this.btnPesquisar2.Click += new System.EventHandler(this.btnPesquisar2_Click);
            // 
            // ctl_pesquisar2
            // 
            this.ctl_pesquisar2.Location = new System.Drawing.Point(599, 9);
            this.ctl_pesquisar2.Name = "ctl_pesquisar2";
            this.ctl_pesquisar2.Size = new System.Drawing.Size(291, 20);
            this.ctl_pesquisar2.TabIndex = 224;
            // 
            // gridResultadoItens
            // 
            this.gridResultadoItens.AllowUserToAddRows = false;
            this.gridResultadoItens.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridResultadoItens.Location = new System.Drawing.Point(3, 35);
            this.gridResultadoItens.Name = "gridResultadoItens";
            this.gridResultadoItens.Size = new System.Drawing.Size(948, 365);
            this.gridResultadoItens.TabIndex = 211;
            this.gridResultadoItens.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridResultadoItens_ColumnHeaderMouseClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(282, 467);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(135, 13);
            this.label1.TabIndex = 217;
            this.label1.Text = "Total de Reg. Divergentes:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(323, 496);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 13);
            this.label2.TabIndex = 218;
            this.label2.Text = "Total de Produtos:";
            // 
            // lblTotRegDiv
            // 
            this.lblTotRegDiv.AutoSize = true;
            this.lblTotRegDiv.ForeColor = System.Drawing.Color.Red;
            this.lblTotRegDiv.Location = new System.Drawing.Point(454, 467);
            this.lblTotRegDiv.Name = "lblTotRegDiv";
            this.lblTotRegDiv.Size = new System.Drawing.Size(13, 13);
            this.lblTotRegDiv.TabIndex = 219;
            this.lblTotRegDiv.Text = "0";
            // 
            // lblTotReg
            // 
            this.lblTotReg.AutoSize = true;
            this.lblTotReg.ForeColor = System.Drawing.Color.Blue;
            this.lblTotReg.Location = new System.Drawing.Point(454, 496);
            this.lblTotReg.Name = "lblTotReg";
            this.lblTotReg.Size = new System.Drawing.Size(13, 13);
            this.lblTotReg.TabIndex = 220;
            this.lblTotReg.Text = "0";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(537, 468);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(135, 41);
            this.button2.TabIndex = 221;
            this.button2.Text = "Verifcar Divergências";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // FrmAtualizaTributacaoMixFiscal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 548);
            this.ControlBox = false;
            this.Controls.Add(this.button2);
            this.Controls.Add(this.lblTotReg);
            this.Controls.Add(this.lblTotRegDiv);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnAtualizar);
            this.Controls.Add(this.statusStrip1);
            this.Name = "FrmAtualizaTributacaoMixFiscal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Atualizar Tributação - MIXFISCAL";
            this.Load += new System.EventHandler(this.FrmImportacaoProdutos_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.TabDivergencia.ResumeLayout(false);
            this.TabDivergencia.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDivergencia)).EndInit();
            this.tabProdutos.ResumeLayout(false);
            this.tabProdutos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridResultadoItens)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnAtualizar;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button button1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage TabDivergencia;
        private System.Windows.Forms.DataGridView gridDivergencia;
        private System.Windows.Forms.TabPage tabProdutos;
        private System.Windows.Forms.DataGridView gridResultadoItens;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTotRegDiv;
        private System.Windows.Forms.Label lblTotReg;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TextBox ctl_pesquisar;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button BtnPesquisar;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnPesquisar2;
        private System.Windows.Forms.TextBox ctl_pesquisar2;
        private System.Windows.Forms.Button button2;
    }
}
