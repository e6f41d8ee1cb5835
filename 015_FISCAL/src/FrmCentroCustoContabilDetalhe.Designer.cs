namespace FISCAL
{
    partial class FrmCentroCustoContabilDetalhe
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
            this.ctl_nome_centro_custo_contabil = new System.Windows.Forms.TextBox();
            this.lbl_nome_centro_custo_contabil = new System.Windows.Forms.Label();
            this.ctl_cod_ccus = new System.Windows.Forms.TextBox();
            this.lbl_cod_ccus = new System.Windows.Forms.Label();
            this.ctl_centro_custo_contabil_id = new System.Windows.Forms.TextBox();
            this.lbl_centro_custo_contabil_id = new System.Windows.Forms.Label();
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
            this.panel1.Location = new System.Drawing.Point(1, 114);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_nome_centro_custo_contabil
            // 
            this.ctl_nome_centro_custo_contabil.Location = new System.Drawing.Point(165, 67);
            this.ctl_nome_centro_custo_contabil.Name = "ctl_nome_centro_custo_contabil";
            this.ctl_nome_centro_custo_contabil.Size = new System.Drawing.Size(249, 20);
            this.ctl_nome_centro_custo_contabil.TabIndex = 44;
            this.ctl_nome_centro_custo_contabil.Tag = "";
            // 
            // lbl_nome_centro_custo_contabil
            // 
            this.lbl_nome_centro_custo_contabil.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_centro_custo_contabil.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_centro_custo_contabil.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_centro_custo_contabil.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_nome_centro_custo_contabil.Location = new System.Drawing.Point(6, 66);
            this.lbl_nome_centro_custo_contabil.Name = "lbl_nome_centro_custo_contabil";
            this.lbl_nome_centro_custo_contabil.Size = new System.Drawing.Size(153, 20);
            this.lbl_nome_centro_custo_contabil.TabIndex = 45;
            this.lbl_nome_centro_custo_contabil.Text = "Nome da conta analítica";
            this.lbl_nome_centro_custo_contabil.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_cod_ccus
            // 
            this.ctl_cod_ccus.Location = new System.Drawing.Point(165, 41);
            this.ctl_cod_ccus.Name = "ctl_cod_ccus";
            this.ctl_cod_ccus.Size = new System.Drawing.Size(249, 20);
            this.ctl_cod_ccus.TabIndex = 42;
            this.ctl_cod_ccus.Tag = "";
            // 
            // lbl_cod_ccus
            // 
            this.lbl_cod_ccus.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cod_ccus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cod_ccus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cod_ccus.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_cod_ccus.Location = new System.Drawing.Point(6, 40);
            this.lbl_cod_ccus.Name = "lbl_cod_ccus";
            this.lbl_cod_ccus.Size = new System.Drawing.Size(153, 20);
            this.lbl_cod_ccus.TabIndex = 43;
            this.lbl_cod_ccus.Text = "Código do Centro de Custo";
            this.lbl_cod_ccus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_centro_custo_contabil_id
            // 
            this.ctl_centro_custo_contabil_id.Enabled = false;
            this.ctl_centro_custo_contabil_id.Location = new System.Drawing.Point(165, 14);
            this.ctl_centro_custo_contabil_id.Name = "ctl_centro_custo_contabil_id";
            this.ctl_centro_custo_contabil_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_centro_custo_contabil_id.TabIndex = 40;
            this.ctl_centro_custo_contabil_id.Tag = "0";
            this.ctl_centro_custo_contabil_id.TextChanged += new System.EventHandler(this.ctl_centro_custo_contabil_id_TextChanged);
            this.ctl_centro_custo_contabil_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_centro_custo_contabil_id_KeyPress);
            // 
            // lbl_centro_custo_contabil_id
            // 
            this.lbl_centro_custo_contabil_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_centro_custo_contabil_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_centro_custo_contabil_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_centro_custo_contabil_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_centro_custo_contabil_id.Location = new System.Drawing.Point(6, 14);
            this.lbl_centro_custo_contabil_id.Name = "lbl_centro_custo_contabil_id";
            this.lbl_centro_custo_contabil_id.Size = new System.Drawing.Size(153, 20);
            this.lbl_centro_custo_contabil_id.TabIndex = 41;
            this.lbl_centro_custo_contabil_id.Text = "Código";
            this.lbl_centro_custo_contabil_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmCentroCustoContabilDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(637, 164);
            this.Controls.Add(this.ctl_nome_centro_custo_contabil);
            this.Controls.Add(this.lbl_nome_centro_custo_contabil);
            this.Controls.Add(this.ctl_cod_ccus);
            this.Controls.Add(this.lbl_cod_ccus);
            this.Controls.Add(this.ctl_centro_custo_contabil_id);
            this.Controls.Add(this.lbl_centro_custo_contabil_id);
            this.Name = "FrmCentroCustoContabilDetalhe";
            this.Text = "Centro de Custo Contábil";
            this.Load += new System.EventHandler(this.FrmCentroCustoContabilDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_centro_custo_contabil_id, 0);
            this.Controls.SetChildIndex(this.ctl_centro_custo_contabil_id, 0);
            this.Controls.SetChildIndex(this.lbl_cod_ccus, 0);
            this.Controls.SetChildIndex(this.ctl_cod_ccus, 0);
            this.Controls.SetChildIndex(this.lbl_nome_centro_custo_contabil, 0);
            this.Controls.SetChildIndex(this.ctl_nome_centro_custo_contabil, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox ctl_nome_centro_custo_contabil;
        private System.Windows.Forms.Label lbl_nome_centro_custo_contabil;
        private System.Windows.Forms.TextBox ctl_cod_ccus;
        private System.Windows.Forms.Label lbl_cod_ccus;
        private System.Windows.Forms.TextBox ctl_centro_custo_contabil_id;
        private System.Windows.Forms.Label lbl_centro_custo_contabil_id;
    }
}
