namespace ESTOQUE
{
  partial class FrmANPDetalhe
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
      this.ctl_codigo_anp = new System.Windows.Forms.TextBox();
      this.lbl_codigo_anp = new System.Windows.Forms.Label();
      this.ctl_nome_anp = new System.Windows.Forms.TextBox();
      this.lbl_nome_anp = new System.Windows.Forms.Label();
      this.ctl_anp_id = new System.Windows.Forms.TextBox();
      this.lbl_anp_id = new System.Windows.Forms.Label();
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
      // btnExcluir
      // 
      this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
      // 
      // ctl_codigo_anp
      // 
      this.ctl_codigo_anp.BackColor = System.Drawing.Color.White;
      this.ctl_codigo_anp.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.ctl_codigo_anp.Location = new System.Drawing.Point(168, 48);
      this.ctl_codigo_anp.MaxLength = 2;
      this.ctl_codigo_anp.Name = "ctl_codigo_anp";
      this.ctl_codigo_anp.Size = new System.Drawing.Size(93, 20);
      this.ctl_codigo_anp.TabIndex = 33;
      this.ctl_codigo_anp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_codigo_anp_KeyPress);
      // 
      // lbl_codigo_anp
      // 
      this.lbl_codigo_anp.BackColor = System.Drawing.SystemColors.ControlLight;
      this.lbl_codigo_anp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lbl_codigo_anp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.lbl_codigo_anp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lbl_codigo_anp.ForeColor = System.Drawing.Color.Black;
      this.lbl_codigo_anp.Location = new System.Drawing.Point(33, 48);
      this.lbl_codigo_anp.Name = "lbl_codigo_anp";
      this.lbl_codigo_anp.Size = new System.Drawing.Size(129, 20);
      this.lbl_codigo_anp.TabIndex = 37;
      this.lbl_codigo_anp.Text = "Código ANP";
      this.lbl_codigo_anp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // ctl_nome_anp
      // 
      this.ctl_nome_anp.BackColor = System.Drawing.Color.White;
      this.ctl_nome_anp.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.ctl_nome_anp.Location = new System.Drawing.Point(168, 74);
      this.ctl_nome_anp.MaxLength = 60;
      this.ctl_nome_anp.Name = "ctl_nome_anp";
      this.ctl_nome_anp.Size = new System.Drawing.Size(365, 20);
      this.ctl_nome_anp.TabIndex = 34;
      // 
      // lbl_nome_anp
      // 
      this.lbl_nome_anp.BackColor = System.Drawing.SystemColors.ControlLight;
      this.lbl_nome_anp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lbl_nome_anp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.lbl_nome_anp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lbl_nome_anp.ForeColor = System.Drawing.Color.Black;
      this.lbl_nome_anp.Location = new System.Drawing.Point(33, 74);
      this.lbl_nome_anp.Name = "lbl_nome_anp";
      this.lbl_nome_anp.Size = new System.Drawing.Size(129, 20);
      this.lbl_nome_anp.TabIndex = 36;
      this.lbl_nome_anp.Text = "Nome";
      this.lbl_nome_anp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // ctl_anp_id
      // 
      this.ctl_anp_id.Enabled = false;
      this.ctl_anp_id.Location = new System.Drawing.Point(168, 22);
      this.ctl_anp_id.Name = "ctl_anp_id";
      this.ctl_anp_id.Size = new System.Drawing.Size(48, 20);
      this.ctl_anp_id.TabIndex = 32;
      this.ctl_anp_id.Tag = "0";
      this.ctl_anp_id.TextChanged += new System.EventHandler(this.ctl_anp_id_TextChanged);
      this.ctl_anp_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_anp_id_KeyPress);
      // 
      // lbl_anp_id
      // 
      this.lbl_anp_id.BackColor = System.Drawing.SystemColors.ControlLight;
      this.lbl_anp_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lbl_anp_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.lbl_anp_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
      this.lbl_anp_id.Location = new System.Drawing.Point(33, 22);
      this.lbl_anp_id.Name = "lbl_anp_id";
      this.lbl_anp_id.Size = new System.Drawing.Size(129, 20);
      this.lbl_anp_id.TabIndex = 35;
      this.lbl_anp_id.Text = "Id";
      this.lbl_anp_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // FrmANPDetalhe
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(637, 230);
      this.Controls.Add(this.ctl_codigo_anp);
      this.Controls.Add(this.lbl_codigo_anp);
      this.Controls.Add(this.ctl_nome_anp);
      this.Controls.Add(this.lbl_nome_anp);
      this.Controls.Add(this.ctl_anp_id);
      this.Controls.Add(this.lbl_anp_id);
      this.Name = "FrmANPDetalhe";
      this.Text = "Tabela ANP";
      this.Load += new System.EventHandler(this.FrmANPDetalhe_Load);
      this.Controls.SetChildIndex(this.panel1, 0);
      this.Controls.SetChildIndex(this.lbl_anp_id, 0);
      this.Controls.SetChildIndex(this.ctl_anp_id, 0);
      this.Controls.SetChildIndex(this.lbl_nome_anp, 0);
      this.Controls.SetChildIndex(this.ctl_nome_anp, 0);
      this.Controls.SetChildIndex(this.lbl_codigo_anp, 0);
      this.Controls.SetChildIndex(this.ctl_codigo_anp, 0);
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TextBox ctl_codigo_anp;
    private System.Windows.Forms.Label lbl_codigo_anp;
    private System.Windows.Forms.TextBox ctl_nome_anp;
    private System.Windows.Forms.Label lbl_nome_anp;
    private System.Windows.Forms.TextBox ctl_anp_id;
    private System.Windows.Forms.Label lbl_anp_id;
  }
}
