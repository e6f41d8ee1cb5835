namespace FORMS
{
    partial class FrmZeraEstoqueBalanco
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmZeraEstoqueBalanco));
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_produtos_grupo = new System.Windows.Forms.RadioButton();
            this.ctl_todos_produtos = new System.Windows.Forms.RadioButton();
            this.gbProdutoGrupo = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.ctl_subgrupo_id = new System.Windows.Forms.ComboBox();
            this.button3 = new System.Windows.Forms.Button();
            this.ctl_grupo_id = new System.Windows.Forms.ComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.MensagemProcessada = new System.Windows.Forms.ToolStripStatusLabel();
            this.MensagemHora = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnFiltarSelecionados = new System.Windows.Forms.Button();
            this.txtLocalEstoque = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.gbProdutoGrupo.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(42, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(407, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Este procedimento zera o estoque de todos os produtos";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_produtos_grupo);
            this.groupBox1.Controls.Add(this.ctl_todos_produtos);
            this.groupBox1.Location = new System.Drawing.Point(46, 107);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(392, 60);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtro";
            // 
            // ctl_produtos_grupo
            // 
            this.ctl_produtos_grupo.AutoSize = true;
            this.ctl_produtos_grupo.Location = new System.Drawing.Point(160, 28);
            this.ctl_produtos_grupo.Name = "ctl_produtos_grupo";
            this.ctl_produtos_grupo.Size = new System.Drawing.Size(114, 17);
            this.ctl_produtos_grupo.TabIndex = 1;
            this.ctl_produtos_grupo.TabStop = true;
            this.ctl_produtos_grupo.Text = "Produtos do Grupo";
            this.ctl_produtos_grupo.UseVisualStyleBackColor = true;
            this.ctl_produtos_grupo.Click += new System.EventHandler(this.ctl_produtos_grupo_Click);
            // 
            // ctl_todos_produtos
            // 
            this.ctl_todos_produtos.AutoSize = true;
            this.ctl_todos_produtos.Location = new System.Drawing.Point(16, 28);
            this.ctl_todos_produtos.Name = "ctl_todos_produtos";
            this.ctl_todos_produtos.Size = new System.Drawing.Size(114, 17);
            this.ctl_todos_produtos.TabIndex = 0;
            this.ctl_todos_produtos.TabStop = true;
            this.ctl_todos_produtos.Text = "Todos os Produtos";
            this.ctl_todos_produtos.UseVisualStyleBackColor = true;
            this.ctl_todos_produtos.Click += new System.EventHandler(this.ctl_todos_produtos_Click);
            // 
            // gbProdutoGrupo
            // 
            this.gbProdutoGrupo.Controls.Add(this.label3);
            this.gbProdutoGrupo.Controls.Add(this.label2);
            this.gbProdutoGrupo.Controls.Add(this.button4);
            this.gbProdutoGrupo.Controls.Add(this.ctl_subgrupo_id);
            this.gbProdutoGrupo.Controls.Add(this.button3);
            this.gbProdutoGrupo.Controls.Add(this.ctl_grupo_id);
            this.gbProdutoGrupo.Location = new System.Drawing.Point(46, 173);
            this.gbProdutoGrupo.Name = "gbProdutoGrupo";
            this.gbProdutoGrupo.Size = new System.Drawing.Size(392, 105);
            this.gbProdutoGrupo.TabIndex = 2;
            this.gbProdutoGrupo.TabStop = false;
            this.gbProdutoGrupo.Text = "Produto - Grupo";
            this.gbProdutoGrupo.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 154;
            this.label3.Text = "Sub. Grupo";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 13);
            this.label2.TabIndex = 153;
            this.label2.Text = "Grupo";
            // 
            // button4
            // 
            this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
            this.button4.Location = new System.Drawing.Point(352, 56);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(30, 23);
            this.button4.TabIndex = 152;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // ctl_subgrupo_id
            // 
            this.ctl_subgrupo_id.Enabled = false;
            this.ctl_subgrupo_id.FormattingEnabled = true;
            this.ctl_subgrupo_id.Location = new System.Drawing.Point(71, 56);
            this.ctl_subgrupo_id.Name = "ctl_subgrupo_id";
            this.ctl_subgrupo_id.Size = new System.Drawing.Size(275, 21);
            this.ctl_subgrupo_id.TabIndex = 151;
            // 
            // button3
            // 
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(352, 30);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(30, 23);
            this.button3.TabIndex = 150;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // ctl_grupo_id
            // 
            this.ctl_grupo_id.FormattingEnabled = true;
            this.ctl_grupo_id.Location = new System.Drawing.Point(71, 30);
            this.ctl_grupo_id.Name = "ctl_grupo_id";
            this.ctl_grupo_id.Size = new System.Drawing.Size(275, 21);
            this.ctl_grupo_id.TabIndex = 149;
            this.ctl_grupo_id.SelectedIndexChanged += new System.EventHandler(this.ctl_grupo_id_SelectedIndexChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MensagemProcessada,
            this.MensagemHora});
            this.statusStrip1.Location = new System.Drawing.Point(0, 336);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(457, 22);
            this.statusStrip1.TabIndex = 237;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // MensagemProcessada
            // 
            this.MensagemProcessada.Name = "MensagemProcessada";
            this.MensagemProcessada.Size = new System.Drawing.Size(0, 17);
            // 
            // MensagemHora
            // 
            this.MensagemHora.Name = "MensagemHora";
            this.MensagemHora.Size = new System.Drawing.Size(0, 17);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // btnSair
            // 
            this.btnSair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSair.Image = ((System.Drawing.Image)(resources.GetObject("btnSair.Image")));
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnSair.Location = new System.Drawing.Point(345, 284);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(93, 39);
            this.btnSair.TabIndex = 40;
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
            this.btnFiltarSelecionados.Location = new System.Drawing.Point(46, 284);
            this.btnFiltarSelecionados.Name = "btnFiltarSelecionados";
            this.btnFiltarSelecionados.Size = new System.Drawing.Size(93, 39);
            this.btnFiltarSelecionados.TabIndex = 39;
            this.btnFiltarSelecionados.Text = "&Confirmar";
            this.btnFiltarSelecionados.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFiltarSelecionados.UseVisualStyleBackColor = true;
            this.btnFiltarSelecionados.Click += new System.EventHandler(this.btnFiltarSelecionados_Click);
            // 
            // txtLocalEstoque
            // 
            this.txtLocalEstoque.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtLocalEstoque.FormattingEnabled = true;
            this.txtLocalEstoque.Location = new System.Drawing.Point(6, 19);
            this.txtLocalEstoque.Name = "txtLocalEstoque";
            this.txtLocalEstoque.Size = new System.Drawing.Size(380, 21);
            this.txtLocalEstoque.TabIndex = 238;
            this.txtLocalEstoque.SelectedIndexChanged += new System.EventHandler(this.txtLocalEstoque_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtLocalEstoque);
            this.groupBox2.Location = new System.Drawing.Point(46, 57);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(392, 44);
            this.groupBox2.TabIndex = 239;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Local de Estoque";
            // 
            // FrmZeraEstoqueBalanco
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 358);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnFiltarSelecionados);
            this.Controls.Add(this.gbProdutoGrupo);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Name = "FrmZeraEstoqueBalanco";
            this.Text = "Zerar Estoque - Balanço";
            this.Load += new System.EventHandler(this.FrmZeraEstoqueBalanco_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbProdutoGrupo.ResumeLayout(false);
            this.gbProdutoGrupo.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_produtos_grupo;
        private System.Windows.Forms.RadioButton ctl_todos_produtos;
        private System.Windows.Forms.GroupBox gbProdutoGrupo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ComboBox ctl_subgrupo_id;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ComboBox ctl_grupo_id;
        private System.Windows.Forms.Button btnFiltarSelecionados;
        private System.Windows.Forms.Button btnSair;
        internal System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel MensagemProcessada;
        private System.Windows.Forms.ToolStripStatusLabel MensagemHora;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ComboBox txtLocalEstoque;
        private System.Windows.Forms.GroupBox groupBox2;
    }
}
