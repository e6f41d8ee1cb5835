namespace FORMS
{
    partial class FrmPessoaCartaoDetalhe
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPessoaCartaoDetalhe));
            this.ctl_pessoa_id = new System.Windows.Forms.TextBox();
            this.lbl_pessoa_id = new System.Windows.Forms.Label();
            this.ctl_nome_cliente = new System.Windows.Forms.TextBox();
            this.lbl_nome_cliente = new System.Windows.Forms.Label();
            this.ctl_codigo_cartao = new System.Windows.Forms.TextBox();
            this.lbl_codigo_cartao = new System.Windows.Forms.Label();
            this.ctl_pessoa_id2 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.n_gerar_codigo = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Visible = false;
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_pessoa_id
            // 
            this.ctl_pessoa_id.Enabled = false;
            this.ctl_pessoa_id.Location = new System.Drawing.Point(113, 30);
            this.ctl_pessoa_id.Name = "ctl_pessoa_id";
            this.ctl_pessoa_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_pessoa_id.TabIndex = 33;
            this.ctl_pessoa_id.Tag = "0";
            this.ctl_pessoa_id.TextChanged += new System.EventHandler(this.ctl_pessoa_id_TextChanged);
            this.ctl_pessoa_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_pessoa_id_KeyPress);
            // 
            // lbl_pessoa_id
            // 
            this.lbl_pessoa_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_pessoa_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_pessoa_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_pessoa_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_pessoa_id.Location = new System.Drawing.Point(26, 30);
            this.lbl_pessoa_id.Name = "lbl_pessoa_id";
            this.lbl_pessoa_id.Size = new System.Drawing.Size(81, 20);
            this.lbl_pessoa_id.TabIndex = 34;
            this.lbl_pessoa_id.Text = "Id";
            this.lbl_pessoa_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_nome_cliente
            // 
            this.ctl_nome_cliente.Location = new System.Drawing.Point(113, 67);
            this.ctl_nome_cliente.Name = "ctl_nome_cliente";
            this.ctl_nome_cliente.Size = new System.Drawing.Size(466, 20);
            this.ctl_nome_cliente.TabIndex = 35;
            this.ctl_nome_cliente.Tag = "";
            this.ctl_nome_cliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_cliente_KeyDown);
            // 
            // lbl_nome_cliente
            // 
            this.lbl_nome_cliente.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_cliente.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_cliente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_cliente.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_nome_cliente.Location = new System.Drawing.Point(26, 67);
            this.lbl_nome_cliente.Name = "lbl_nome_cliente";
            this.lbl_nome_cliente.Size = new System.Drawing.Size(81, 20);
            this.lbl_nome_cliente.TabIndex = 36;
            this.lbl_nome_cliente.Text = "Nome";
            this.lbl_nome_cliente.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_codigo_cartao
            // 
            this.ctl_codigo_cartao.Location = new System.Drawing.Point(113, 105);
            this.ctl_codigo_cartao.Name = "ctl_codigo_cartao";
            this.ctl_codigo_cartao.Size = new System.Drawing.Size(135, 20);
            this.ctl_codigo_cartao.TabIndex = 37;
            this.ctl_codigo_cartao.Tag = "";
            this.ctl_codigo_cartao.Leave += new System.EventHandler(this.ctl_codigo_cartao_Leave);
            // 
            // lbl_codigo_cartao
            // 
            this.lbl_codigo_cartao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_codigo_cartao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_codigo_cartao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_codigo_cartao.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_codigo_cartao.Location = new System.Drawing.Point(26, 105);
            this.lbl_codigo_cartao.Name = "lbl_codigo_cartao";
            this.lbl_codigo_cartao.Size = new System.Drawing.Size(81, 20);
            this.lbl_codigo_cartao.TabIndex = 38;
            this.lbl_codigo_cartao.Text = "Codigo Cartão";
            this.lbl_codigo_cartao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_pessoa_id2
            // 
            this.ctl_pessoa_id2.Location = new System.Drawing.Point(412, 12);
            this.ctl_pessoa_id2.Name = "ctl_pessoa_id2";
            this.ctl_pessoa_id2.Size = new System.Drawing.Size(48, 20);
            this.ctl_pessoa_id2.TabIndex = 40;
            this.ctl_pessoa_id2.Tag = "";
            this.ctl_pessoa_id2.Visible = false;
            this.ctl_pessoa_id2.TextChanged += new System.EventHandler(this.ctl_pessoa_id2_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label6.Location = new System.Drawing.Point(579, 41);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(19, 13);
            this.label6.TabIndex = 42;
            this.label6.Text = "F2";
            // 
            // n_gerar_codigo
            // 
            this.n_gerar_codigo.Location = new System.Drawing.Point(254, 103);
            this.n_gerar_codigo.Name = "n_gerar_codigo";
            this.n_gerar_codigo.Size = new System.Drawing.Size(101, 23);
            this.n_gerar_codigo.TabIndex = 43;
            this.n_gerar_codigo.Text = "Gerar Código";
            this.n_gerar_codigo.UseVisualStyleBackColor = true;
            this.n_gerar_codigo.Visible = false;
            this.n_gerar_codigo.Click += new System.EventHandler(this.n_gerar_codigo_Click);
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(542, 38);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(31, 23);
            this.button1.TabIndex = 165;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // FrmPessoaCartaoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 230);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.n_gerar_codigo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ctl_pessoa_id2);
            this.Controls.Add(this.ctl_codigo_cartao);
            this.Controls.Add(this.lbl_codigo_cartao);
            this.Controls.Add(this.ctl_nome_cliente);
            this.Controls.Add(this.lbl_nome_cliente);
            this.Controls.Add(this.ctl_pessoa_id);
            this.Controls.Add(this.lbl_pessoa_id);
            this.Name = "FrmPessoaCartaoDetalhe";
            this.Text = "Cartão de Desconto";
            this.Load += new System.EventHandler(this.FrmPessoaCartaoDetalhe_Load);
            this.Controls.SetChildIndex(this.lbl_pessoa_id, 0);
            this.Controls.SetChildIndex(this.ctl_pessoa_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_cliente, 0);
            this.Controls.SetChildIndex(this.ctl_nome_cliente, 0);
            this.Controls.SetChildIndex(this.lbl_codigo_cartao, 0);
            this.Controls.SetChildIndex(this.ctl_codigo_cartao, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ctl_pessoa_id2, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.n_gerar_codigo, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox ctl_pessoa_id;
        private System.Windows.Forms.Label lbl_pessoa_id;
        private System.Windows.Forms.TextBox ctl_nome_cliente;
        private System.Windows.Forms.Label lbl_nome_cliente;
        private System.Windows.Forms.TextBox ctl_codigo_cartao;
        private System.Windows.Forms.Label lbl_codigo_cartao;
        private System.Windows.Forms.TextBox ctl_pessoa_id2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button n_gerar_codigo;
        private System.Windows.Forms.Button button1;
    }
}
