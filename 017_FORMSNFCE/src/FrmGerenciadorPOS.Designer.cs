using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;
using POJOS;

namespace FORMSNFCE
{
    partial class FrmGerenciadorPOS
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView gridPreVenda;
        private System.Windows.Forms.DataGridView gridItensNF;
        private System.Windows.Forms.DataGridView gridFormaPagamento;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Label lblCampoTabela;
        private GroupBox groupBox1;
        private Label label3;
        private MaskedTextBox txtDataFinal;
        private MaskedTextBox txtDataInicial;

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
            this.gridPreVenda = new System.Windows.Forms.DataGridView();
            this.gridItensNF = new System.Windows.Forms.DataGridView();
            this.gridFormaPagamento = new System.Windows.Forms.DataGridView();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.lblCampoTabela = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDataFinal = new System.Windows.Forms.MaskedTextBox();
            this.txtDataInicial = new System.Windows.Forms.MaskedTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridPreVenda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItensNF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFormaPagamento)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridPreVenda
            // 
            this.gridPreVenda.AllowUserToAddRows = false;
            this.gridPreVenda.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPreVenda.Location = new System.Drawing.Point(19, 64);
            this.gridPreVenda.Name = "gridPreVenda";
            this.gridPreVenda.Size = new System.Drawing.Size(825, 268);
            this.gridPreVenda.TabIndex = 1;
            this.gridPreVenda.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPreVenda_CellClick);
            this.gridPreVenda.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPreVenda_CellDoubleClick);
            this.gridPreVenda.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridPreVenda_ColumnHeaderMouseClick);
            this.gridPreVenda.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.gridPreVenda_RowPrePaint);
            this.gridPreVenda.SelectionChanged += new System.EventHandler(this.gridPreVenda_SelectionChanged);
            this.gridPreVenda.DoubleClick += new System.EventHandler(this.gridPreVenda_DoubleClick);
            this.gridPreVenda.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridPreVenda_KeyDown);
            // 
            // gridItensNF
            // 
            this.gridItensNF.AllowUserToAddRows = false;
            this.gridItensNF.AllowUserToDeleteRows = false;
            this.gridItensNF.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridItensNF.Location = new System.Drawing.Point(19, 338);
            this.gridItensNF.Name = "gridItensNF";
            this.gridItensNF.Size = new System.Drawing.Size(517, 217);
            this.gridItensNF.TabIndex = 112;
            this.gridItensNF.TabStop = false;
            // 
            // gridFormaPagamento
            // 
            this.gridFormaPagamento.AllowUserToAddRows = false;
            this.gridFormaPagamento.AllowUserToDeleteRows = false;
            this.gridFormaPagamento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFormaPagamento.Location = new System.Drawing.Point(542, 338);
            this.gridFormaPagamento.Name = "gridFormaPagamento";
            this.gridFormaPagamento.Size = new System.Drawing.Size(302, 217);
            this.gridFormaPagamento.TabIndex = 117;
            this.gridFormaPagamento.TabStop = false;
            // 
            // btnImprimir
            // 
            this.btnImprimir.Location = new System.Drawing.Point(733, 15);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(106, 26);
            this.btnImprimir.TabIndex = 118;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Visible = false;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // lblCampoTabela
            // 
            this.lblCampoTabela.AutoSize = true;
            this.lblCampoTabela.Location = new System.Drawing.Point(130, 142);
            this.lblCampoTabela.Name = "lblCampoTabela";
            this.lblCampoTabela.Size = new System.Drawing.Size(0, 13);
            this.lblCampoTabela.TabIndex = 7;
            this.lblCampoTabela.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtDataFinal);
            this.groupBox1.Controls.Add(this.txtDataInicial);
            this.groupBox1.Location = new System.Drawing.Point(19, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 42);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Periodo";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(94, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(13, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "a";
            // 
            // txtDataFinal
            // 
            this.txtDataFinal.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDataFinal.Location = new System.Drawing.Point(111, 22);
            this.txtDataFinal.Mask = "00/00/0000";
            this.txtDataFinal.Name = "txtDataFinal";
            this.txtDataFinal.Size = new System.Drawing.Size(69, 13);
            this.txtDataFinal.TabIndex = 1;
            this.txtDataFinal.ValidatingType = typeof(System.DateTime);
            this.txtDataFinal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDataFinal_KeyDown);
            // 
            // txtDataInicial
            // 
            this.txtDataInicial.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDataInicial.Location = new System.Drawing.Point(17, 22);
            this.txtDataInicial.Mask = "00/00/0000";
            this.txtDataInicial.Name = "txtDataInicial";
            this.txtDataInicial.Size = new System.Drawing.Size(69, 13);
            this.txtDataInicial.TabIndex = 0;
            this.txtDataInicial.ValidatingType = typeof(System.DateTime);
            // 
            // FrmGerenciadorPOS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(853, 561);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblCampoTabela);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.gridFormaPagamento);
            this.Controls.Add(this.gridItensNF);
            this.Controls.Add(this.gridPreVenda);
            this.KeyPreview = true;
            this.Name = "FrmGerenciadorPOS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gerenciador POS";
            this.Load += new System.EventHandler(this.FrmPreVendaPesquisa_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPreVendaPesquisa_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridPreVenda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItensNF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFormaPagamento)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
