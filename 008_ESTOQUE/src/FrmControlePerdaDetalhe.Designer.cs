using MaskedNumber;
namespace ESTOQUE
{
    partial class FrmControlePerdaDetalhe
    {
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

        private System.Windows.Forms.ComboBox ctl_motivo_id;
        private System.Windows.Forms.TextBox ctl_produto_id;
        private System.Windows.Forms.Label lbl_produto_id;
        private System.Windows.Forms.Label lbl_quantidade;
        private System.Windows.Forms.TextBox ctl_controle_perda_id;
        private System.Windows.Forms.Label lbl_motivo;
        private System.Windows.Forms.Label lbl_cest_id;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.MaskedTextBox ctl_data;
        private System.Windows.Forms.Label lbl_data_vigencia_inicial;
        private System.Windows.Forms.Label lbl_nome_fornecedor;
        private System.Windows.Forms.Label lbl_nome_produto;
        private System.Windows.Forms.TextBox ctl_fornecedor_id;
        private System.Windows.Forms.Label lbl_fornecedor_id;
        private System.Windows.Forms.CheckBox ctl_baixar_estoque;
        private MaskedNumber.MaskedNumber ctl_quandidade;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RichTextBox ctl_observacao;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox ctl_baixado;
        private System.Windows.Forms.TextBox ctl_ean;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctl_motivo_id = new System.Windows.Forms.ComboBox();
            this.ctl_produto_id = new System.Windows.Forms.TextBox();
            this.lbl_produto_id = new System.Windows.Forms.Label();
            this.lbl_quantidade = new System.Windows.Forms.Label();
            this.ctl_controle_perda_id = new System.Windows.Forms.TextBox();
            this.lbl_motivo = new System.Windows.Forms.Label();
            this.lbl_cest_id = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.ctl_data = new System.Windows.Forms.MaskedTextBox();
            this.lbl_data_vigencia_inicial = new System.Windows.Forms.Label();
            this.ctl_fornecedor_id = new System.Windows.Forms.TextBox();
            this.lbl_fornecedor_id = new System.Windows.Forms.Label();
            this.lbl_nome_produto = new System.Windows.Forms.Label();
            this.lbl_nome_fornecedor = new System.Windows.Forms.Label();
            this.ctl_quandidade = new MaskedNumber.MaskedNumber();
            this.ctl_baixar_estoque = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_observacao = new System.Windows.Forms.RichTextBox();
            this.button6 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.ctl_baixado = new System.Windows.Forms.CheckBox();
            this.ctl_ean = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNovo
            // 
            this.btnNovo.TabIndex = 1;
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.TabIndex = 0;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(1, 225);
            this.panel1.Size = new System.Drawing.Size(777, 53);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(668, 3);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_motivo_id
            // 
            this.ctl_motivo_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_motivo_id.FormattingEnabled = true;
            this.ctl_motivo_id.Items.AddRange(new object[] {
            "PERDA",
            "FURTO",
            "MERCADORIA VENCIDA",
            "DANIFICADA",
            "CONSUMO"});
            this.ctl_motivo_id.Location = new System.Drawing.Point(156, 89);
            this.ctl_motivo_id.Name = "ctl_motivo_id";
            this.ctl_motivo_id.Size = new System.Drawing.Size(545, 21);
            this.ctl_motivo_id.TabIndex = 4;
            // 
            // ctl_produto_id
            // 
            this.ctl_produto_id.BackColor = System.Drawing.Color.White;
            this.ctl_produto_id.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_produto_id.Location = new System.Drawing.Point(156, 35);
            this.ctl_produto_id.MaxLength = 7;
            this.ctl_produto_id.Name = "ctl_produto_id";
            this.ctl_produto_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_produto_id.TabIndex = 1;
            this.ctl_produto_id.TextChanged += new System.EventHandler(this.ctl_produto_id_TextChanged);
            this.ctl_produto_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_produto_id_KeyDown);
            // 
            // lbl_produto_id
            // 
            this.lbl_produto_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_produto_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_produto_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_produto_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_produto_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_produto_id.Location = new System.Drawing.Point(21, 35);
            this.lbl_produto_id.Name = "lbl_produto_id";
            this.lbl_produto_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_produto_id.TabIndex = 44;
            this.lbl_produto_id.Text = "Produto";
            this.lbl_produto_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_quantidade
            // 
            this.lbl_quantidade.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_quantidade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_quantidade.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_quantidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_quantidade.ForeColor = System.Drawing.Color.Black;
            this.lbl_quantidade.Location = new System.Drawing.Point(21, 145);
            this.lbl_quantidade.Name = "lbl_quantidade";
            this.lbl_quantidade.Size = new System.Drawing.Size(129, 20);
            this.lbl_quantidade.TabIndex = 43;
            this.lbl_quantidade.Text = "Quantidade";
            this.lbl_quantidade.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_controle_perda_id
            // 
            this.ctl_controle_perda_id.Enabled = false;
            this.ctl_controle_perda_id.Location = new System.Drawing.Point(156, 9);
            this.ctl_controle_perda_id.Name = "ctl_controle_perda_id";
            this.ctl_controle_perda_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_controle_perda_id.TabIndex = 0;
            this.ctl_controle_perda_id.TextChanged += new System.EventHandler(this.ctl_cest_id_TextChanged);
            this.ctl_controle_perda_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_cest_id_KeyPress);
            // 
            // lbl_motivo
            // 
            this.lbl_motivo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_motivo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_motivo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_motivo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_motivo.ForeColor = System.Drawing.Color.Black;
            this.lbl_motivo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_motivo.Location = new System.Drawing.Point(21, 88);
            this.lbl_motivo.Name = "lbl_motivo";
            this.lbl_motivo.Size = new System.Drawing.Size(129, 20);
            this.lbl_motivo.TabIndex = 41;
            this.lbl_motivo.Text = "Motivo";
            this.lbl_motivo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_cest_id
            // 
            this.lbl_cest_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cest_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cest_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cest_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_cest_id.Location = new System.Drawing.Point(21, 9);
            this.lbl_cest_id.Name = "lbl_cest_id";
            this.lbl_cest_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_cest_id.TabIndex = 42;
            this.lbl_cest_id.Text = "Id";
            this.lbl_cest_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // ctl_data
            // 
            this.ctl_data.Location = new System.Drawing.Point(156, 116);
            this.ctl_data.Mask = "00/00/0000";
            this.ctl_data.Name = "ctl_data";
            this.ctl_data.Size = new System.Drawing.Size(69, 20);
            this.ctl_data.TabIndex = 5;
            this.ctl_data.ValidatingType = typeof(System.DateTime);
            // 
            // lbl_data_vigencia_inicial
            // 
            this.lbl_data_vigencia_inicial.BackColor = System.Drawing.Color.Transparent;
            this.lbl_data_vigencia_inicial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_vigencia_inicial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_vigencia_inicial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_vigencia_inicial.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_vigencia_inicial.Location = new System.Drawing.Point(21, 117);
            this.lbl_data_vigencia_inicial.Name = "lbl_data_vigencia_inicial";
            this.lbl_data_vigencia_inicial.Size = new System.Drawing.Size(129, 19);
            this.lbl_data_vigencia_inicial.TabIndex = 263;
            this.lbl_data_vigencia_inicial.Text = "Data";
            this.lbl_data_vigencia_inicial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_fornecedor_id
            // 
            this.ctl_fornecedor_id.BackColor = System.Drawing.Color.White;
            this.ctl_fornecedor_id.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_fornecedor_id.Location = new System.Drawing.Point(156, 61);
            this.ctl_fornecedor_id.MaxLength = 7;
            this.ctl_fornecedor_id.Name = "ctl_fornecedor_id";
            this.ctl_fornecedor_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_fornecedor_id.TabIndex = 3;
            this.ctl_fornecedor_id.TextChanged += new System.EventHandler(this.ctl_fornecedor_id_TextChanged);
            this.ctl_fornecedor_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_fornecedor_id_KeyDown);
            // 
            // lbl_fornecedor_id
            // 
            this.lbl_fornecedor_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_fornecedor_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_fornecedor_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_fornecedor_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_fornecedor_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_fornecedor_id.Location = new System.Drawing.Point(21, 61);
            this.lbl_fornecedor_id.Name = "lbl_fornecedor_id";
            this.lbl_fornecedor_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_fornecedor_id.TabIndex = 267;
            this.lbl_fornecedor_id.Text = "Fornecedor";
            this.lbl_fornecedor_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_nome_produto
            // 
            this.lbl_nome_produto.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_produto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_produto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_produto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_produto.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_produto.Location = new System.Drawing.Point(315, 35);
            this.lbl_nome_produto.Name = "lbl_nome_produto";
            this.lbl_nome_produto.Size = new System.Drawing.Size(386, 20);
            this.lbl_nome_produto.TabIndex = 268;
            this.lbl_nome_produto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_nome_fornecedor
            // 
            this.lbl_nome_fornecedor.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_fornecedor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_fornecedor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_fornecedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_fornecedor.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_fornecedor.Location = new System.Drawing.Point(210, 63);
            this.lbl_nome_fornecedor.Name = "lbl_nome_fornecedor";
            this.lbl_nome_fornecedor.Size = new System.Drawing.Size(491, 20);
            this.lbl_nome_fornecedor.TabIndex = 269;
            this.lbl_nome_fornecedor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ctl_quandidade
            // 
            this.ctl_quandidade.CustomFormat = "0:0";
            this.ctl_quandidade.Format = ((MaskedNumberFormat)(11));
            this.ctl_quandidade.Location = new System.Drawing.Point(156, 146);
            this.ctl_quandidade.Name = "ctl_quandidade";
            this.ctl_quandidade.Size = new System.Drawing.Size(99, 20);
            this.ctl_quandidade.TabIndex = 6;
            this.ctl_quandidade.Text = "0,0000";
            this.ctl_quandidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_baixar_estoque
            // 
            this.ctl_baixar_estoque.AutoSize = true;
            this.ctl_baixar_estoque.Location = new System.Drawing.Point(21, 196);
            this.ctl_baixar_estoque.Name = "ctl_baixar_estoque";
            this.ctl_baixar_estoque.Size = new System.Drawing.Size(97, 17);
            this.ctl_baixar_estoque.TabIndex = 7;
            this.ctl_baixar_estoque.Text = "Baixar Estoque";
            this.ctl_baixar_estoque.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_observacao);
            this.groupBox1.Location = new System.Drawing.Point(270, 116);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(431, 100);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Observação";
            // 
            // ctl_observacao
            // 
            this.ctl_observacao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctl_observacao.Location = new System.Drawing.Point(3, 16);
            this.ctl_observacao.Name = "ctl_observacao";
            this.ctl_observacao.Size = new System.Drawing.Size(425, 81);
            this.ctl_observacao.TabIndex = 0;
            this.ctl_observacao.Text = "";
            // 
            // button6
            // 
            this.button6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button6.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button6.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button6.Location = new System.Drawing.Point(707, 35);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(41, 21);
            this.button6.TabIndex = 1565;
            this.button6.TabStop = false;
            this.button6.Text = "F2 ";
            this.button6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button6.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button1.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button1.Location = new System.Drawing.Point(707, 62);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(41, 21);
            this.button1.TabIndex = 1566;
            this.button1.TabStop = false;
            this.button1.Text = "F2 ";
            this.button1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // ctl_baixado
            // 
            this.ctl_baixado.AutoSize = true;
            this.ctl_baixado.Location = new System.Drawing.Point(554, 12);
            this.ctl_baixado.Name = "ctl_baixado";
            this.ctl_baixado.Size = new System.Drawing.Size(144, 17);
            this.ctl_baixado.TabIndex = 1567;
            this.ctl_baixado.Text = "Fornecedor já fez a troca";
            this.ctl_baixado.UseVisualStyleBackColor = true;
            this.ctl_baixado.Visible = false;
            // 
            // ctl_ean
            // 
            this.ctl_ean.Location = new System.Drawing.Point(210, 35);
            this.ctl_ean.Name = "ctl_ean";
            this.ctl_ean.Size = new System.Drawing.Size(99, 20);
            this.ctl_ean.TabIndex = 2;
            this.ctl_ean.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_ean_KeyDown);
            // 
            // FrmControlePerdaDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(777, 275);
            this.Controls.Add(this.ctl_ean);
            this.Controls.Add(this.ctl_baixado);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ctl_baixar_estoque);
            this.Controls.Add(this.ctl_quandidade);
            this.Controls.Add(this.lbl_nome_fornecedor);
            this.Controls.Add(this.lbl_nome_produto);
            this.Controls.Add(this.ctl_fornecedor_id);
            this.Controls.Add(this.lbl_fornecedor_id);
            this.Controls.Add(this.ctl_data);
            this.Controls.Add(this.lbl_data_vigencia_inicial);
            this.Controls.Add(this.ctl_motivo_id);
            this.Controls.Add(this.ctl_produto_id);
            this.Controls.Add(this.lbl_produto_id);
            this.Controls.Add(this.lbl_quantidade);
            this.Controls.Add(this.ctl_controle_perda_id);
            this.Controls.Add(this.lbl_motivo);
            this.Controls.Add(this.lbl_cest_id);
            this.Name = "FrmControlePerdaDetalhe";
            this.Text = "Controle de Perda/Trocas";
            this.Activated += new System.EventHandler(this.FrmCestDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmCestDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_cest_id, 0);
            this.Controls.SetChildIndex(this.lbl_motivo, 0);
            this.Controls.SetChildIndex(this.ctl_controle_perda_id, 0);
            this.Controls.SetChildIndex(this.lbl_quantidade, 0);
            this.Controls.SetChildIndex(this.lbl_produto_id, 0);
            this.Controls.SetChildIndex(this.ctl_produto_id, 0);
            this.Controls.SetChildIndex(this.ctl_motivo_id, 0);
            this.Controls.SetChildIndex(this.lbl_data_vigencia_inicial, 0);
            this.Controls.SetChildIndex(this.ctl_data, 0);
            this.Controls.SetChildIndex(this.lbl_fornecedor_id, 0);
            this.Controls.SetChildIndex(this.ctl_fornecedor_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_produto, 0);
            this.Controls.SetChildIndex(this.lbl_nome_fornecedor, 0);
            this.Controls.SetChildIndex(this.ctl_quandidade, 0);
            this.Controls.SetChildIndex(this.ctl_baixar_estoque, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.button6, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.ctl_baixado, 0);
            this.Controls.SetChildIndex(this.ctl_ean, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
