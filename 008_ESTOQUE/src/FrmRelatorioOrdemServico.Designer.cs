namespace ESTOQUE
{
    partial class FrmRelatorioOrdemServico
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRelatorioOrdemServico));
            this.lblVendedor = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ctl_vendedor_id = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ctl_abertas = new System.Windows.Forms.RadioButton();
            this.ctl_fechadas = new System.Windows.Forms.RadioButton();
            this.ctl_sem_nota = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ctl_pessoa_id = new System.Windows.Forms.TextBox();
            this.lbl_nome_cliente = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ctl_placa = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lbl_tecnico = new System.Windows.Forms.Label();
            this.lblTecnico = new System.Windows.Forms.Label();
            this.pic_tecnico = new System.Windows.Forms.PictureBox();
            this.ctl_tecnico_id = new System.Windows.Forms.TextBox();
            this.ctl_analitico = new System.Windows.Forms.RadioButton();
            this.ctl_sintetico = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_tecnico)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 282);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // lblVendedor
            // 
            this.lblVendedor.AutoSize = true;
            this.lblVendedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVendedor.Location = new System.Drawing.Point(158, 58);
            this.lblVendedor.Name = "lblVendedor";
            this.lblVendedor.Size = new System.Drawing.Size(84, 17);
            this.lblVendedor.TabIndex = 1596;
            this.lblVendedor.Text = "lblVendedor";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(133, 57);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 23);
            this.pictureBox1.TabIndex = 1595;
            this.pictureBox1.TabStop = false;
            // 
            // ctl_vendedor_id
            // 
            this.ctl_vendedor_id.Location = new System.Drawing.Point(72, 58);
            this.ctl_vendedor_id.Name = "ctl_vendedor_id";
            this.ctl_vendedor_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_vendedor_id.TabIndex = 1594;
            this.ctl_vendedor_id.TextChanged += new System.EventHandler(this.ctl_vendedor_id_TextChanged);
            this.ctl_vendedor_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_vendedor_id_KeyDown);
            this.ctl_vendedor_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_vendedor_id_KeyPress);
            this.ctl_vendedor_id.Leave += new System.EventHandler(this.ctl_vendedor_id_Leave);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ctl_abertas);
            this.groupBox3.Controls.Add(this.ctl_fechadas);
            this.groupBox3.Controls.Add(this.ctl_sem_nota);
            this.groupBox3.Location = new System.Drawing.Point(17, 166);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(489, 42);
            this.groupBox3.TabIndex = 1612;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Status";
            // 
            // ctl_abertas
            // 
            this.ctl_abertas.AutoSize = true;
            this.ctl_abertas.Location = new System.Drawing.Point(393, 19);
            this.ctl_abertas.Name = "ctl_abertas";
            this.ctl_abertas.Size = new System.Drawing.Size(74, 17);
            this.ctl_abertas.TabIndex = 1615;
            this.ctl_abertas.Text = "Em Aberto";
            this.ctl_abertas.UseVisualStyleBackColor = true;
            // 
            // ctl_fechadas
            // 
            this.ctl_fechadas.AutoSize = true;
            this.ctl_fechadas.Checked = true;
            this.ctl_fechadas.Location = new System.Drawing.Point(288, 19);
            this.ctl_fechadas.Name = "ctl_fechadas";
            this.ctl_fechadas.Size = new System.Drawing.Size(72, 17);
            this.ctl_fechadas.TabIndex = 1614;
            this.ctl_fechadas.TabStop = true;
            this.ctl_fechadas.Text = "Fechadas";
            this.ctl_fechadas.UseVisualStyleBackColor = true;
            // 
            // ctl_sem_nota
            // 
            this.ctl_sem_nota.AutoSize = true;
            this.ctl_sem_nota.Location = new System.Drawing.Point(19, 19);
            this.ctl_sem_nota.Name = "ctl_sem_nota";
            this.ctl_sem_nota.Size = new System.Drawing.Size(170, 17);
            this.ctl_sem_nota.TabIndex = 1613;
            this.ctl_sem_nota.Text = "Pendente de Emissão de Nota";
            this.ctl_sem_nota.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 1618;
            this.label1.Text = "Vendedor";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 1619;
            this.label2.Text = "Cliente";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_pessoa_id
            // 
            this.ctl_pessoa_id.Location = new System.Drawing.Point(72, 84);
            this.ctl_pessoa_id.Name = "ctl_pessoa_id";
            this.ctl_pessoa_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_pessoa_id.TabIndex = 1620;
            this.ctl_pessoa_id.TextChanged += new System.EventHandler(this.ctl_pessoa_id_TextChanged);
            this.ctl_pessoa_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_pessoa_id_KeyDown);
            // 
            // lbl_nome_cliente
            // 
            this.lbl_nome_cliente.AutoSize = true;
            this.lbl_nome_cliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_cliente.Location = new System.Drawing.Point(158, 84);
            this.lbl_nome_cliente.Name = "lbl_nome_cliente";
            this.lbl_nome_cliente.Size = new System.Drawing.Size(102, 17);
            this.lbl_nome_cliente.TabIndex = 1622;
            this.lbl_nome_cliente.Text = "lblNomeCliente";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(133, 83);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(19, 23);
            this.pictureBox2.TabIndex = 1621;
            this.pictureBox2.TabStop = false;
            // 
            // ctl_placa
            // 
            this.ctl_placa.Location = new System.Drawing.Point(72, 112);
            this.ctl_placa.Name = "ctl_placa";
            this.ctl_placa.Size = new System.Drawing.Size(80, 20);
            this.ctl_placa.TabIndex = 1624;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(33, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 1623;
            this.label3.Text = "Placa";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_tecnico
            // 
            this.lbl_tecnico.AutoSize = true;
            this.lbl_tecnico.Location = new System.Drawing.Point(21, 140);
            this.lbl_tecnico.Name = "lbl_tecnico";
            this.lbl_tecnico.Size = new System.Drawing.Size(46, 13);
            this.lbl_tecnico.TabIndex = 1628;
            this.lbl_tecnico.Text = "Técnico";
            this.lbl_tecnico.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_tecnico.Visible = false;
            // 
            // lblTecnico
            // 
            this.lblTecnico.AutoSize = true;
            this.lblTecnico.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTecnico.Location = new System.Drawing.Point(158, 138);
            this.lblTecnico.Name = "lblTecnico";
            this.lblTecnico.Size = new System.Drawing.Size(72, 17);
            this.lblTecnico.TabIndex = 1627;
            this.lblTecnico.Text = "lblTecnico";
            this.lblTecnico.Visible = false;
            // 
            // pic_tecnico
            // 
            this.pic_tecnico.Image = ((System.Drawing.Image)(resources.GetObject("pic_tecnico.Image")));
            this.pic_tecnico.Location = new System.Drawing.Point(133, 137);
            this.pic_tecnico.Name = "pic_tecnico";
            this.pic_tecnico.Size = new System.Drawing.Size(19, 23);
            this.pic_tecnico.TabIndex = 1626;
            this.pic_tecnico.TabStop = false;
            this.pic_tecnico.Visible = false;
            // 
            // ctl_tecnico_id
            // 
            this.ctl_tecnico_id.Location = new System.Drawing.Point(72, 138);
            this.ctl_tecnico_id.Name = "ctl_tecnico_id";
            this.ctl_tecnico_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_tecnico_id.TabIndex = 1625;
            this.ctl_tecnico_id.Visible = false;
            this.ctl_tecnico_id.TextChanged += new System.EventHandler(this.ctl_tecnico_id_TextChanged);
            this.ctl_tecnico_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_tecnico_id_KeyDown);
            // 
            // ctl_analitico
            // 
            this.ctl_analitico.AutoSize = true;
            this.ctl_analitico.Location = new System.Drawing.Point(81, 19);
            this.ctl_analitico.Name = "ctl_analitico";
            this.ctl_analitico.Size = new System.Drawing.Size(65, 17);
            this.ctl_analitico.TabIndex = 1630;
            this.ctl_analitico.Text = "Analitico";
            this.ctl_analitico.UseVisualStyleBackColor = true;
            this.ctl_analitico.CheckedChanged += new System.EventHandler(this.ctl_analitico_CheckedChanged);
            // 
            // ctl_sintetico
            // 
            this.ctl_sintetico.AutoSize = true;
            this.ctl_sintetico.Checked = true;
            this.ctl_sintetico.Location = new System.Drawing.Point(9, 19);
            this.ctl_sintetico.Name = "ctl_sintetico";
            this.ctl_sintetico.Size = new System.Drawing.Size(66, 17);
            this.ctl_sintetico.TabIndex = 1629;
            this.ctl_sintetico.TabStop = true;
            this.ctl_sintetico.Text = "Sintetico";
            this.ctl_sintetico.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_analitico);
            this.groupBox1.Controls.Add(this.ctl_sintetico);
            this.groupBox1.Location = new System.Drawing.Point(17, 226);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(155, 51);
            this.groupBox1.TabIndex = 1631;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tipo";
            // 
            // FrmRelatorioOrdemServico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(515, 338);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lbl_tecnico);
            this.Controls.Add(this.lblTecnico);
            this.Controls.Add(this.pic_tecnico);
            this.Controls.Add(this.ctl_tecnico_id);
            this.Controls.Add(this.ctl_placa);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbl_nome_cliente);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.ctl_pessoa_id);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblVendedor);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.ctl_vendedor_id);
            this.Controls.Add(this.groupBox3);
            this.Name = "FrmRelatorioOrdemServico";
            this.Text = "Ordem de Serviço";
            this.Load += new System.EventHandler(this.FrmRelatorioPreVenda_Load);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.ctl_vendedor_id, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.lblVendedor, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.ctl_pessoa_id, 0);
            this.Controls.SetChildIndex(this.pictureBox2, 0);
            this.Controls.SetChildIndex(this.lbl_nome_cliente, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.ctl_placa, 0);
            this.Controls.SetChildIndex(this.ctl_tecnico_id, 0);
            this.Controls.SetChildIndex(this.pic_tecnico, 0);
            this.Controls.SetChildIndex(this.lblTecnico, 0);
            this.Controls.SetChildIndex(this.lbl_tecnico, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_tecnico)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblVendedor;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox ctl_vendedor_id;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox ctl_sem_nota;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton ctl_abertas;
        private System.Windows.Forms.RadioButton ctl_fechadas;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox ctl_pessoa_id;
        private System.Windows.Forms.Label lbl_nome_cliente;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TextBox ctl_placa;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbl_tecnico;
        private System.Windows.Forms.Label lblTecnico;
        private System.Windows.Forms.PictureBox pic_tecnico;
        private System.Windows.Forms.TextBox ctl_tecnico_id;
        private System.Windows.Forms.RadioButton ctl_analitico;
        private System.Windows.Forms.RadioButton ctl_sintetico;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
