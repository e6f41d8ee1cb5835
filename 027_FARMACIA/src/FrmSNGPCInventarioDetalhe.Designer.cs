using MaskedNumber;
namespace FARMACIA
{
    partial class FrmSNGPCInventarioDetalhe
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
            this.ctl_produto_id = new System.Windows.Forms.TextBox();
            this.lbl_produto_id = new System.Windows.Forms.Label();
            this.ctl_sngpc_inventario_id = new System.Windows.Forms.TextBox();
            this.lbl_sngpc_inventario_id = new System.Windows.Forms.Label();
            this.ctl_nome_produto = new System.Windows.Forms.TextBox();
            this.ctl_lote = new System.Windows.Forms.TextBox();
            this.lbl_lote = new System.Windows.Forms.Label();
            this.lbl_quantidade = new System.Windows.Forms.Label();
            this.ctl_quantidade = new MaskedNumber.MaskedNumber();
            this.ctl_data_inventario = new System.Windows.Forms.MaskedTextBox();
            this.lbl_data_inventario = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.ctl_ean = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Location = new System.Drawing.Point(301, 1);
            this.btnPesquisar.Visible = false;
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(5, 1);
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(104, 1);
            this.btnSalvar.TabIndex = 0;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(1, 207);
            this.panel1.Size = new System.Drawing.Size(637, 48);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(541, 1);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(203, 1);
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Location = new System.Drawing.Point(400, 1);
            this.btnAuditoria.Visible = false;
            // 
            // ctl_produto_id
            // 
            this.ctl_produto_id.BackColor = System.Drawing.Color.White;
            this.ctl_produto_id.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_produto_id.Location = new System.Drawing.Point(25, 87);
            this.ctl_produto_id.MaxLength = 60;
            this.ctl_produto_id.Name = "ctl_produto_id";
            this.ctl_produto_id.Size = new System.Drawing.Size(62, 20);
            this.ctl_produto_id.TabIndex = 2;
            this.ctl_produto_id.TextChanged += new System.EventHandler(this.ctl_produto_id_TextChanged);
            // 
            // lbl_produto_id
            // 
            this.lbl_produto_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_produto_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_produto_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_produto_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_produto_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_produto_id.Location = new System.Drawing.Point(25, 66);
            this.lbl_produto_id.Name = "lbl_produto_id";
            this.lbl_produto_id.Size = new System.Drawing.Size(535, 20);
            this.lbl_produto_id.TabIndex = 37;
            this.lbl_produto_id.Text = "Produto";
            this.lbl_produto_id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_sngpc_inventario_id
            // 
            this.ctl_sngpc_inventario_id.Enabled = false;
            this.ctl_sngpc_inventario_id.Location = new System.Drawing.Point(136, 30);
            this.ctl_sngpc_inventario_id.Name = "ctl_sngpc_inventario_id";
            this.ctl_sngpc_inventario_id.Size = new System.Drawing.Size(62, 20);
            this.ctl_sngpc_inventario_id.TabIndex = 0;
            this.ctl_sngpc_inventario_id.Tag = "0";
            this.ctl_sngpc_inventario_id.TextChanged += new System.EventHandler(this.ctl_sngpc_inventario_id_TextChanged);
            // 
            // lbl_sngpc_inventario_id
            // 
            this.lbl_sngpc_inventario_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_sngpc_inventario_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_sngpc_inventario_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_sngpc_inventario_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_sngpc_inventario_id.Location = new System.Drawing.Point(25, 29);
            this.lbl_sngpc_inventario_id.Name = "lbl_sngpc_inventario_id";
            this.lbl_sngpc_inventario_id.Size = new System.Drawing.Size(105, 20);
            this.lbl_sngpc_inventario_id.TabIndex = 36;
            this.lbl_sngpc_inventario_id.Text = "Id";
            this.lbl_sngpc_inventario_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_nome_produto
            // 
            this.ctl_nome_produto.BackColor = System.Drawing.Color.White;
            this.ctl_nome_produto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_produto.Location = new System.Drawing.Point(204, 87);
            this.ctl_nome_produto.MaxLength = 60;
            this.ctl_nome_produto.Name = "ctl_nome_produto";
            this.ctl_nome_produto.Size = new System.Drawing.Size(356, 20);
            this.ctl_nome_produto.TabIndex = 4;
            this.ctl_nome_produto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_produto_KeyDown);
            // 
            // ctl_lote
            // 
            this.ctl_lote.BackColor = System.Drawing.Color.White;
            this.ctl_lote.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_lote.Location = new System.Drawing.Point(136, 134);
            this.ctl_lote.MaxLength = 60;
            this.ctl_lote.Name = "ctl_lote";
            this.ctl_lote.Size = new System.Drawing.Size(96, 20);
            this.ctl_lote.TabIndex = 5;
            // 
            // lbl_lote
            // 
            this.lbl_lote.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_lote.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_lote.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_lote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_lote.ForeColor = System.Drawing.Color.Black;
            this.lbl_lote.Location = new System.Drawing.Point(25, 133);
            this.lbl_lote.Name = "lbl_lote";
            this.lbl_lote.Size = new System.Drawing.Size(105, 20);
            this.lbl_lote.TabIndex = 41;
            this.lbl_lote.Text = "Lote";
            this.lbl_lote.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_quantidade
            // 
            this.lbl_quantidade.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_quantidade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_quantidade.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_quantidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_quantidade.ForeColor = System.Drawing.Color.Black;
            this.lbl_quantidade.Location = new System.Drawing.Point(25, 160);
            this.lbl_quantidade.Name = "lbl_quantidade";
            this.lbl_quantidade.Size = new System.Drawing.Size(105, 20);
            this.lbl_quantidade.TabIndex = 43;
            this.lbl_quantidade.Text = "Quantidade";
            this.lbl_quantidade.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_quantidade
            // 
            this.ctl_quantidade.CustomFormat = "0:0";
            this.ctl_quantidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_quantidade.Format = MaskedNumberFormat.Number;
            this.ctl_quantidade.Location = new System.Drawing.Point(136, 161);
            this.ctl_quantidade.Name = "ctl_quantidade";
            this.ctl_quantidade.Size = new System.Drawing.Size(96, 20);
            this.ctl_quantidade.TabIndex = 6;
            this.ctl_quantidade.Text = "0,00";
            this.ctl_quantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_quantidade.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_quantidade_KeyDown);
            // 
            // ctl_data_inventario
            // 
            this.ctl_data_inventario.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_data_inventario.Location = new System.Drawing.Point(491, 29);
            this.ctl_data_inventario.Mask = "00/00/0000";
            this.ctl_data_inventario.Name = "ctl_data_inventario";
            this.ctl_data_inventario.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_inventario.TabIndex = 1;
            this.ctl_data_inventario.ValidatingType = typeof(System.DateTime);
            // 
            // lbl_data_inventario
            // 
            this.lbl_data_inventario.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_inventario.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_inventario.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_inventario.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_data_inventario.Location = new System.Drawing.Point(380, 30);
            this.lbl_data_inventario.Name = "lbl_data_inventario";
            this.lbl_data_inventario.Size = new System.Drawing.Size(105, 20);
            this.lbl_data_inventario.TabIndex = 230;
            this.lbl_data_inventario.Text = "Data do Inventário";
            this.lbl_data_inventario.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button5
            // 
            this.button5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button5.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button5.Location = new System.Drawing.Point(566, 86);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(35, 21);
            this.button5.TabIndex = 1564;
            this.button5.TabStop = false;
            this.button5.Text = "F2";
            this.button5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button5.UseVisualStyleBackColor = true;
            // 
            // ctl_ean
            // 
            this.ctl_ean.Location = new System.Drawing.Point(99, 87);
            this.ctl_ean.Name = "ctl_ean";
            this.ctl_ean.Size = new System.Drawing.Size(99, 20);
            this.ctl_ean.TabIndex = 3;
            this.ctl_ean.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_ean_KeyDown);
            // 
            // FrmSNGPCInventarioDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 257);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.ctl_ean);
            this.Controls.Add(this.lbl_data_inventario);
            this.Controls.Add(this.ctl_data_inventario);
            this.Controls.Add(this.ctl_quantidade);
            this.Controls.Add(this.lbl_quantidade);
            this.Controls.Add(this.ctl_lote);
            this.Controls.Add(this.lbl_lote);
            this.Controls.Add(this.ctl_nome_produto);
            this.Controls.Add(this.ctl_produto_id);
            this.Controls.Add(this.lbl_produto_id);
            this.Controls.Add(this.ctl_sngpc_inventario_id);
            this.Controls.Add(this.lbl_sngpc_inventario_id);
            this.Name = "FrmSNGPCInventarioDetalhe";
            this.Text = "SNGPC - Inventario";
            this.Load += new System.EventHandler(this.FrmSNGPCInventarioDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_sngpc_inventario_id, 0);
            this.Controls.SetChildIndex(this.ctl_sngpc_inventario_id, 0);
            this.Controls.SetChildIndex(this.lbl_produto_id, 0);
            this.Controls.SetChildIndex(this.ctl_produto_id, 0);
            this.Controls.SetChildIndex(this.ctl_nome_produto, 0);
            this.Controls.SetChildIndex(this.lbl_lote, 0);
            this.Controls.SetChildIndex(this.ctl_lote, 0);
            this.Controls.SetChildIndex(this.lbl_quantidade, 0);
            this.Controls.SetChildIndex(this.ctl_quantidade, 0);
            this.Controls.SetChildIndex(this.ctl_data_inventario, 0);
            this.Controls.SetChildIndex(this.lbl_data_inventario, 0);
            this.Controls.SetChildIndex(this.ctl_ean, 0);
            this.Controls.SetChildIndex(this.button5, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox ctl_produto_id;
        private System.Windows.Forms.Label lbl_produto_id;
        private System.Windows.Forms.TextBox ctl_sngpc_inventario_id;
        private System.Windows.Forms.Label lbl_sngpc_inventario_id;
        private System.Windows.Forms.TextBox ctl_nome_produto;
        private System.Windows.Forms.TextBox ctl_lote;
        private System.Windows.Forms.Label lbl_lote;
        private System.Windows.Forms.Label lbl_quantidade;
        private MaskedNumber.MaskedNumber ctl_quantidade;
        private System.Windows.Forms.MaskedTextBox ctl_data_inventario;
        private System.Windows.Forms.Label lbl_data_inventario;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.TextBox ctl_ean;
    }
}
