using MaskedNumber;
namespace ESTOQUE
{
    partial class FrmFerramentaArrasto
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFerramentaArrasto));
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.ctl_quantidade = new MaskedNumber.MaskedNumber();
            this.label3 = new System.Windows.Forms.Label();
            this.button16 = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.lbl_nome_produto = new System.Windows.Forms.TextBox();
            this.ctl_produto_id = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 179);
            this.panel1.Size = new System.Drawing.Size(500, 42);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Location = new System.Drawing.Point(12, 0);
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Size = new System.Drawing.Size(216, 39);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(393, 0);
            // 
            // ctl_data_final
            // 
            this.ctl_data_final.Location = new System.Drawing.Point(114, 16);
            // 
            // ctl_data_inicial
            // 
            this.ctl_data_inicial.Location = new System.Drawing.Point(17, 16);
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.ctl_quantidade);
            this.gbFiltro.Controls.Add(this.label3);
            this.gbFiltro.Controls.Add(this.button16);
            this.gbFiltro.Controls.Add(this.label12);
            this.gbFiltro.Controls.Add(this.pictureBox5);
            this.gbFiltro.Controls.Add(this.lbl_nome_produto);
            this.gbFiltro.Controls.Add(this.ctl_produto_id);
            this.gbFiltro.Controls.Add(this.button1);
            this.gbFiltro.Location = new System.Drawing.Point(3, 46);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(500, 107);
            this.gbFiltro.TabIndex = 147;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // ctl_quantidade
            // 
            this.ctl_quantidade.CustomFormat = "0:0";
            this.ctl_quantidade.Format = MaskedNumberFormat.Custom;
            this.ctl_quantidade.Location = new System.Drawing.Point(114, 63);
            this.ctl_quantidade.Name = "ctl_quantidade";
            this.ctl_quantidade.Size = new System.Drawing.Size(59, 20);
            this.ctl_quantidade.TabIndex = 1620;
            this.ctl_quantidade.Text = "10";
            this.ctl_quantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(109, 13);
            this.label3.TabIndex = 1619;
            this.label3.Text = "Quantidade (Retorno)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button16
            // 
            this.button16.Image = ((System.Drawing.Image)(resources.GetObject("button16.Image")));
            this.button16.Location = new System.Drawing.Point(562, 435);
            this.button16.Name = "button16";
            this.button16.Size = new System.Drawing.Size(30, 23);
            this.button16.TabIndex = 1618;
            this.button16.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(61, 34);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(44, 13);
            this.label12.TabIndex = 193;
            this.label12.Text = "Produto";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.pictureBox5.Location = new System.Drawing.Point(177, 31);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(23, 17);
            this.pictureBox5.TabIndex = 157;
            this.pictureBox5.TabStop = false;
            // 
            // lbl_nome_produto
            // 
            this.lbl_nome_produto.BackColor = System.Drawing.Color.White;
            this.lbl_nome_produto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.lbl_nome_produto.Location = new System.Drawing.Point(201, 31);
            this.lbl_nome_produto.MaxLength = 60;
            this.lbl_nome_produto.Name = "lbl_nome_produto";
            this.lbl_nome_produto.Size = new System.Drawing.Size(254, 20);
            this.lbl_nome_produto.TabIndex = 156;
            // 
            // ctl_produto_id
            // 
            this.ctl_produto_id.BackColor = System.Drawing.Color.White;
            this.ctl_produto_id.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_produto_id.Location = new System.Drawing.Point(114, 32);
            this.ctl_produto_id.MaxLength = 60;
            this.ctl_produto_id.Name = "ctl_produto_id";
            this.ctl_produto_id.Size = new System.Drawing.Size(59, 20);
            this.ctl_produto_id.TabIndex = 154;
            this.ctl_produto_id.TextChanged += new System.EventHandler(this.ctl_produto_id_TextChanged);
            this.ctl_produto_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_produto_id_KeyDown);
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(463, 30);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 23);
            this.button1.TabIndex = 139;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(49, 108);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 166;
            this.label2.Text = "Sub. Grupo";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(69, 81);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 163;
            this.label1.Text = "Grupo";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmFerramentaArrasto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 217);
            this.Controls.Add(this.gbFiltro);
            this.Name = "FrmFerramentaArrasto";
            this.Text = "Ferramenta de Arrasto";
            this.Load += new System.EventHandler(this.FrmVendasProduto_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVendasProduto_KeyDown);
            this.Controls.SetChildIndex(this.gbFiltro, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.TextBox lbl_nome_produto;
        private System.Windows.Forms.TextBox ctl_produto_id;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.Label label3;
        private MaskedNumber.MaskedNumber ctl_quantidade;
    }
}
