using MaskedNumber;

namespace ESTOQUE
{
    partial class FrmSubGrupoDetalhe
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
            this.lbl_nome_subgrupo = new System.Windows.Forms.Label();
            this.ctl_grupo_id = new System.Windows.Forms.ComboBox();
            this.lbl_grupo_id = new System.Windows.Forms.Label();
            this.ctl_nome_subgrupo = new System.Windows.Forms.TextBox();
            this.ctl_subgrupo_id = new System.Windows.Forms.TextBox();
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
            this.panel1.Location = new System.Drawing.Point(1, 219);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // lbl_nome_subgrupo
            // 
            this.lbl_nome_subgrupo.AutoSize = true;
            this.lbl_nome_subgrupo.Location = new System.Drawing.Point(7, 44);
            this.lbl_nome_subgrupo.Name = "lbl_nome_subgrupo";
            this.lbl_nome_subgrupo.Size = new System.Drawing.Size(61, 13);
            this.lbl_nome_subgrupo.TabIndex = 27;
            this.lbl_nome_subgrupo.Text = "Descrição :";
            // 
            // ctl_grupo_id
            // 
            this.ctl_grupo_id.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_grupo_id.FormattingEnabled = true;
            this.ctl_grupo_id.Location = new System.Drawing.Point(74, 14);
            this.ctl_grupo_id.Name = "ctl_grupo_id";
            this.ctl_grupo_id.Size = new System.Drawing.Size(337, 21);
            this.ctl_grupo_id.TabIndex = 26;
            // 
            // lbl_grupo_id
            // 
            this.lbl_grupo_id.AutoSize = true;
            this.lbl_grupo_id.ForeColor = System.Drawing.Color.Red;
            this.lbl_grupo_id.Location = new System.Drawing.Point(26, 17);
            this.lbl_grupo_id.Name = "lbl_grupo_id";
            this.lbl_grupo_id.Size = new System.Drawing.Size(42, 13);
            this.lbl_grupo_id.TabIndex = 25;
            this.lbl_grupo_id.Text = "Grupo :";
            // 
            // ctl_nome_subgrupo
            // 
            this.ctl_nome_subgrupo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_subgrupo.Location = new System.Drawing.Point(74, 41);
            this.ctl_nome_subgrupo.MaxLength = 4;
            this.ctl_nome_subgrupo.Name = "ctl_nome_subgrupo";
            this.ctl_nome_subgrupo.Size = new System.Drawing.Size(337, 20);
            this.ctl_nome_subgrupo.TabIndex = 24;
            // 
            // ctl_subgrupo_id
            // 
            this.ctl_subgrupo_id.Location = new System.Drawing.Point(477, 35);
            this.ctl_subgrupo_id.Name = "ctl_subgrupo_id";
            this.ctl_subgrupo_id.Size = new System.Drawing.Size(100, 20);
            this.ctl_subgrupo_id.TabIndex = 28;
            this.ctl_subgrupo_id.Visible = false;
            this.ctl_subgrupo_id.TextChanged += new System.EventHandler(this.ctl_subgrupo_id_TextChanged);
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
            this.gbMargem.Location = new System.Drawing.Point(10, 78);
            this.gbMargem.Name = "gbMargem";
            this.gbMargem.Size = new System.Drawing.Size(310, 118);
            this.gbMargem.TabIndex = 165;
            this.gbMargem.TabStop = false;
            this.gbMargem.Text = "Margem de Lucro %";
            // 
            // ctl_margem_bruta
            // 
            this.ctl_margem_bruta.CustomFormat = "0:0";
            this.ctl_margem_bruta.Format = MaskedNumberFormat.Decimal;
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
            this.ctl_margem_padrao.Format = MaskedNumberFormat.Decimal;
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
            this.ctl_margem_maxima.Format = MaskedNumberFormat.Decimal;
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
            this.ctl_margem_minima.Format = MaskedNumberFormat.Decimal;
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
            // FrmSubGrupoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 269);
            this.Controls.Add(this.gbMargem);
            this.Controls.Add(this.ctl_subgrupo_id);
            this.Controls.Add(this.lbl_nome_subgrupo);
            this.Controls.Add(this.ctl_grupo_id);
            this.Controls.Add(this.lbl_grupo_id);
            this.Controls.Add(this.ctl_nome_subgrupo);
            this.Name = "FrmSubGrupoDetalhe";
            this.Text = "Sub Grupo";
            this.Activated += new System.EventHandler(this.FrmSubGrupoDetalhe_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSubGrupoDetalhe_FormClosing);
            this.Load += new System.EventHandler(this.FrmSubGrupoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ctl_nome_subgrupo, 0);
            this.Controls.SetChildIndex(this.lbl_grupo_id, 0);
            this.Controls.SetChildIndex(this.ctl_grupo_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_subgrupo, 0);
            this.Controls.SetChildIndex(this.ctl_subgrupo_id, 0);
            this.Controls.SetChildIndex(this.gbMargem, 0);
            this.panel1.ResumeLayout(false);
            this.gbMargem.ResumeLayout(false);
            this.gbMargem.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lbl_nome_subgrupo;
        private System.Windows.Forms.ComboBox ctl_grupo_id;
        private System.Windows.Forms.Label lbl_grupo_id;
        private System.Windows.Forms.TextBox ctl_nome_subgrupo;
        private System.Windows.Forms.TextBox ctl_subgrupo_id;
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
