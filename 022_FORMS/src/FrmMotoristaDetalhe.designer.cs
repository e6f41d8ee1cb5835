namespace FORMS
{
    partial class FrmMotoristaDetalhe
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctl_nome_motorista = new System.Windows.Forms.TextBox();
            this.lbl_nome_motorista = new System.Windows.Forms.Label();
            this.ctl_motorista_id = new System.Windows.Forms.TextBox();
            this.lbl_motorista_id = new System.Windows.Forms.Label();
            this.ctl_cpf = new System.Windows.Forms.TextBox();
            this.lbl_cpf = new System.Windows.Forms.Label();
            this.ctl_telefone = new System.Windows.Forms.TextBox();
            this.lbl_telefone = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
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
            this.panel1.Location = new System.Drawing.Point(1, 138);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_nome_motorista
            // 
            this.ctl_nome_motorista.BackColor = System.Drawing.Color.White;
            this.ctl_nome_motorista.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_motorista.Location = new System.Drawing.Point(82, 45);
            this.ctl_nome_motorista.MaxLength = 60;
            this.ctl_nome_motorista.Name = "ctl_nome_motorista";
            this.ctl_nome_motorista.Size = new System.Drawing.Size(365, 20);
            this.ctl_nome_motorista.TabIndex = 43;
            // 
            // lbl_nome_motorista
            // 
            this.lbl_nome_motorista.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_motorista.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_motorista.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_motorista.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_motorista.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_motorista.Location = new System.Drawing.Point(11, 44);
            this.lbl_nome_motorista.Name = "lbl_nome_motorista";
            this.lbl_nome_motorista.Size = new System.Drawing.Size(65, 20);
            this.lbl_nome_motorista.TabIndex = 45;
            this.lbl_nome_motorista.Text = "Nome";
            this.lbl_nome_motorista.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_motorista_id
            // 
            this.ctl_motorista_id.Enabled = false;
            this.ctl_motorista_id.Location = new System.Drawing.Point(82, 18);
            this.ctl_motorista_id.Name = "ctl_motorista_id";
            this.ctl_motorista_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_motorista_id.TabIndex = 42;
            this.ctl_motorista_id.Tag = "0";
            this.ctl_motorista_id.TextChanged += new System.EventHandler(this.ctl_motorista_id_TextChanged);
            // 
            // lbl_motorista_id
            // 
            this.lbl_motorista_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_motorista_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_motorista_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_motorista_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_motorista_id.Location = new System.Drawing.Point(11, 18);
            this.lbl_motorista_id.Name = "lbl_motorista_id";
            this.lbl_motorista_id.Size = new System.Drawing.Size(65, 20);
            this.lbl_motorista_id.TabIndex = 44;
            this.lbl_motorista_id.Text = "Código";
            this.lbl_motorista_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_cpf
            // 
            this.ctl_cpf.BackColor = System.Drawing.Color.White;
            this.ctl_cpf.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_cpf.Location = new System.Drawing.Point(82, 71);
            this.ctl_cpf.MaxLength = 18;
            this.ctl_cpf.Name = "ctl_cpf";
            this.ctl_cpf.Size = new System.Drawing.Size(122, 20);
            this.ctl_cpf.TabIndex = 72;
            // 
            // lbl_cpf
            // 
            this.lbl_cpf.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cpf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cpf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cpf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cpf.ForeColor = System.Drawing.Color.Black;
            this.lbl_cpf.Location = new System.Drawing.Point(12, 71);
            this.lbl_cpf.Name = "lbl_cpf";
            this.lbl_cpf.Size = new System.Drawing.Size(64, 20);
            this.lbl_cpf.TabIndex = 73;
            this.lbl_cpf.Text = "CPF";
            this.lbl_cpf.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_telefone
            // 
            this.ctl_telefone.BackColor = System.Drawing.Color.White;
            this.ctl_telefone.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_telefone.Location = new System.Drawing.Point(82, 97);
            this.ctl_telefone.MaxLength = 60;
            this.ctl_telefone.Name = "ctl_telefone";
            this.ctl_telefone.Size = new System.Drawing.Size(122, 20);
            this.ctl_telefone.TabIndex = 74;
            // 
            // lbl_telefone
            // 
            this.lbl_telefone.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_telefone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_telefone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_telefone.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_telefone.ForeColor = System.Drawing.Color.Black;
            this.lbl_telefone.Location = new System.Drawing.Point(11, 96);
            this.lbl_telefone.Name = "lbl_telefone";
            this.lbl_telefone.Size = new System.Drawing.Size(65, 20);
            this.lbl_telefone.TabIndex = 75;
            this.lbl_telefone.Text = "Telefone";
            this.lbl_telefone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmMotoristaDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(637, 188);
            this.Controls.Add(this.ctl_telefone);
            this.Controls.Add(this.lbl_telefone);
            this.Controls.Add(this.ctl_cpf);
            this.Controls.Add(this.lbl_cpf);
            this.Controls.Add(this.ctl_nome_motorista);
            this.Controls.Add(this.lbl_nome_motorista);
            this.Controls.Add(this.ctl_motorista_id);
            this.Controls.Add(this.lbl_motorista_id);
            this.Name = "FrmMotoristaDetalhe";
            this.Text = "Motorista";
            this.Load += new System.EventHandler(this.FrmMotoristaDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_motorista_id, 0);
            this.Controls.SetChildIndex(this.ctl_motorista_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_motorista, 0);
            this.Controls.SetChildIndex(this.ctl_nome_motorista, 0);
            this.Controls.SetChildIndex(this.lbl_cpf, 0);
            this.Controls.SetChildIndex(this.ctl_cpf, 0);
            this.Controls.SetChildIndex(this.lbl_telefone, 0);
            this.Controls.SetChildIndex(this.ctl_telefone, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
