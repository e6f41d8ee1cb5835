namespace ESTOQUE
{
    partial class FrmCargaMercaFacil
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
            this.btnSair = new System.Windows.Forms.Button();
            this.btnEnviar = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.MensagemProcessada = new System.Windows.Forms.ToolStripStatusLabel();
            this.MensagemHora = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnEnviarPDV = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_data_final = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_data_inicial = new System.Windows.Forms.MaskedTextBox();
            this.lbl_data_balanco = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ctl_produtos = new System.Windows.Forms.CheckBox();
            this.ctl_operadores = new System.Windows.Forms.CheckBox();
            this.ctl_vendas = new System.Windows.Forms.CheckBox();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(303, 191);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(105, 45);
            this.btnSair.TabIndex = 239;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnEnviar
            // 
            this.btnEnviar.Location = new System.Drawing.Point(123, 191);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new System.Drawing.Size(105, 45);
            this.btnEnviar.TabIndex = 238;
            this.btnEnviar.Text = "Enviar  (ERP)";
            this.btnEnviar.UseVisualStyleBackColor = true;
            this.btnEnviar.Click += new System.EventHandler(this.btnEnviar_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MensagemProcessada,
            this.MensagemHora});
            this.statusStrip1.Location = new System.Drawing.Point(0, 262);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(442, 22);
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
            this.MensagemHora.Size = new System.Drawing.Size(427, 17);
            this.MensagemHora.Spring = true;
            this.MensagemHora.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnEnviarPDV
            // 
            this.btnEnviarPDV.Location = new System.Drawing.Point(12, 191);
            this.btnEnviarPDV.Name = "btnEnviarPDV";
            this.btnEnviarPDV.Size = new System.Drawing.Size(105, 45);
            this.btnEnviarPDV.TabIndex = 243;
            this.btnEnviarPDV.Text = "Enviar  (PDV)";
            this.btnEnviarPDV.UseVisualStyleBackColor = true;
            this.btnEnviarPDV.Click += new System.EventHandler(this.btnEnviarPDV_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_data_final);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.ctl_data_inicial);
            this.groupBox1.Controls.Add(this.lbl_data_balanco);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(399, 60);
            this.groupBox1.TabIndex = 244;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Período (Vendas)";
            // 
            // ctl_data_final
            // 
            this.ctl_data_final.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_data_final.Location = new System.Drawing.Point(291, 33);
            this.ctl_data_final.Mask = "00/00/0000";
            this.ctl_data_final.Name = "ctl_data_final";
            this.ctl_data_final.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_final.TabIndex = 40;
            this.ctl_data_final.ValidatingType = typeof(System.DateTime);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(201, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 20);
            this.label1.TabIndex = 41;
            this.label1.Text = "Data Final:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_data_inicial
            // 
            this.ctl_data_inicial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_data_inicial.Location = new System.Drawing.Point(97, 33);
            this.ctl_data_inicial.Mask = "00/00/0000";
            this.ctl_data_inicial.Name = "ctl_data_inicial";
            this.ctl_data_inicial.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_inicial.TabIndex = 38;
            this.ctl_data_inicial.ValidatingType = typeof(System.DateTime);
            // 
            // lbl_data_balanco
            // 
            this.lbl_data_balanco.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_balanco.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_balanco.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_balanco.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_balanco.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_balanco.Location = new System.Drawing.Point(7, 33);
            this.lbl_data_balanco.Name = "lbl_data_balanco";
            this.lbl_data_balanco.Size = new System.Drawing.Size(84, 20);
            this.lbl_data_balanco.TabIndex = 39;
            this.lbl_data_balanco.Text = "Data Inicial:";
            this.lbl_data_balanco.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ctl_vendas);
            this.groupBox2.Controls.Add(this.ctl_operadores);
            this.groupBox2.Controls.Add(this.ctl_produtos);
            this.groupBox2.Location = new System.Drawing.Point(12, 85);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(399, 53);
            this.groupBox2.TabIndex = 245;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Filtro";
            // 
            // ctl_produtos
            // 
            this.ctl_produtos.AutoSize = true;
            this.ctl_produtos.Location = new System.Drawing.Point(11, 19);
            this.ctl_produtos.Name = "ctl_produtos";
            this.ctl_produtos.Size = new System.Drawing.Size(68, 17);
            this.ctl_produtos.TabIndex = 246;
            this.ctl_produtos.Text = "Produtos";
            this.ctl_produtos.UseVisualStyleBackColor = true;
            // 
            // ctl_operadores
            // 
            this.ctl_operadores.AutoSize = true;
            this.ctl_operadores.Location = new System.Drawing.Point(98, 19);
            this.ctl_operadores.Name = "ctl_operadores";
            this.ctl_operadores.Size = new System.Drawing.Size(81, 17);
            this.ctl_operadores.TabIndex = 247;
            this.ctl_operadores.Text = "Operadores";
            this.ctl_operadores.UseVisualStyleBackColor = true;
            // 
            // ctl_vendas
            // 
            this.ctl_vendas.AutoSize = true;
            this.ctl_vendas.Location = new System.Drawing.Point(201, 19);
            this.ctl_vendas.Name = "ctl_vendas";
            this.ctl_vendas.Size = new System.Drawing.Size(62, 17);
            this.ctl_vendas.TabIndex = 248;
            this.ctl_vendas.Text = "Vendas";
            this.ctl_vendas.UseVisualStyleBackColor = true;
            // 
            // FrmCargaMercaFacil
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 284);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnEnviarPDV);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnEnviar);
            this.Name = "FrmCargaMercaFacil";
            this.Text = "Carga de Produtos - MERCAFÁCIL";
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
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button btnEnviar;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel MensagemProcessada;
        private System.Windows.Forms.ToolStripStatusLabel MensagemHora;
        private System.Windows.Forms.Button btnEnviarPDV;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.MaskedTextBox ctl_data_final;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MaskedTextBox ctl_data_inicial;
        private System.Windows.Forms.Label lbl_data_balanco;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox ctl_vendas;
        private System.Windows.Forms.CheckBox ctl_operadores;
        private System.Windows.Forms.CheckBox ctl_produtos;
    }
}
