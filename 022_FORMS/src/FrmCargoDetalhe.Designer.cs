using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Drawing;

namespace FORMS
{
	public partial class FrmCargoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
	{
        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox ctl_nome_cargo;
		private System.Windows.Forms.Label lbl_nome_cargo;
		private System.Windows.Forms.TextBox ctl_cargo_id;
		private System.Windows.Forms.Label lbl_cargo_id;
		private ErrorProvider errorProvider1;
		private PictureBox pictureBox1;
		private Label label6;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ctl_nome_cargo = new System.Windows.Forms.TextBox();
			this.lbl_nome_cargo = new System.Windows.Forms.Label();
			this.ctl_cargo_id = new System.Windows.Forms.TextBox();
			this.lbl_cargo_id = new System.Windows.Forms.Label();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.label6 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// btnPesquisar
			// 
			this.btnPesquisar.Click += new System.EventHandler(this.btnPesquisar_Click);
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
			this.panel1.Location = new System.Drawing.Point(1, 98);
			// 
			// btnExcluir
			// 
			this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
			// 
			// ctl_nome_cargo
			// 
			this.ctl_nome_cargo.BackColor = System.Drawing.Color.White;
			this.ctl_nome_cargo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.ctl_nome_cargo.Location = new System.Drawing.Point(84, 49);
			this.ctl_nome_cargo.MaxLength=60;
			this.ctl_nome_cargo.Name = "ctl_nome_cargo";
			this.ctl_nome_cargo.Size = new System.Drawing.Size(365, 20);
			this.ctl_nome_cargo.TabIndex = 31;
			this.ctl_nome_cargo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_nome_cargo_KeyDown);
			this.ctl_nome_cargo.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_cargo_Validating);
			// 
			// lbl_nome_cargo
			// 
			this.lbl_nome_cargo.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lbl_nome_cargo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbl_nome_cargo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lbl_nome_cargo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_nome_cargo.ForeColor = System.Drawing.Color.Black;
			this.lbl_nome_cargo.Location = new System.Drawing.Point(15, 49);
			this.lbl_nome_cargo.Name = "lbl_nome_cargo";
			this.lbl_nome_cargo.Size = new System.Drawing.Size(63, 20);
			this.lbl_nome_cargo.TabIndex = 33;
			this.lbl_nome_cargo.Text = "Descrição";
			this.lbl_nome_cargo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ctl_cargo_id
			// 
			this.ctl_cargo_id.Enabled = false;
			this.ctl_cargo_id.Location = new System.Drawing.Point(84, 12);
			this.ctl_cargo_id.Name = "ctl_cargo_id";
			this.ctl_cargo_id.Size = new System.Drawing.Size(48, 20);
			this.ctl_cargo_id.TabIndex = 30;
			this.ctl_cargo_id.Tag = "0";
			this.ctl_cargo_id.TextChanged += new System.EventHandler(this.ctl_cargo_id_TextChanged);
			this.ctl_cargo_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_cargo_id_KeyPress);
			// 
			// lbl_cargo_id
			// 
			this.lbl_cargo_id.BackColor = System.Drawing.SystemColors.ControlLight;
			this.lbl_cargo_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbl_cargo_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lbl_cargo_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.lbl_cargo_id.Location = new System.Drawing.Point(15, 12);
			this.lbl_cargo_id.Name = "lbl_cargo_id";
			this.lbl_cargo_id.Size = new System.Drawing.Size(63, 20);
			this.lbl_cargo_id.TabIndex = 32;
			this.lbl_cargo_id.Text = "Código";
			this.lbl_cargo_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label6.Location = new System.Drawing.Point(413, 31);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(19, 13);
			this.label6.TabIndex = 35;
			this.label6.Text = "F2";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(430, 29);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(19, 17);
			this.pictureBox1.TabIndex = 36;
			this.pictureBox1.TabStop = false;
			// 
			// FrmCargoDetalhe
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(637, 148);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.ctl_nome_cargo);
			this.Controls.Add(this.lbl_nome_cargo);
			this.Controls.Add(this.ctl_cargo_id);
			this.Controls.Add(this.lbl_cargo_id);
			this.Name = "FrmCargoDetalhe";
			this.Text = "Cargo";
			this.Activated += new System.EventHandler(this.FrmCargoDetalhe_Activated);
			this.Load += new System.EventHandler(this.FrmCargoDetalhe_Load);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.lbl_cargo_id, 0);
			this.Controls.SetChildIndex(this.ctl_cargo_id, 0);
			this.Controls.SetChildIndex(this.lbl_nome_cargo, 0);
			this.Controls.SetChildIndex(this.ctl_nome_cargo, 0);
			this.Controls.SetChildIndex(this.label6, 0);
			this.Controls.SetChildIndex(this.pictureBox1, 0);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
