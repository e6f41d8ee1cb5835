namespace FARMACIA
{
    partial class FrmSNGPCRemessaDetalhe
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
            this.lbl_sngpc_remessa_id = new System.Windows.Forms.Label();
            this.ctl_sngpc_remessa_id = new System.Windows.Forms.TextBox();
            this.lbl_tipo = new System.Windows.Forms.Label();
            this.ctl_tipo = new System.Windows.Forms.TextBox();
            this.lbl_data_inicial = new System.Windows.Forms.Label();
            this.ctl_data_inicial = new System.Windows.Forms.MaskedTextBox();
            this.lbl_data_final = new System.Windows.Forms.Label();
            this.ctl_data_final = new System.Windows.Forms.MaskedTextBox();
            this.lbl_data_entrega = new System.Windows.Forms.Label();
            this.ctl_data_entrega = new System.Windows.Forms.MaskedTextBox();
            this.lbl_nome_arquivo = new System.Windows.Forms.Label();
            this.ctl_nome_arquivo = new System.Windows.Forms.TextBox();
            this.btn_gerar = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.btnPesquisar.Visible = false;
            this.btnNovo.Location = new System.Drawing.Point(5, 1);
            this.btnSalvar.Location = new System.Drawing.Point(104, 1);
            this.btnExcluir.Location = new System.Drawing.Point(203, 1);
            this.btnAuditoria.Location = new System.Drawing.Point(400, 1);
            this.btnSair.Location = new System.Drawing.Point(541, 1);
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            this.btnSalvar.Visible = false;
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            this.btn_gerar.Location = new System.Drawing.Point(104, 1);
            this.btn_gerar.Name = "btn_gerar";
            this.btn_gerar.Size = new System.Drawing.Size(93, 39);
            this.btn_gerar.Text = "&Gerar Remessa";
            this.btn_gerar.UseVisualStyleBackColor = true;
            this.btn_gerar.Click += new System.EventHandler(this.btn_gerar_Click);
            this.panel1.Controls.Add(this.btn_gerar);
            this.panel1.Location = new System.Drawing.Point(1, 130);
            this.panel1.Size = new System.Drawing.Size(637, 48);
            this.lbl_sngpc_remessa_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_sngpc_remessa_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_sngpc_remessa_id.Location = new System.Drawing.Point(12, 15);
            this.lbl_sngpc_remessa_id.Name = "lbl_sngpc_remessa_id";
            this.lbl_sngpc_remessa_id.Size = new System.Drawing.Size(105, 20);
            this.lbl_sngpc_remessa_id.Text = "Id";
            this.lbl_sngpc_remessa_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_sngpc_remessa_id.Location = new System.Drawing.Point(122, 15);
            this.ctl_sngpc_remessa_id.Name = "ctl_sngpc_remessa_id";
            this.ctl_sngpc_remessa_id.Size = new System.Drawing.Size(62, 20);
            this.ctl_sngpc_remessa_id.TabIndex = 0;
            this.ctl_sngpc_remessa_id.TextChanged += new System.EventHandler(this.ctl_sngpc_remessa_id_TextChanged);
            this.ctl_sngpc_remessa_id.Tag = "";
            this.lbl_tipo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tipo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tipo.Location = new System.Drawing.Point(300, 15);
            this.lbl_tipo.Name = "lbl_tipo";
            this.lbl_tipo.Size = new System.Drawing.Size(105, 20);
            this.lbl_tipo.Text = "Tipo";
            this.lbl_tipo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_tipo.Location = new System.Drawing.Point(410, 15);
            this.ctl_tipo.Name = "ctl_tipo";
            this.ctl_tipo.Size = new System.Drawing.Size(62, 20);
            this.ctl_tipo.TabIndex = 1;
            this.ctl_tipo.ReadOnly = true;
            this.lbl_data_inicial.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_inicial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_inicial.Location = new System.Drawing.Point(12, 42);
            this.lbl_data_inicial.Name = "lbl_data_inicial";
            this.lbl_data_inicial.Size = new System.Drawing.Size(105, 20);
            this.lbl_data_inicial.Text = "Data Inicial";
            this.lbl_data_inicial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_data_inicial.Mask = "00/00/0000";
            this.ctl_data_inicial.ValidatingType = typeof(System.DateTime);
            this.ctl_data_inicial.Location = new System.Drawing.Point(122, 42);
            this.ctl_data_inicial.Name = "ctl_data_inicial";
            this.ctl_data_inicial.Size = new System.Drawing.Size(80, 20);
            this.ctl_data_inicial.TabIndex = 2;
            this.lbl_data_final.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_final.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_final.Location = new System.Drawing.Point(300, 42);
            this.lbl_data_final.Name = "lbl_data_final";
            this.lbl_data_final.Size = new System.Drawing.Size(105, 20);
            this.lbl_data_final.Text = "Data Final";
            this.lbl_data_final.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_data_final.Mask = "00/00/0000";
            this.ctl_data_final.ValidatingType = typeof(System.DateTime);
            this.ctl_data_final.Location = new System.Drawing.Point(410, 42);
            this.ctl_data_final.Name = "ctl_data_final";
            this.ctl_data_final.Size = new System.Drawing.Size(80, 20);
            this.ctl_data_final.TabIndex = 3;
            this.lbl_data_entrega.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_entrega.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_entrega.Location = new System.Drawing.Point(12, 69);
            this.lbl_data_entrega.Name = "lbl_data_entrega";
            this.lbl_data_entrega.Size = new System.Drawing.Size(105, 20);
            this.lbl_data_entrega.Text = "Data Entrega";
            this.lbl_data_entrega.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_data_entrega.Mask = "00/00/0000";
            this.ctl_data_entrega.ValidatingType = typeof(System.DateTime);
            this.ctl_data_entrega.Location = new System.Drawing.Point(122, 69);
            this.ctl_data_entrega.Name = "ctl_data_entrega";
            this.ctl_data_entrega.Size = new System.Drawing.Size(80, 20);
            this.ctl_data_entrega.TabIndex = 4;
            this.ctl_data_entrega.ReadOnly = true;
            this.lbl_nome_arquivo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_arquivo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_arquivo.Location = new System.Drawing.Point(12, 96);
            this.lbl_nome_arquivo.Name = "lbl_nome_arquivo";
            this.lbl_nome_arquivo.Size = new System.Drawing.Size(105, 20);
            this.lbl_nome_arquivo.Text = "Arquivo";
            this.lbl_nome_arquivo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ctl_nome_arquivo.Location = new System.Drawing.Point(122, 96);
            this.ctl_nome_arquivo.Name = "ctl_nome_arquivo";
            this.ctl_nome_arquivo.Size = new System.Drawing.Size(480, 20);
            this.ctl_nome_arquivo.TabIndex = 5;
            this.ctl_nome_arquivo.ReadOnly = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 180);
            this.Controls.Add(this.lbl_sngpc_remessa_id);
            this.Controls.Add(this.ctl_sngpc_remessa_id);
            this.Controls.Add(this.lbl_tipo);
            this.Controls.Add(this.ctl_tipo);
            this.Controls.Add(this.lbl_data_inicial);
            this.Controls.Add(this.ctl_data_inicial);
            this.Controls.Add(this.lbl_data_final);
            this.Controls.Add(this.ctl_data_final);
            this.Controls.Add(this.lbl_data_entrega);
            this.Controls.Add(this.ctl_data_entrega);
            this.Controls.Add(this.lbl_nome_arquivo);
            this.Controls.Add(this.ctl_nome_arquivo);
            this.Name = "FrmSNGPCRemessaDetalhe";
            this.Text = "SNGPC - Remessa";
            this.Load += new System.EventHandler(this.FrmSNGPCRemessaDetalhe_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_sngpc_remessa_id;
        private System.Windows.Forms.TextBox ctl_sngpc_remessa_id;
        private System.Windows.Forms.Label lbl_tipo;
        private System.Windows.Forms.TextBox ctl_tipo;
        private System.Windows.Forms.Label lbl_data_inicial;
        private System.Windows.Forms.MaskedTextBox ctl_data_inicial;
        private System.Windows.Forms.Label lbl_data_final;
        private System.Windows.Forms.MaskedTextBox ctl_data_final;
        private System.Windows.Forms.Label lbl_data_entrega;
        private System.Windows.Forms.MaskedTextBox ctl_data_entrega;
        private System.Windows.Forms.Label lbl_nome_arquivo;
        private System.Windows.Forms.TextBox ctl_nome_arquivo;
        private System.Windows.Forms.Button btn_gerar;
    }
}
