/*
 * Lets the user pick a report period with two date pickers, plus a Visualizar button and a Sair
 * button that closes the form. The controls are public fields, so the code that opens the form can
 * read the chosen dates and reach the buttons. Enter moves focus like Tab. Closing the form by any
 * route clears the shared UTEIS.UteisForms.TituloRelatorio.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FORMSPADRAO
{
    public class FrmFiltroRelatorioPeriodo : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Button btnAuditoria;
        public System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.Button btnSair;
        public System.Windows.Forms.DateTimePicker ctl_data_final;
        public System.Windows.Forms.DateTimePicker ctl_data_inicial;

        public FrmFiltroRelatorioPeriodo()
        {
            InitializeComponent();
        }

        private void FrmFiltroRelatorioPeriodo_Load(object sender, System.EventArgs e)
        {
        }

        private void btnSair_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void FrmFiltroRelatorioPeriodo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // KeyPreview is on, so this handler sees Enter before the focused picker does.
                // Shift+Enter moves backward, and focus wraps around.
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
        }

        private void FrmFiltroRelatorioPeriodo_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // This runs on every close, whether from btnSair, the window's close box or the
            // caller, so the static title is always cleared.
            UTEIS.UteisForms.TituloRelatorio = "";
        }

        private void ctl_data_final_ValueChanged(object sender, EventArgs e)
        {
            // After the first value change the picker shows a two-digit day, a two-digit month and
            // a four-digit year, separated by slashes.
            ctl_data_final.Format = DateTimePickerFormat.Custom;
            ctl_data_final.CustomFormat = "dd/MM/yyyy";
        }

        private void ctl_data_inicial_ValueChanged(object sender, EventArgs e)
        {
            ctl_data_inicial.Format = DateTimePickerFormat.Custom;
            ctl_data_inicial.CustomFormat = "dd/MM/yyyy";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFiltroRelatorioPeriodo));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ctl_data_final = new UTEIS.DataPicker();
            this.ctl_data_inicial = new UTEIS.DataPicker();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAuditoria = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ctl_data_final);
            this.groupBox2.Controls.Add(this.ctl_data_inicial);
            this.groupBox2.Location = new System.Drawing.Point(3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(212, 48);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Período";
            // 
            // ctl_data_final
            // 
            this.ctl_data_final.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ctl_data_final.Location = new System.Drawing.Point(110, 19);
            this.ctl_data_final.Name = "ctl_data_final";
            this.ctl_data_final.Size = new System.Drawing.Size(95, 20);
            this.ctl_data_final.TabIndex = 1;
            this.ctl_data_final.ValueChanged += new System.EventHandler(this.ctl_data_final_ValueChanged);
            // 
            // ctl_data_inicial
            // 
            this.ctl_data_inicial.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ctl_data_inicial.Location = new System.Drawing.Point(9, 19);
            this.ctl_data_inicial.Name = "ctl_data_inicial";
            this.ctl_data_inicial.Size = new System.Drawing.Size(95, 20);
            this.ctl_data_inicial.TabIndex = 0;
            this.ctl_data_inicial.ValueChanged += new System.EventHandler(this.ctl_data_inicial_ValueChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.Controls.Add(this.btnAuditoria);
            this.panel1.Controls.Add(this.btnSair);
            this.panel1.Location = new System.Drawing.Point(3, 690);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(489, 53);
            this.panel1.TabIndex = 15;
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAuditoria.Image = ((System.Drawing.Image)(resources.GetObject("btnAuditoria.Image")));
            this.btnAuditoria.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnAuditoria.Location = new System.Drawing.Point(6, 9);
            this.btnAuditoria.Name = "btnAuditoria";
            this.btnAuditoria.Size = new System.Drawing.Size(93, 39);
            this.btnAuditoria.TabIndex = 15;
            this.btnAuditoria.Text = "&Visualizar";
            this.btnAuditoria.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAuditoria.UseVisualStyleBackColor = true;
            // 
            // btnSair
            // 
            this.btnSair.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSair.Image = ((System.Drawing.Image)(resources.GetObject("btnSair.Image")));
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSair.Location = new System.Drawing.Point(393, 9);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(93, 39);
            this.btnSair.TabIndex = 13;
            this.btnSair.Text = "Sai&r";
            this.btnSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // FrmFiltroRelatorioPeriodo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 746);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox2);
            this.KeyPreview = true;
            this.Name = "FrmFiltroRelatorioPeriodo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFiltroRelatorioPeriodo_FormClosing);
            this.Load += new System.EventHandler(this.FrmFiltroRelatorioPeriodo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmFiltroRelatorioPeriodo_KeyDown);
            this.groupBox2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
