namespace ESTOQUE
{
    partial class FrmCategoriaDetalhe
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctl_categoria_id = new System.Windows.Forms.TextBox();
            this.lbl_nome_categoria = new System.Windows.Forms.Label();
            this.ctl_subgrupo_id = new System.Windows.Forms.ComboBox();
            this.lbl_subgrupo_id = new System.Windows.Forms.Label();
            this.ctl_nome_categoria = new System.Windows.Forms.TextBox();
            this.gbMargem = new System.Windows.Forms.GroupBox();
            this.ctl_margem_bruta = new MaskedNumber.MaskedNumber();
            this.ctl_margem_padrao = new MaskedNumber.MaskedNumber();
            this.lbl_margem_padrao = new System.Windows.Forms.Label();
            this.ctl_margem_maxima = new MaskedNumber.MaskedNumber();
            this.ctl_margem_minima = new MaskedNumber.MaskedNumber();
            this.lbl_margem_maxima = new System.Windows.Forms.Label();
            this.lbl_margem_minima = new System.Windows.Forms.Label();
            this.lbl_margem_bruta_padrao = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.gbMargem.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Location = new System.Drawing.Point(301, 1);
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(5, 1);
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(104, 1);
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(1, 191);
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
            // 
            // ctl_categoria_id
            // 
            this.ctl_categoria_id.Location = new System.Drawing.Point(483, 33);
            this.ctl_categoria_id.Name = "ctl_categoria_id";
            this.ctl_categoria_id.Size = new System.Drawing.Size(100, 20);
            this.ctl_categoria_id.TabIndex = 33;
            this.ctl_categoria_id.Visible = false;
            this.ctl_categoria_id.TextChanged += new System.EventHandler(this.ctl_categoria_id_TextChanged);
            // 
            // lbl_nome_categoria
            // 
            this.lbl_nome_categoria.AutoSize = true;
            this.lbl_nome_categoria.Location = new System.Drawing.Point(13, 42);
            this.lbl_nome_categoria.Name = "lbl_nome_categoria";
            this.lbl_nome_categoria.Size = new System.Drawing.Size(61, 13);
            this.lbl_nome_categoria.TabIndex = 32;
            this.lbl_nome_categoria.Text = "Descrição :";
            // 
            // ctl_subgrupo_id
            // 
            this.ctl_subgrupo_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_subgrupo_id.FormattingEnabled = true;
            this.ctl_subgrupo_id.Location = new System.Drawing.Point(80, 12);
            this.ctl_subgrupo_id.Name = "ctl_subgrupo_id";
            this.ctl_subgrupo_id.Size = new System.Drawing.Size(337, 21);
            this.ctl_subgrupo_id.TabIndex = 31;
            // 
            // lbl_subgrupo_id
            // 
            this.lbl_subgrupo_id.AutoSize = true;
            this.lbl_subgrupo_id.Location = new System.Drawing.Point(18, 15);
            this.lbl_subgrupo_id.Name = "lbl_subgrupo_id";
            this.lbl_subgrupo_id.Size = new System.Drawing.Size(70, 13);
            this.lbl_subgrupo_id.TabIndex = 30;
            this.lbl_subgrupo_id.Text = "Sub - Grupo :";
            // 
            // ctl_nome_categoria
            // 
            this.ctl_nome_categoria.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_categoria.Location = new System.Drawing.Point(80, 39);
            this.ctl_nome_categoria.MaxLength = 4;
            this.ctl_nome_categoria.Name = "ctl_nome_categoria";
            this.ctl_nome_categoria.Size = new System.Drawing.Size(337, 20);
            this.ctl_nome_categoria.TabIndex = 29;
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
            this.gbMargem.Location = new System.Drawing.Point(12, 68);
            this.gbMargem.Name = "gbMargem";
            this.gbMargem.Size = new System.Drawing.Size(186, 118);
            this.gbMargem.TabIndex = 166;
            this.gbMargem.TabStop = false;
            this.gbMargem.Text = "Margem de Lucro %";
            // 
            // ctl_margem_bruta
            // 
            this.ctl_margem_bruta.CustomFormat = "0:0";
            this.ctl_margem_bruta.Format = MaskedNumber.MaskedNumberFormat.CurrencyFormat;
            this.ctl_margem_bruta.Location = new System.Drawing.Point(121, 86);
            this.ctl_margem_bruta.Name = "ctl_margem_bruta";
            this.ctl_margem_bruta.Size = new System.Drawing.Size(52, 20);
            this.ctl_margem_bruta.TabIndex = 227;
            this.ctl_margem_bruta.Text = "0,00";
            this.ctl_margem_bruta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_margem_padrao
            // 
            this.ctl_margem_padrao.CustomFormat = "0:0";
            this.ctl_margem_padrao.Format = MaskedNumber.MaskedNumberFormat.CurrencyFormat;
            this.ctl_margem_padrao.Location = new System.Drawing.Point(121, 62);
            this.ctl_margem_padrao.Name = "ctl_margem_padrao";
            this.ctl_margem_padrao.Size = new System.Drawing.Size(52, 20);
            this.ctl_margem_padrao.TabIndex = 223;
            this.ctl_margem_padrao.Text = "0,00";
            this.ctl_margem_padrao.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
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
            this.ctl_margem_maxima.Format = MaskedNumber.MaskedNumberFormat.CurrencyFormat;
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
            this.ctl_margem_minima.Format = MaskedNumber.MaskedNumberFormat.CurrencyFormat;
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
            this.lbl_margem_bruta_padrao.TabIndex = 229;
            this.lbl_margem_bruta_padrao.Text = "Margem Bruta (ML2)";
            this.lbl_margem_bruta_padrao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmCategoriaDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 241);
            this.Controls.Add(this.gbMargem);
            this.Controls.Add(this.ctl_categoria_id);
            this.Controls.Add(this.lbl_nome_categoria);
            this.Controls.Add(this.ctl_subgrupo_id);
            this.Controls.Add(this.lbl_subgrupo_id);
            this.Controls.Add(this.ctl_nome_categoria);
            this.Name = "FrmCategoriaDetalhe";
            this.Text = "Categoria";
            this.Activated += new System.EventHandler(this.FrmCategoriaDetalhe_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCategoriaDetalhe_FormClosing);
            this.Load += new System.EventHandler(this.FrmCategoriaDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ctl_nome_categoria, 0);
            this.Controls.SetChildIndex(this.lbl_subgrupo_id, 0);
            this.Controls.SetChildIndex(this.ctl_subgrupo_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_categoria, 0);
            this.Controls.SetChildIndex(this.ctl_categoria_id, 0);
            this.Controls.SetChildIndex(this.gbMargem, 0);
            this.panel1.ResumeLayout(false);
            this.gbMargem.ResumeLayout(false);
            this.gbMargem.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox ctl_categoria_id;
        private System.Windows.Forms.Label lbl_nome_categoria;
        private System.Windows.Forms.ComboBox ctl_subgrupo_id;
        private System.Windows.Forms.Label lbl_subgrupo_id;
        private System.Windows.Forms.TextBox ctl_nome_categoria;
        private System.Windows.Forms.GroupBox gbMargem;
        private MaskedNumber.MaskedNumber ctl_margem_bruta;
        private MaskedNumber.MaskedNumber ctl_margem_padrao;
        private System.Windows.Forms.Label lbl_margem_padrao;
        private MaskedNumber.MaskedNumber ctl_margem_maxima;
        private MaskedNumber.MaskedNumber ctl_margem_minima;
        private System.Windows.Forms.Label lbl_margem_maxima;
        private System.Windows.Forms.Label lbl_margem_minima;
        private System.Windows.Forms.Label lbl_margem_bruta_padrao;
    }
}
