namespace ESTOQUE
{
    partial class FrmCargaNorth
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
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnEnviar = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.MensagemProcessada = new System.Windows.Forms.ToolStripStatusLabel();
            this.MensagemHora = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_receber_produto_tributacao = new System.Windows.Forms.RadioButton();
            this.ctl_enviar_produto_tributacao = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ctl_delivery_produto_estoque = new System.Windows.Forms.RadioButton();
            this.ctl_delivery_produto_todos = new System.Windows.Forms.RadioButton();
            this.ctl_delivery_produto_ativo = new System.Windows.Forms.RadioButton();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnEnviar
            // 
            this.btnEnviar.Location = new System.Drawing.Point(467, 154);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new System.Drawing.Size(105, 45);
            this.btnEnviar.TabIndex = 238;
            this.btnEnviar.Text = "Confirmar";
            this.btnEnviar.UseVisualStyleBackColor = true;
            this.btnEnviar.Click += new System.EventHandler(this.btnEnviar_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MensagemProcessada,
            this.MensagemHora});
            this.statusStrip1.Location = new System.Drawing.Point(0, 215);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(609, 22);
            this.statusStrip1.TabIndex = 242;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // MensagemProcessada
            // 
            this.MensagemProcessada.Name = "MensagemProcessada";
            this.MensagemProcessada.Size = new System.Drawing.Size(0, 17);
            // 
            // MensagemHora
            // 
            this.MensagemHora.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.MensagemHora.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.MensagemHora.Name = "MensagemHora";
            this.MensagemHora.Size = new System.Drawing.Size(594, 17);
            this.MensagemHora.Spring = true;
            this.MensagemHora.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_receber_produto_tributacao);
            this.groupBox1.Controls.Add(this.ctl_enviar_produto_tributacao);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(341, 74);
            this.groupBox1.TabIndex = 244;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tributação";
            // 
            // ctl_receber_produto_tributacao
            // 
            this.ctl_receber_produto_tributacao.AutoSize = true;
            this.ctl_receber_produto_tributacao.Location = new System.Drawing.Point(15, 42);
            this.ctl_receber_produto_tributacao.Name = "ctl_receber_produto_tributacao";
            this.ctl_receber_produto_tributacao.Size = new System.Drawing.Size(66, 17);
            this.ctl_receber_produto_tributacao.TabIndex = 2;
            this.ctl_receber_produto_tributacao.TabStop = true;
            this.ctl_receber_produto_tributacao.Text = "Receber";
            this.ctl_receber_produto_tributacao.UseVisualStyleBackColor = true;
            this.ctl_receber_produto_tributacao.CheckedChanged += new System.EventHandler(this.ctl_receber_produto_tributacao_CheckedChanged);
            // 
            // ctl_enviar_produto_tributacao
            // 
            this.ctl_enviar_produto_tributacao.AutoSize = true;
            this.ctl_enviar_produto_tributacao.Location = new System.Drawing.Point(15, 19);
            this.ctl_enviar_produto_tributacao.Name = "ctl_enviar_produto_tributacao";
            this.ctl_enviar_produto_tributacao.Size = new System.Drawing.Size(55, 17);
            this.ctl_enviar_produto_tributacao.TabIndex = 1;
            this.ctl_enviar_produto_tributacao.TabStop = true;
            this.ctl_enviar_produto_tributacao.Text = "Enviar";
            this.ctl_enviar_produto_tributacao.UseVisualStyleBackColor = true;
            this.ctl_enviar_produto_tributacao.CheckedChanged += new System.EventHandler(this.ctl_enviar_produto_tributacao_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ctl_delivery_produto_estoque);
            this.groupBox2.Controls.Add(this.ctl_delivery_produto_todos);
            this.groupBox2.Controls.Add(this.ctl_delivery_produto_ativo);
            this.groupBox2.Location = new System.Drawing.Point(12, 92);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(341, 105);
            this.groupBox2.TabIndex = 245;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Delivery";
            // 
            // ctl_delivery_produto_estoque
            // 
            this.ctl_delivery_produto_estoque.AutoSize = true;
            this.ctl_delivery_produto_estoque.Location = new System.Drawing.Point(15, 53);
            this.ctl_delivery_produto_estoque.Name = "ctl_delivery_produto_estoque";
            this.ctl_delivery_produto_estoque.Size = new System.Drawing.Size(124, 17);
            this.ctl_delivery_produto_estoque.TabIndex = 2;
            this.ctl_delivery_produto_estoque.TabStop = true;
            this.ctl_delivery_produto_estoque.Text = "Produtos(C/Estoque)";
            this.ctl_delivery_produto_estoque.UseVisualStyleBackColor = true;
            this.ctl_delivery_produto_estoque.CheckedChanged += new System.EventHandler(this.ctl_delivery_produto_estoque_CheckedChanged);
            // 
            // ctl_delivery_produto_todos
            // 
            this.ctl_delivery_produto_todos.AutoSize = true;
            this.ctl_delivery_produto_todos.Location = new System.Drawing.Point(15, 76);
            this.ctl_delivery_produto_todos.Name = "ctl_delivery_produto_todos";
            this.ctl_delivery_produto_todos.Size = new System.Drawing.Size(103, 17);
            this.ctl_delivery_produto_todos.TabIndex = 1;
            this.ctl_delivery_produto_todos.TabStop = true;
            this.ctl_delivery_produto_todos.Text = "Produtos(Todos)";
            this.ctl_delivery_produto_todos.UseVisualStyleBackColor = true;
            this.ctl_delivery_produto_todos.CheckedChanged += new System.EventHandler(this.ctl_delivery_produto_todos_CheckedChanged);
            // 
            // ctl_delivery_produto_ativo
            // 
            this.ctl_delivery_produto_ativo.AutoSize = true;
            this.ctl_delivery_produto_ativo.Location = new System.Drawing.Point(15, 30);
            this.ctl_delivery_produto_ativo.Name = "ctl_delivery_produto_ativo";
            this.ctl_delivery_produto_ativo.Size = new System.Drawing.Size(102, 17);
            this.ctl_delivery_produto_ativo.TabIndex = 0;
            this.ctl_delivery_produto_ativo.TabStop = true;
            this.ctl_delivery_produto_ativo.Text = "Produtos(Ativos)";
            this.ctl_delivery_produto_ativo.UseVisualStyleBackColor = true;
            this.ctl_delivery_produto_ativo.CheckedChanged += new System.EventHandler(this.ctl_delivery_produto_ativo_CheckedChanged);
            // 
            // FrmCargaNorth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(609, 237);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnEnviar);
            this.Controls.Add(this.statusStrip1);
            this.Name = "FrmCargaNorth";
            this.Text = "Carga InstitutoNorth";
            this.Load += new System.EventHandler(this.FrmCargaMobile_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnEnviar;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel MensagemProcessada;
        private System.Windows.Forms.ToolStripStatusLabel MensagemHora;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_receber_produto_tributacao;
        private System.Windows.Forms.RadioButton ctl_enviar_produto_tributacao;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton ctl_delivery_produto_estoque;
        private System.Windows.Forms.RadioButton ctl_delivery_produto_todos;
        private System.Windows.Forms.RadioButton ctl_delivery_produto_ativo;
    }
}
