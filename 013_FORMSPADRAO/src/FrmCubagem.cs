/*
 * Collects a quantity and the height, width and length dimensions, then shows a computed quantity
 * from UTEIS.UteisForms.Cubar in a read-only field. The unit code in _UnidadeMedida (M3, M2 or ML)
 * decides which dimension fields are enabled. The caller can fix the unit through the constructor,
 * or the user can pick it with the radio buttons, whose CheckedChanged handlers keep
 * _UnidadeMedida and the field states in step. The result is recomputed when focus leaves the
 * length field. Enter on the result closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FORMSPADRAO
{
    public class FrmCubagem : FORMSPADRAO.FrmFormPadrao
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbCubagem;
        private System.Windows.Forms.Label lbl_comprimento;
        private System.Windows.Forms.Label lbl_largura;
        private System.Windows.Forms.Label lbl_altura;
        private System.Windows.Forms.Label lbl_quantidade;
        private System.Windows.Forms.ComboBox ctl_unidade_medida_ult_compra_id;
        private System.Windows.Forms.Label label1;
        public MaskedNumber.MaskedNumber ctl_quantidade_calculada;
        private System.Windows.Forms.GroupBox gb_unidade_medida;
        private System.Windows.Forms.RadioButton ctl_M2;
        private System.Windows.Forms.RadioButton ctl_M3;
        public MaskedNumber.MaskedNumber ctl_comprimento;
        public MaskedNumber.MaskedNumber ctl_largura;
        public MaskedNumber.MaskedNumber ctl_altura;
        public MaskedNumber.MaskedNumber ctl_quantidade;
        private RadioButton ctl_ML;
        /// <summary>
        /// This is the unit code passed to Cubar. The constructor and the three CheckedChanged
        /// handlers are the only places that write it.
        /// </summary>
        private string _UnidadeMedida = "";

        public FrmCubagem(string UnidadeMedida)
        {
            InitializeComponent();

            _UnidadeMedida = UnidadeMedida;

            // Any non-empty code, even an unrecognised one, locks the unit group so the user
            // cannot switch units.
            if (_UnidadeMedida != "")
            {
                gb_unidade_medida.Enabled = false;
            }

            if (_UnidadeMedida == "M2")
            {
                ctl_altura.Enabled = false;
                // Checking M2 fires ctl_M2_CheckedChanged, because InitializeComponent has already
                // wired the handler. That handler also resets the height to "0,00".
                ctl_M2.Checked = true;
            }
            else if (_UnidadeMedida == "M3")
            {
                ctl_M3.Checked = true;
            }
            else if (_UnidadeMedida == "ML")
            {
                ctl_altura.Enabled = false;
                ctl_largura.Enabled = false;
                ctl_ML.Checked = true;
            }
            else
            {
                // An empty or unknown code such as "KG" falls back to M3. This matches the
                // designer default, where ctl_M3 starts checked.
                _UnidadeMedida = "M3";
            }
        }

        private void FrmCubagem_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                Dispose();
            }

            if (e.KeyCode == Keys.Return)
            {
                // Enter behaves like Tab and Shift+Enter like Shift+Tab. Focus wraps past the last
                // control and moves into nested children.
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
        }

        private void ctl_comprimento_Leave(object sender, EventArgs e)
        {
            // Arguments go in the order quantity, height, width, length, unit. Length is last in
            // the group's tab order, after quantity, height and width, so the result appears once
            // the user tabs out of it.
            ctl_quantidade_calculada.Text = UTEIS.UteisForms.Cubar(ctl_quantidade.Value, ctl_altura.Value, ctl_largura.Value, ctl_comprimento.Value, _UnidadeMedida).ToString();
        }

        private void ctl_quantidade_calculada_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter on the read-only result confirms and closes the form.
                Close();
            }
        }

        private void ctl_M3_CheckedChanged(object sender, EventArgs e)
        {
            if (ctl_M3.Checked)
            {
                // Both fields are re-enabled because M2 or ML may have disabled them earlier.
                ctl_altura.Enabled = true;
                ctl_largura.Enabled = true;
                _UnidadeMedida = "M3";
            }
        }

        private void ctl_M2_CheckedChanged(object sender, EventArgs e)
        {
            if (ctl_M2.Checked)
            {
                ctl_altura.Enabled = false;
                ctl_largura.Enabled = true;
                _UnidadeMedida = "M2";
                // The disabled height is reset so a previously typed value does not stay in the
                // field. The text uses a comma decimal separator, like the fields' initial
                // "0,000".
                ctl_altura.Text = "0,00";
            }
        }

        private void ctl_ML_CheckedChanged(object sender, EventArgs e)
        {
            if (ctl_ML.Checked)
            {
                ctl_largura.Enabled = false;
                // ML keeps only quantity and length editable, so both width and height are reset.
                ctl_largura.Text = "0,00";
                ctl_altura.Enabled = false;
                _UnidadeMedida = "ML";
                ctl_altura.Text = "0,00";
            }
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
            this.gbCubagem = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_quantidade = new MaskedNumber.MaskedNumber();
            this.ctl_comprimento = new MaskedNumber.MaskedNumber();
            this.lbl_comprimento = new System.Windows.Forms.Label();
            this.ctl_largura = new MaskedNumber.MaskedNumber();
            this.lbl_largura = new System.Windows.Forms.Label();
            this.ctl_altura = new MaskedNumber.MaskedNumber();
            this.lbl_altura = new System.Windows.Forms.Label();
            this.ctl_quantidade_calculada = new MaskedNumber.MaskedNumber();
            this.lbl_quantidade = new System.Windows.Forms.Label();
            this.ctl_unidade_medida_ult_compra_id = new System.Windows.Forms.ComboBox();
            this.gb_unidade_medida = new System.Windows.Forms.GroupBox();
            this.ctl_ML = new System.Windows.Forms.RadioButton();
            this.ctl_M2 = new System.Windows.Forms.RadioButton();
            this.ctl_M3 = new System.Windows.Forms.RadioButton();
            this.gbCubagem.SuspendLayout();
            this.gb_unidade_medida.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbCubagem
            // 
            this.gbCubagem.Controls.Add(this.label1);
            this.gbCubagem.Controls.Add(this.ctl_quantidade);
            this.gbCubagem.Controls.Add(this.ctl_comprimento);
            this.gbCubagem.Controls.Add(this.lbl_comprimento);
            this.gbCubagem.Controls.Add(this.ctl_largura);
            this.gbCubagem.Controls.Add(this.lbl_largura);
            this.gbCubagem.Controls.Add(this.ctl_altura);
            this.gbCubagem.Controls.Add(this.lbl_altura);
            this.gbCubagem.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCubagem.Location = new System.Drawing.Point(6, 73);
            this.gbCubagem.Name = "gbCubagem";
            this.gbCubagem.Size = new System.Drawing.Size(261, 173);
            this.gbCubagem.TabIndex = 0;
            this.gbCubagem.TabStop = false;
            this.gbCubagem.Text = "Cubagem";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label1.Location = new System.Drawing.Point(6, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(145, 29);
            this.label1.TabIndex = 86;
            this.label1.Text = "Quantidade";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_quantidade
            // 
            this.ctl_quantidade.BackColor = System.Drawing.Color.White;
            this.ctl_quantidade.CustomFormat = "0:0";
            this.ctl_quantidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_quantidade.Format = MaskedNumber.MaskedNumberFormat.extended;
            this.ctl_quantidade.Location = new System.Drawing.Point(165, 29);
            this.ctl_quantidade.Name = "ctl_quantidade";
            this.ctl_quantidade.Size = new System.Drawing.Size(90, 29);
            this.ctl_quantidade.TabIndex = 1;
            this.ctl_quantidade.Text = "0,000";
            this.ctl_quantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_comprimento
            // 
            this.ctl_comprimento.CustomFormat = "0:0";
            this.ctl_comprimento.Format = MaskedNumber.MaskedNumberFormat.extended;
            this.ctl_comprimento.Location = new System.Drawing.Point(165, 132);
            this.ctl_comprimento.Name = "ctl_comprimento";
            this.ctl_comprimento.Size = new System.Drawing.Size(90, 29);
            this.ctl_comprimento.TabIndex = 4;
            this.ctl_comprimento.Text = "0,000";
            this.ctl_comprimento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_comprimento.Leave += new System.EventHandler(this.ctl_comprimento_Leave);
            // 
            // lbl_comprimento
            // 
            this.lbl_comprimento.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_comprimento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_comprimento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_comprimento.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_comprimento.ForeColor = System.Drawing.Color.Black;
            this.lbl_comprimento.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_comprimento.Location = new System.Drawing.Point(6, 132);
            this.lbl_comprimento.Name = "lbl_comprimento";
            this.lbl_comprimento.Size = new System.Drawing.Size(145, 29);
            this.lbl_comprimento.TabIndex = 84;
            this.lbl_comprimento.Text = "Comprimento";
            this.lbl_comprimento.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_largura
            // 
            this.ctl_largura.CustomFormat = "0:0";
            this.ctl_largura.Format = MaskedNumber.MaskedNumberFormat.extended;
            this.ctl_largura.Location = new System.Drawing.Point(165, 98);
            this.ctl_largura.Name = "ctl_largura";
            this.ctl_largura.Size = new System.Drawing.Size(90, 29);
            this.ctl_largura.TabIndex = 3;
            this.ctl_largura.Text = "0,000";
            this.ctl_largura.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_largura
            // 
            this.lbl_largura.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_largura.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_largura.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_largura.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_largura.ForeColor = System.Drawing.Color.Black;
            this.lbl_largura.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_largura.Location = new System.Drawing.Point(6, 98);
            this.lbl_largura.Name = "lbl_largura";
            this.lbl_largura.Size = new System.Drawing.Size(145, 29);
            this.lbl_largura.TabIndex = 82;
            this.lbl_largura.Text = "Largura";
            this.lbl_largura.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_altura
            // 
            this.ctl_altura.CustomFormat = "0:0";
            this.ctl_altura.Format = MaskedNumber.MaskedNumberFormat.extended;
            this.ctl_altura.Location = new System.Drawing.Point(165, 64);
            this.ctl_altura.Name = "ctl_altura";
            this.ctl_altura.Size = new System.Drawing.Size(90, 29);
            this.ctl_altura.TabIndex = 2;
            this.ctl_altura.Text = "0,000";
            this.ctl_altura.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_altura
            // 
            this.lbl_altura.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_altura.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_altura.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_altura.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_altura.ForeColor = System.Drawing.Color.Black;
            this.lbl_altura.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_altura.Location = new System.Drawing.Point(6, 64);
            this.lbl_altura.Name = "lbl_altura";
            this.lbl_altura.Size = new System.Drawing.Size(145, 29);
            this.lbl_altura.TabIndex = 80;
            this.lbl_altura.Text = "Altura";
            this.lbl_altura.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_quantidade_calculada
            // 
            this.ctl_quantidade_calculada.BackColor = System.Drawing.Color.White;
            this.ctl_quantidade_calculada.CustomFormat = "0:0";
            this.ctl_quantidade_calculada.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_quantidade_calculada.Format = MaskedNumber.MaskedNumberFormat.extended;
            this.ctl_quantidade_calculada.Location = new System.Drawing.Point(171, 274);
            this.ctl_quantidade_calculada.Name = "ctl_quantidade_calculada";
            this.ctl_quantidade_calculada.ReadOnly = true;
            this.ctl_quantidade_calculada.Size = new System.Drawing.Size(90, 29);
            this.ctl_quantidade_calculada.TabIndex = 5;
            this.ctl_quantidade_calculada.Text = "0,000";
            this.ctl_quantidade_calculada.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ctl_quantidade_calculada.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_quantidade_calculada_KeyDown);
            // 
            // lbl_quantidade
            // 
            this.lbl_quantidade.BackColor = System.Drawing.SystemColors.Control;
            this.lbl_quantidade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_quantidade.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_quantidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_quantidade.ForeColor = System.Drawing.Color.Black;
            this.lbl_quantidade.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_quantidade.Location = new System.Drawing.Point(12, 274);
            this.lbl_quantidade.Name = "lbl_quantidade";
            this.lbl_quantidade.Size = new System.Drawing.Size(145, 29);
            this.lbl_quantidade.TabIndex = 78;
            this.lbl_quantidade.Text = "Qte Calculada";
            this.lbl_quantidade.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_unidade_medida_ult_compra_id
            // 
            this.ctl_unidade_medida_ult_compra_id.Enabled = false;
            this.ctl_unidade_medida_ult_compra_id.FormattingEnabled = true;
            this.ctl_unidade_medida_ult_compra_id.Location = new System.Drawing.Point(44, 138);
            this.ctl_unidade_medida_ult_compra_id.Name = "ctl_unidade_medida_ult_compra_id";
            this.ctl_unidade_medida_ult_compra_id.Size = new System.Drawing.Size(127, 21);
            this.ctl_unidade_medida_ult_compra_id.TabIndex = 1571;
            this.ctl_unidade_medida_ult_compra_id.Visible = false;
            // 
            // gb_unidade_medida
            // 
            this.gb_unidade_medida.Controls.Add(this.ctl_ML);
            this.gb_unidade_medida.Controls.Add(this.ctl_M2);
            this.gb_unidade_medida.Controls.Add(this.ctl_M3);
            this.gb_unidade_medida.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_unidade_medida.Location = new System.Drawing.Point(12, 6);
            this.gb_unidade_medida.Name = "gb_unidade_medida";
            this.gb_unidade_medida.Size = new System.Drawing.Size(249, 61);
            this.gb_unidade_medida.TabIndex = 1572;
            this.gb_unidade_medida.TabStop = false;
            this.gb_unidade_medida.Text = "Unidade Medida";
            // 
            // ctl_ML
            // 
            this.ctl_ML.AutoSize = true;
            this.ctl_ML.Location = new System.Drawing.Point(189, 27);
            this.ctl_ML.Name = "ctl_ML";
            this.ctl_ML.Size = new System.Drawing.Size(54, 28);
            this.ctl_ML.TabIndex = 2;
            this.ctl_ML.Text = "ML";
            this.ctl_ML.UseVisualStyleBackColor = true;
            this.ctl_ML.CheckedChanged += new System.EventHandler(this.ctl_ML_CheckedChanged);
            // 
            // ctl_M2
            // 
            this.ctl_M2.AutoSize = true;
            this.ctl_M2.Location = new System.Drawing.Point(105, 28);
            this.ctl_M2.Name = "ctl_M2";
            this.ctl_M2.Size = new System.Drawing.Size(54, 28);
            this.ctl_M2.TabIndex = 1;
            this.ctl_M2.Text = "M2";
            this.ctl_M2.UseVisualStyleBackColor = true;
            this.ctl_M2.CheckedChanged += new System.EventHandler(this.ctl_M2_CheckedChanged);
            // 
            // ctl_M3
            // 
            this.ctl_M3.AutoSize = true;
            this.ctl_M3.Checked = true;
            this.ctl_M3.Location = new System.Drawing.Point(21, 27);
            this.ctl_M3.Name = "ctl_M3";
            this.ctl_M3.Size = new System.Drawing.Size(54, 28);
            this.ctl_M3.TabIndex = 0;
            this.ctl_M3.TabStop = true;
            this.ctl_M3.Text = "M3";
            this.ctl_M3.UseVisualStyleBackColor = true;
            this.ctl_M3.CheckedChanged += new System.EventHandler(this.ctl_M3_CheckedChanged);
            // 
            // FrmCubagem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(275, 318);
            this.ControlBox = false;
            this.Controls.Add(this.gb_unidade_medida);
            this.Controls.Add(this.gbCubagem);
            this.Controls.Add(this.ctl_unidade_medida_ult_compra_id);
            this.Controls.Add(this.lbl_quantidade);
            this.Controls.Add(this.ctl_quantidade_calculada);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmCubagem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCubagem_KeyDown);
            this.gbCubagem.ResumeLayout(false);
            this.gbCubagem.PerformLayout();
            this.gb_unidade_medida.ResumeLayout(false);
            this.gb_unidade_medida.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
