using System;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmPedidoComprarImportarCotacao : System.Windows.Forms.Form
    {
        #region Código gerado pelo Windows Form Designer

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.TextBox ctl_resultado;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtPessoa;
        private System.Windows.Forms.TextBox ctl_pessoa_id;
        private System.Windows.Forms.Label label113;
        private System.Windows.Forms.Label label112;
        private System.Windows.Forms.MaskedTextBox txtDataFinal;
        private System.Windows.Forms.MaskedTextBox txtDataInicial;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.DataGridView gridItensPedido;
        private System.Windows.Forms.Button btnImportar;
        public DataGridView gridItens;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        void InitializeComponent()
        {
            
            this.ctl_resultado = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtPessoa = new System.Windows.Forms.TextBox();
            this.ctl_pessoa_id = new System.Windows.Forms.TextBox();
            this.label113 = new System.Windows.Forms.Label();
            this.label112 = new System.Windows.Forms.Label();
            this.txtDataFinal = new System.Windows.Forms.MaskedTextBox();
            this.txtDataInicial = new System.Windows.Forms.MaskedTextBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.gridItensPedido = new System.Windows.Forms.DataGridView();
            this.gridItens = new System.Windows.Forms.DataGridView();
            this.btnImportar = new System.Windows.Forms.Button();
            this.groupBox15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItensPedido)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItens)).BeginInit();
            this.SuspendLayout();
            
            // 
            // ctl_resultado
            // 
            this.ctl_resultado.Location = new System.Drawing.Point(72, 552);
            this.ctl_resultado.Name = "ctl_resultado";
            this.ctl_resultado.Size = new System.Drawing.Size(767, 20);
            this.ctl_resultado.TabIndex = 1658;
            this.ctl_resultado.Visible = false;
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label23.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.Red;
            this.label23.Location = new System.Drawing.Point(184, 26);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(394, 17);
            this.label23.TabIndex = 1650;
            this.label23.Text = "Cliente";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPessoa
            // 
            this.txtPessoa.Enabled = false;
            this.txtPessoa.ForeColor = System.Drawing.Color.Black;
            this.txtPessoa.Location = new System.Drawing.Point(247, 46);
            this.txtPessoa.Name = "txtPessoa";
            this.txtPessoa.Size = new System.Drawing.Size(330, 20);
            this.txtPessoa.TabIndex = 1645;
            // 
            // ctl_pessoa_id
            // 
            this.ctl_pessoa_id.Enabled = false;
            this.ctl_pessoa_id.Location = new System.Drawing.Point(184, 46);
            this.ctl_pessoa_id.Name = "ctl_pessoa_id";
            this.ctl_pessoa_id.Size = new System.Drawing.Size(64, 20);
            this.ctl_pessoa_id.TabIndex = 1644;
            // 
            // label113
            // 
            this.label113.AutoSize = true;
            this.label113.Location = new System.Drawing.Point(84, 19);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(29, 13);
            this.label113.TabIndex = 102;
            this.label113.Text = "Final";
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(9, 20);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(34, 13);
            this.label112.TabIndex = 101;
            this.label112.Text = "Inicial";
            // 
            // txtDataFinal
            // 
            this.txtDataFinal.Location = new System.Drawing.Point(87, 35);
            this.txtDataFinal.Mask = "00/00/0000";
            this.txtDataFinal.Name = "txtDataFinal";
            this.txtDataFinal.Size = new System.Drawing.Size(69, 20);
            this.txtDataFinal.TabIndex = 1;
            this.txtDataFinal.ValidatingType = typeof(System.DateTime);
            this.txtDataFinal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDataFinal_KeyDown);
            // 
            // txtDataInicial
            // 
            this.txtDataInicial.Location = new System.Drawing.Point(12, 35);
            this.txtDataInicial.Mask = "00/00/0000";
            this.txtDataInicial.Name = "txtDataInicial";
            this.txtDataInicial.Size = new System.Drawing.Size(69, 20);
            this.txtDataInicial.TabIndex = 0;
            this.txtDataInicial.ValidatingType = typeof(System.DateTime);
            this.txtDataInicial.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDataInicial_KeyDown);
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.label113);
            this.groupBox15.Controls.Add(this.label112);
            this.groupBox15.Controls.Add(this.txtDataFinal);
            this.groupBox15.Controls.Add(this.txtDataInicial);
            this.groupBox15.Location = new System.Drawing.Point(13, 11);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(164, 59);
            this.groupBox15.TabIndex = 0;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Período";
            // 
            // gridItensPedido
            // 
            this.gridItensPedido.AllowUserToAddRows = false;
            this.gridItensPedido.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gridItensPedido.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridItensPedido.Location = new System.Drawing.Point(1, 81);
            this.gridItensPedido.Name = "gridItensPedido";
            this.gridItensPedido.Size = new System.Drawing.Size(808, 182);
            this.gridItensPedido.TabIndex = 1668;
            this.gridItensPedido.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridItensPedido_CellDoubleClick);
            // 
            // gridItens
            // 
            this.gridItens.AllowUserToAddRows = false;
            this.gridItens.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gridItens.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridItens.Location = new System.Drawing.Point(1, 267);
            this.gridItens.Name = "gridItens";
            this.gridItens.Size = new System.Drawing.Size(808, 213);
            this.gridItens.TabIndex = 1670;
            // 
            // btnImportar
            // 
            this.btnImportar.Location = new System.Drawing.Point(12, 486);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(156, 26);
            this.btnImportar.TabIndex = 1671;
            this.btnImportar.Text = "Importar";
            this.btnImportar.UseVisualStyleBackColor = true;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // FrmPedidoComprarImportarCotacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(806, 524);
            this.Controls.Add(this.btnImportar);
            this.Controls.Add(this.gridItens);
            this.Controls.Add(this.gridItensPedido);
            this.Controls.Add(this.ctl_resultado);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.txtPessoa);
            this.Controls.Add(this.ctl_pessoa_id);
            this.Controls.Add(this.groupBox15);
            this.Name = "FrmPedidoComprarImportarCotacao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importar Cotação";
           
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItensPedido)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItens)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
