using UTEIS;
namespace ESTOQUE {
    partial class FrmVendasComissaoPoduto {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVendasComissaoPoduto));
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.button5 = new System.Windows.Forms.Button();
            this.ctl_serie = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.ctl_numero_nota = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.lblModelo = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.ctl_modelo = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.lblNomeProduto = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label12 = new System.Windows.Forms.Label();
            this.ctl_produto_id = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.ctl_grupo_id = new System.Windows.Forms.ComboBox();
            this.gbVendedor = new System.Windows.Forms.GroupBox();
            this.lblVendedor = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ctl_vendedor_id = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_sintetico_rota = new System.Windows.Forms.RadioButton();
            this.ctl_sintetico_nota = new System.Windows.Forms.RadioButton();
            this.ctl_sintetico_cliente = new System.Windows.Forms.RadioButton();
            this.ctl_analitico = new System.Windows.Forms.RadioButton();
            this.ctl_sintetico_cidade = new System.Windows.Forms.RadioButton();
            this.ctl_sintetico_grupo = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.gbVendedor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 332);
            this.panel1.Size = new System.Drawing.Size(536, 53);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.button5);
            this.gbFiltro.Controls.Add(this.ctl_serie);
            this.gbFiltro.Controls.Add(this.label3);
            this.gbFiltro.Controls.Add(this.button4);
            this.gbFiltro.Controls.Add(this.ctl_numero_nota);
            this.gbFiltro.Controls.Add(this.label5);
            this.gbFiltro.Controls.Add(this.button3);
            this.gbFiltro.Controls.Add(this.lblModelo);
            this.gbFiltro.Controls.Add(this.pictureBox3);
            this.gbFiltro.Controls.Add(this.ctl_modelo);
            this.gbFiltro.Controls.Add(this.button2);
            this.gbFiltro.Controls.Add(this.label2);
            this.gbFiltro.Controls.Add(this.lblNomeProduto);
            this.gbFiltro.Controls.Add(this.pictureBox2);
            this.gbFiltro.Controls.Add(this.label12);
            this.gbFiltro.Controls.Add(this.ctl_produto_id);
            this.gbFiltro.Controls.Add(this.label1);
            this.gbFiltro.Controls.Add(this.button1);
            this.gbFiltro.Controls.Add(this.ctl_grupo_id);
            this.gbFiltro.Location = new System.Drawing.Point(3, 58);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(536, 168);
            this.gbFiltro.TabIndex = 28;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // button5
            // 
            this.button5.Image = ((System.Drawing.Image)(resources.GetObject("button5.Image")));
            this.button5.Location = new System.Drawing.Point(499, 106);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(30, 23);
            this.button5.TabIndex = 1610;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // ctl_serie
            // 
            this.ctl_serie.Location = new System.Drawing.Point(52, 108);
            this.ctl_serie.Name = "ctl_serie";
            this.ctl_serie.Size = new System.Drawing.Size(91, 20);
            this.ctl_serie.TabIndex = 1609;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 111);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 1608;
            this.label3.Text = "Série";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button4
            // 
            this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
            this.button4.Location = new System.Drawing.Point(500, 82);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(30, 23);
            this.button4.TabIndex = 1607;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // ctl_numero_nota
            // 
            this.ctl_numero_nota.Location = new System.Drawing.Point(52, 82);
            this.ctl_numero_nota.Name = "ctl_numero_nota";
            this.ctl_numero_nota.Size = new System.Drawing.Size(91, 20);
            this.ctl_numero_nota.TabIndex = 1606;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 85);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 13);
            this.label5.TabIndex = 1605;
            this.label5.Text = "Nº Nota";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button3
            // 
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(500, 60);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(30, 23);
            this.button3.TabIndex = 1604;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // lblModelo
            // 
            this.lblModelo.AutoSize = true;
            this.lblModelo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModelo.Location = new System.Drawing.Point(130, 137);
            this.lblModelo.Name = "lblModelo";
            this.lblModelo.Size = new System.Drawing.Size(68, 17);
            this.lblModelo.TabIndex = 1603;
            this.lblModelo.Text = "lblModelo";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(105, 134);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(19, 23);
            this.pictureBox3.TabIndex = 1602;
            this.pictureBox3.TabStop = false;
            // 
            // ctl_modelo
            // 
            this.ctl_modelo.Location = new System.Drawing.Point(51, 134);
            this.ctl_modelo.Name = "ctl_modelo";
            this.ctl_modelo.Size = new System.Drawing.Size(48, 20);
            this.ctl_modelo.TabIndex = 1601;
            this.ctl_modelo.TextChanged += new System.EventHandler(this.ctl_modelo_TextChanged);
            this.ctl_modelo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_modelo_KeyDown);
            this.ctl_modelo.Leave += new System.EventHandler(this.ctl_modelo_Leave);
            // 
            // button2
            // 
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(499, 131);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(30, 23);
            this.button2.TabIndex = 1600;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 137);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 1599;
            this.label2.Text = "Modelo";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNomeProduto
            // 
            this.lblNomeProduto.AutoSize = true;
            this.lblNomeProduto.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNomeProduto.Location = new System.Drawing.Point(139, 59);
            this.lblNomeProduto.Name = "lblNomeProduto";
            this.lblNomeProduto.Size = new System.Drawing.Size(109, 17);
            this.lblNomeProduto.TabIndex = 1597;
            this.lblNomeProduto.Text = "lblNomeProduto";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(114, 56);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(19, 23);
            this.pictureBox2.TabIndex = 1596;
            this.pictureBox2.TabStop = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(4, 59);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(44, 13);
            this.label12.TabIndex = 195;
            this.label12.Text = "Produto";
            // 
            // ctl_produto_id
            // 
            this.ctl_produto_id.BackColor = System.Drawing.Color.White;
            this.ctl_produto_id.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_produto_id.Location = new System.Drawing.Point(52, 56);
            this.ctl_produto_id.MaxLength = 60;
            this.ctl_produto_id.Name = "ctl_produto_id";
            this.ctl_produto_id.Size = new System.Drawing.Size(59, 20);
            this.ctl_produto_id.TabIndex = 194;
            this.ctl_produto_id.TextChanged += new System.EventHandler(this.ctl_produto_id_TextChanged);
            this.ctl_produto_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_produto_id_KeyDown);
            this.ctl_produto_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_produto_id_KeyPress);
            this.ctl_produto_id.Leave += new System.EventHandler(this.ctl_produto_id_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 166;
            this.label1.Text = "Grupo";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(500, 29);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 23);
            this.button1.TabIndex = 165;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ctl_grupo_id
            // 
            this.ctl_grupo_id.FormattingEnabled = true;
            this.ctl_grupo_id.Location = new System.Drawing.Point(52, 29);
            this.ctl_grupo_id.Name = "ctl_grupo_id";
            this.ctl_grupo_id.Size = new System.Drawing.Size(437, 21);
            this.ctl_grupo_id.TabIndex = 164;
            // 
            // gbVendedor
            // 
            this.gbVendedor.Controls.Add(this.lblVendedor);
            this.gbVendedor.Controls.Add(this.pictureBox1);
            this.gbVendedor.Controls.Add(this.ctl_vendedor_id);
            this.gbVendedor.Location = new System.Drawing.Point(221, 4);
            this.gbVendedor.Name = "gbVendedor";
            this.gbVendedor.Size = new System.Drawing.Size(326, 48);
            this.gbVendedor.TabIndex = 1594;
            this.gbVendedor.TabStop = false;
            this.gbVendedor.Text = "Vendedor";
            // 
            // lblVendedor
            // 
            this.lblVendedor.AutoSize = true;
            this.lblVendedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVendedor.Location = new System.Drawing.Point(90, 22);
            this.lblVendedor.Name = "lblVendedor";
            this.lblVendedor.Size = new System.Drawing.Size(84, 17);
            this.lblVendedor.TabIndex = 1596;
            this.lblVendedor.Text = "lblVendedor";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(65, 21);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 23);
            this.pictureBox1.TabIndex = 1595;
            this.pictureBox1.TabStop = false;
            // 
            // ctl_vendedor_id
            // 
            this.ctl_vendedor_id.Location = new System.Drawing.Point(15, 21);
            this.ctl_vendedor_id.Name = "ctl_vendedor_id";
            this.ctl_vendedor_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_vendedor_id.TabIndex = 1594;
            this.ctl_vendedor_id.TextChanged += new System.EventHandler(this.ctl_vendedor_id_TextChanged);
            this.ctl_vendedor_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_vendedor_id_KeyDown);
            this.ctl_vendedor_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_vendedor_id_KeyPress);
            this.ctl_vendedor_id.Leave += new System.EventHandler(this.ctl_vendedor_id_Leave);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_sintetico_rota);
            this.groupBox1.Controls.Add(this.ctl_sintetico_nota);
            this.groupBox1.Controls.Add(this.ctl_sintetico_cliente);
            this.groupBox1.Controls.Add(this.ctl_analitico);
            this.groupBox1.Controls.Add(this.ctl_sintetico_cidade);
            this.groupBox1.Controls.Add(this.ctl_sintetico_grupo);
            this.groupBox1.Location = new System.Drawing.Point(3, 232);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(536, 78);
            this.groupBox1.TabIndex = 1595;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tipo de Relatório";
            // 
            // ctl_sintetico_rota
            // 
            this.ctl_sintetico_rota.AutoSize = true;
            this.ctl_sintetico_rota.Location = new System.Drawing.Point(4, 42);
            this.ctl_sintetico_rota.Name = "ctl_sintetico_rota";
            this.ctl_sintetico_rota.Size = new System.Drawing.Size(98, 17);
            this.ctl_sintetico_rota.TabIndex = 40;
            this.ctl_sintetico_rota.Text = "Sintético - Rota";
            this.ctl_sintetico_rota.UseVisualStyleBackColor = true;
            // 
            // ctl_sintetico_nota
            // 
            this.ctl_sintetico_nota.AutoSize = true;
            this.ctl_sintetico_nota.Location = new System.Drawing.Point(134, 42);
            this.ctl_sintetico_nota.Name = "ctl_sintetico_nota";
            this.ctl_sintetico_nota.Size = new System.Drawing.Size(98, 17);
            this.ctl_sintetico_nota.TabIndex = 39;
            this.ctl_sintetico_nota.Text = "Sintético - Nota";
            this.ctl_sintetico_nota.UseVisualStyleBackColor = true;
            // 
            // ctl_sintetico_cliente
            // 
            this.ctl_sintetico_cliente.AutoSize = true;
            this.ctl_sintetico_cliente.Location = new System.Drawing.Point(379, 19);
            this.ctl_sintetico_cliente.Name = "ctl_sintetico_cliente";
            this.ctl_sintetico_cliente.Size = new System.Drawing.Size(107, 17);
            this.ctl_sintetico_cliente.TabIndex = 3;
            this.ctl_sintetico_cliente.Text = "Sintético - Cliente";
            this.ctl_sintetico_cliente.UseVisualStyleBackColor = true;
            // 
            // ctl_analitico
            // 
            this.ctl_analitico.AutoSize = true;
            this.ctl_analitico.Checked = true;
            this.ctl_analitico.Location = new System.Drawing.Point(4, 19);
            this.ctl_analitico.Name = "ctl_analitico";
            this.ctl_analitico.Size = new System.Drawing.Size(112, 17);
            this.ctl_analitico.TabIndex = 2;
            this.ctl_analitico.TabStop = true;
            this.ctl_analitico.Text = "Sintético - Produto";
            this.ctl_analitico.UseVisualStyleBackColor = true;
            // 
            // ctl_sintetico_cidade
            // 
            this.ctl_sintetico_cidade.AutoSize = true;
            this.ctl_sintetico_cidade.Location = new System.Drawing.Point(254, 19);
            this.ctl_sintetico_cidade.Name = "ctl_sintetico_cidade";
            this.ctl_sintetico_cidade.Size = new System.Drawing.Size(108, 17);
            this.ctl_sintetico_cidade.TabIndex = 1;
            this.ctl_sintetico_cidade.Text = "Sintético - Cidade";
            this.ctl_sintetico_cidade.UseVisualStyleBackColor = true;
            // 
            // ctl_sintetico_grupo
            // 
            this.ctl_sintetico_grupo.AutoSize = true;
            this.ctl_sintetico_grupo.Location = new System.Drawing.Point(134, 19);
            this.ctl_sintetico_grupo.Name = "ctl_sintetico_grupo";
            this.ctl_sintetico_grupo.Size = new System.Drawing.Size(104, 17);
            this.ctl_sintetico_grupo.TabIndex = 0;
            this.ctl_sintetico_grupo.Text = "Sintético - Grupo";
            this.ctl_sintetico_grupo.UseVisualStyleBackColor = true;
            // 
            // FrmVendasComissaoPoduto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 388);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbVendedor);
            this.Controls.Add(this.gbFiltro);
            this.Name = "FrmVendasComissaoPoduto";
            this.Text = "Comissão - Produto";
            this.Load += new System.EventHandler(this.FrmVendasComissaoPoduto_Load);
            this.Controls.SetChildIndex(this.gbFiltro, 0);
            this.Controls.SetChildIndex(this.gbVendedor, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.gbVendedor.ResumeLayout(false);
            this.gbVendedor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.GroupBox gbVendedor;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox ctl_vendedor_id;
        private System.Windows.Forms.Label lblVendedor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox ctl_grupo_id;
        private System.Windows.Forms.Label lblNomeProduto;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox ctl_produto_id;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label lblModelo;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.TextBox ctl_modelo;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.TextBox ctl_serie;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.TextBox ctl_numero_nota;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_sintetico_rota;
        private System.Windows.Forms.RadioButton ctl_sintetico_nota;
        private System.Windows.Forms.RadioButton ctl_sintetico_cliente;
        private System.Windows.Forms.RadioButton ctl_analitico;
        private System.Windows.Forms.RadioButton ctl_sintetico_cidade;
        private System.Windows.Forms.RadioButton ctl_sintetico_grupo;
    }
}
