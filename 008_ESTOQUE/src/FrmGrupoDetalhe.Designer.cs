using MaskedNumber;
namespace ESTOQUE
{
    partial class FrmGrupoDetalhe
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lbl_nome_grupo = new System.Windows.Forms.Label();
            this.ctl_nome_grupo = new System.Windows.Forms.TextBox();
            this.ctl_grupo_id = new System.Windows.Forms.TextBox();
            this.gbMargem = new System.Windows.Forms.GroupBox();
            this.ctl_margem_bruta = new MaskedNumber.MaskedNumber();
            this.ctl_margem_padrao = new MaskedNumber.MaskedNumber();
            this.lbl_margem_padrao = new System.Windows.Forms.Label();
            this.ctl_margem_maxima = new MaskedNumber.MaskedNumber();
            this.ctl_margem_minima = new MaskedNumber.MaskedNumber();
            this.lbl_margem_maxima = new System.Windows.Forms.Label();
            this.lbl_margem_minima = new System.Windows.Forms.Label();
            this.ctl_exiber_cardapio = new System.Windows.Forms.CheckBox();
            this.ctl_comissao_venda = new MaskedNumber.MaskedNumber();
            this.lbl_comissao_venda = new System.Windows.Forms.Label();
            this.foto = new System.Windows.Forms.GroupBox();
            this.btnLimparaFoto = new System.Windows.Forms.Button();
            this.btnCarregarFoto = new System.Windows.Forms.Button();
            this.ctl_foto = new System.Windows.Forms.PictureBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.lbl_margem_bruta_padrao = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.gbMargem.SuspendLayout();
            this.foto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctl_foto)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(1, 218);
            this.panel1.Size = new System.Drawing.Size(624, 53);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(531, 3);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // lbl_nome_grupo
            // 
            this.lbl_nome_grupo.AutoSize = true;
            this.lbl_nome_grupo.Location = new System.Drawing.Point(8, 31);
            this.lbl_nome_grupo.Name = "lbl_nome_grupo";
            this.lbl_nome_grupo.Size = new System.Drawing.Size(58, 13);
            this.lbl_nome_grupo.TabIndex = 12;
            this.lbl_nome_grupo.Text = "Descrição:";
            // 
            // ctl_nome_grupo
            // 
            this.ctl_nome_grupo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_grupo.Location = new System.Drawing.Point(72, 28);
            this.ctl_nome_grupo.MaxLength = 100;
            this.ctl_nome_grupo.Name = "ctl_nome_grupo";
            this.ctl_nome_grupo.Size = new System.Drawing.Size(433, 20);
            this.ctl_nome_grupo.TabIndex = 11;
            // 
            // ctl_grupo_id
            // 
            this.ctl_grupo_id.Location = new System.Drawing.Point(525, 31);
            this.ctl_grupo_id.Name = "ctl_grupo_id";
            this.ctl_grupo_id.Size = new System.Drawing.Size(100, 20);
            this.ctl_grupo_id.TabIndex = 19;
            this.ctl_grupo_id.Visible = false;
            this.ctl_grupo_id.TextChanged += new System.EventHandler(this.ctl_grupo_id_TextChanged);
            // 
            // gbMargem
            // 
            this.gbMargem.Controls.Add(this.lbl_margem_bruta_padrao);
            this.gbMargem.Controls.Add(this.ctl_margem_bruta);
            this.gbMargem.Controls.Add(this.ctl_margem_padrao);
            this.gbMargem.Controls.Add(this.lbl_margem_padrao);
            this.gbMargem.Controls.Add(this.ctl_margem_maxima);
            this.gbMargem.Controls.Add(this.ctl_margem_minima);
            this.gbMargem.Controls.Add(this.lbl_margem_maxima);
            this.gbMargem.Controls.Add(this.lbl_margem_minima);
            this.gbMargem.Location = new System.Drawing.Point(12, 54);
            this.gbMargem.Name = "gbMargem";
            this.gbMargem.Size = new System.Drawing.Size(310, 118);
            this.gbMargem.TabIndex = 164;
            this.gbMargem.TabStop = false;
            this.gbMargem.Text = "Margem de Lucro %";
            // 
            // ctl_margem_bruta
            // 
            this.ctl_margem_bruta.CustomFormat = "0:0";
            this.ctl_margem_bruta.Format = MaskedNumberFormat.Decimal2;
            this.ctl_margem_bruta.Location = new System.Drawing.Point(121, 85);
            this.ctl_margem_bruta.Name = "ctl_margem_bruta";
            this.ctl_margem_bruta.Size = new System.Drawing.Size(52, 20);
            this.ctl_margem_bruta.TabIndex = 227;
            this.ctl_margem_bruta.Text = "0,00";
            this.ctl_margem_bruta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_margem_bruta.TextChanged += new System.EventHandler(this.ctl_margem_bruta_TextChanged);
            this.ctl_margem_bruta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_margem_bruta_KeyDown);
            // 
            // ctl_margem_padrao
            // 
            this.ctl_margem_padrao.CustomFormat = "0:0";
            this.ctl_margem_padrao.Format = MaskedNumberFormat.Decimal2;
            this.ctl_margem_padrao.Location = new System.Drawing.Point(121, 62);
            this.ctl_margem_padrao.Name = "ctl_margem_padrao";
            this.ctl_margem_padrao.Size = new System.Drawing.Size(52, 20);
            this.ctl_margem_padrao.TabIndex = 223;
            this.ctl_margem_padrao.Text = "0,00";
            this.ctl_margem_padrao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_margem_padrao.TextChanged += new System.EventHandler(this.ctl_margem_padrao_TextChanged);
            // 
            // lbl_margem_padrao
            // 
            this.lbl_margem_padrao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_margem_padrao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_margem_padrao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_margem_padrao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_margem_padrao.ForeColor = System.Drawing.Color.Black;
            this.lbl_margem_padrao.Location = new System.Drawing.Point(6, 64);
            this.lbl_margem_padrao.Name = "lbl_margem_padrao";
            this.lbl_margem_padrao.Size = new System.Drawing.Size(109, 19);
            this.lbl_margem_padrao.TabIndex = 222;
            this.lbl_margem_padrao.Text = "Margem Padrão";
            this.lbl_margem_padrao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_margem_maxima
            // 
            this.ctl_margem_maxima.CustomFormat = "0:0";
            this.ctl_margem_maxima.Format = MaskedNumberFormat.Decimal2;
            this.ctl_margem_maxima.Location = new System.Drawing.Point(121, 40);
            this.ctl_margem_maxima.Name = "ctl_margem_maxima";
            this.ctl_margem_maxima.Size = new System.Drawing.Size(52, 20);
            this.ctl_margem_maxima.TabIndex = 221;
            this.ctl_margem_maxima.Text = "0,00";
            this.ctl_margem_maxima.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_margem_minima
            // 
            this.ctl_margem_minima.CustomFormat = "0:0";
            this.ctl_margem_minima.Format = MaskedNumberFormat.Decimal2;
            this.ctl_margem_minima.Location = new System.Drawing.Point(121, 17);
            this.ctl_margem_minima.Name = "ctl_margem_minima";
            this.ctl_margem_minima.Size = new System.Drawing.Size(52, 20);
            this.ctl_margem_minima.TabIndex = 220;
            this.ctl_margem_minima.Text = "0,00";
            this.ctl_margem_minima.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_margem_maxima
            // 
            this.lbl_margem_maxima.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_margem_maxima.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_margem_maxima.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_margem_maxima.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_margem_maxima.ForeColor = System.Drawing.Color.Black;
            this.lbl_margem_maxima.Location = new System.Drawing.Point(6, 42);
            this.lbl_margem_maxima.Name = "lbl_margem_maxima";
            this.lbl_margem_maxima.Size = new System.Drawing.Size(109, 19);
            this.lbl_margem_maxima.TabIndex = 160;
            this.lbl_margem_maxima.Text = "Margem Máxima";
            this.lbl_margem_maxima.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_margem_minima
            // 
            this.lbl_margem_minima.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_margem_minima.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_margem_minima.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_margem_minima.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_margem_minima.ForeColor = System.Drawing.Color.Black;
            this.lbl_margem_minima.Location = new System.Drawing.Point(6, 18);
            this.lbl_margem_minima.Name = "lbl_margem_minima";
            this.lbl_margem_minima.Size = new System.Drawing.Size(109, 19);
            this.lbl_margem_minima.TabIndex = 159;
            this.lbl_margem_minima.Text = "Margem Mínima";
            this.lbl_margem_minima.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_exiber_cardapio
            // 
            this.ctl_exiber_cardapio.AutoSize = true;
            this.ctl_exiber_cardapio.Location = new System.Drawing.Point(225, 177);
            this.ctl_exiber_cardapio.Name = "ctl_exiber_cardapio";
            this.ctl_exiber_cardapio.Size = new System.Drawing.Size(97, 17);
            this.ctl_exiber_cardapio.TabIndex = 165;
            this.ctl_exiber_cardapio.Text = "Exibe Cardápio";
            this.ctl_exiber_cardapio.UseVisualStyleBackColor = true;
            this.ctl_exiber_cardapio.Visible = false;
            // 
            // ctl_comissao_venda
            // 
            this.ctl_comissao_venda.CustomFormat = "0:0";
            this.ctl_comissao_venda.Format = MaskedNumberFormat.Decimal4;
            this.ctl_comissao_venda.Location = new System.Drawing.Point(137, 175);
            this.ctl_comissao_venda.Name = "ctl_comissao_venda";
            this.ctl_comissao_venda.Size = new System.Drawing.Size(61, 20);
            this.ctl_comissao_venda.TabIndex = 225;
            this.ctl_comissao_venda.Text = "0,0000";
            this.ctl_comissao_venda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_comissao_venda.Visible = false;
            // 
            // lbl_comissao_venda
            // 
            this.lbl_comissao_venda.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_comissao_venda.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_comissao_venda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_comissao_venda.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_comissao_venda.ForeColor = System.Drawing.Color.Black;
            this.lbl_comissao_venda.Location = new System.Drawing.Point(11, 175);
            this.lbl_comissao_venda.Name = "lbl_comissao_venda";
            this.lbl_comissao_venda.Size = new System.Drawing.Size(113, 19);
            this.lbl_comissao_venda.TabIndex = 224;
            this.lbl_comissao_venda.Text = "Comissão Venda %";
            this.lbl_comissao_venda.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_comissao_venda.Visible = false;
            // 
            // foto
            // 
            this.foto.Controls.Add(this.btnLimparaFoto);
            this.foto.Controls.Add(this.btnCarregarFoto);
            this.foto.Controls.Add(this.ctl_foto);
            this.foto.Location = new System.Drawing.Point(384, 54);
            this.foto.Name = "foto";
            this.foto.Size = new System.Drawing.Size(241, 141);
            this.foto.TabIndex = 226;
            this.foto.TabStop = false;
            this.foto.Text = "Foto";
            // 
            // btnLimparaFoto
            // 
            this.btnLimparaFoto.Image = global::ESTOQUE.Properties.Resources.Delete1;
            this.btnLimparaFoto.Location = new System.Drawing.Point(214, 38);
            this.btnLimparaFoto.Margin = new System.Windows.Forms.Padding(2);
            this.btnLimparaFoto.Name = "btnLimparaFoto";
            this.btnLimparaFoto.Size = new System.Drawing.Size(23, 22);
            this.btnLimparaFoto.TabIndex = 5;
            this.btnLimparaFoto.UseVisualStyleBackColor = true;
            this.btnLimparaFoto.Click += new System.EventHandler(this.btnLimparaFoto_Click);
            // 
            // btnCarregarFoto
            // 
            this.btnCarregarFoto.Image = global::ESTOQUE.Properties.Resources._1;
            this.btnCarregarFoto.Location = new System.Drawing.Point(214, 15);
            this.btnCarregarFoto.Margin = new System.Windows.Forms.Padding(2);
            this.btnCarregarFoto.Name = "btnCarregarFoto";
            this.btnCarregarFoto.Size = new System.Drawing.Size(22, 25);
            this.btnCarregarFoto.TabIndex = 4;
            this.btnCarregarFoto.UseVisualStyleBackColor = true;
            this.btnCarregarFoto.Click += new System.EventHandler(this.btnCarregarFoto_Click);
            // 
            // ctl_foto
            // 
            this.ctl_foto.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ctl_foto.Location = new System.Drawing.Point(7, 15);
            this.ctl_foto.Margin = new System.Windows.Forms.Padding(2);
            this.ctl_foto.Name = "ctl_foto";
            this.ctl_foto.Size = new System.Drawing.Size(203, 121);
            this.ctl_foto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ctl_foto.TabIndex = 3;
            this.ctl_foto.TabStop = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // lbl_margem_bruta_padrao
            // 
            this.lbl_margem_bruta_padrao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_margem_bruta_padrao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_margem_bruta_padrao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_margem_bruta_padrao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_margem_bruta_padrao.ForeColor = System.Drawing.Color.Black;
            this.lbl_margem_bruta_padrao.Location = new System.Drawing.Point(6, 86);
            this.lbl_margem_bruta_padrao.Name = "lbl_margem_bruta_padrao";
            this.lbl_margem_bruta_padrao.Size = new System.Drawing.Size(109, 19);
            this.lbl_margem_bruta_padrao.TabIndex = 228;
            this.lbl_margem_bruta_padrao.Text = "Margem Bruta (ML2)";
            this.lbl_margem_bruta_padrao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmGrupoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(630, 268);
            this.Controls.Add(this.foto);
            this.Controls.Add(this.ctl_comissao_venda);
            this.Controls.Add(this.lbl_comissao_venda);
            this.Controls.Add(this.ctl_exiber_cardapio);
            this.Controls.Add(this.gbMargem);
            this.Controls.Add(this.ctl_grupo_id);
            this.Controls.Add(this.lbl_nome_grupo);
            this.Controls.Add(this.ctl_nome_grupo);
            this.Name = "FrmGrupoDetalhe";
            this.Text = "Grupo";
            this.Activated += new System.EventHandler(this.FrmGrupoDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmGrupoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ctl_nome_grupo, 0);
            this.Controls.SetChildIndex(this.lbl_nome_grupo, 0);
            this.Controls.SetChildIndex(this.ctl_grupo_id, 0);
            this.Controls.SetChildIndex(this.gbMargem, 0);
            this.Controls.SetChildIndex(this.ctl_exiber_cardapio, 0);
            this.Controls.SetChildIndex(this.lbl_comissao_venda, 0);
            this.Controls.SetChildIndex(this.ctl_comissao_venda, 0);
            this.Controls.SetChildIndex(this.foto, 0);
            this.panel1.ResumeLayout(false);
            this.gbMargem.ResumeLayout(false);
            this.gbMargem.PerformLayout();
            this.foto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ctl_foto)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_nome_grupo;
        private System.Windows.Forms.TextBox ctl_nome_grupo;
        private System.Windows.Forms.TextBox ctl_grupo_id;
        private System.Windows.Forms.GroupBox gbMargem;
        private MaskedNumber.MaskedNumber ctl_margem_padrao;
        private System.Windows.Forms.Label lbl_margem_padrao;
        private MaskedNumber.MaskedNumber ctl_margem_maxima;
        private MaskedNumber.MaskedNumber ctl_margem_minima;
        private System.Windows.Forms.Label lbl_margem_maxima;
        private System.Windows.Forms.Label lbl_margem_minima;
        private System.Windows.Forms.CheckBox ctl_exiber_cardapio;
        private MaskedNumber.MaskedNumber ctl_comissao_venda;
        private System.Windows.Forms.Label lbl_comissao_venda;
        private MaskedNumber.MaskedNumber ctl_margem_bruta;
        private System.Windows.Forms.GroupBox foto;
        private System.Windows.Forms.Button btnLimparaFoto;
        private System.Windows.Forms.Button btnCarregarFoto;
        private System.Windows.Forms.PictureBox ctl_foto;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label lbl_margem_bruta_padrao;
    }
}
