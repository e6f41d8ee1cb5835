using System;
namespace FORMS
{
    partial class FrmAgendadorTarefa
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
            this.btnIniciarAgendador = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnIniciarAgendador);
            this.panel1.Controls.SetChildIndex(this.btnNovo, 0);
            this.panel1.Controls.SetChildIndex(this.btnRelatorio, 0);
            this.panel1.Controls.SetChildIndex(this.btnAlteracaoGrupo, 0);
            this.panel1.Controls.SetChildIndex(this.btnBaixarSelecionados, 0);
            this.panel1.Controls.SetChildIndex(this.btnIniciarAgendador, 0);
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnIniciarAgendador
            // 
            this.btnIniciarAgendador.Location = new System.Drawing.Point(507, 6);
            this.btnIniciarAgendador.Name = "btnIniciarAgendador";
            this.btnIniciarAgendador.Size = new System.Drawing.Size(129, 39);
            this.btnIniciarAgendador.TabIndex = 184;
            this.btnIniciarAgendador.Text = "Iniciar/Reiniciar Agendador de Tarefas";
            this.btnIniciarAgendador.UseVisualStyleBackColor = true;
            this.btnIniciarAgendador.Click += new System.EventHandler(this.btnIniciarAgendador_Click);
            // 
            // FrmAgendadorTarefa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1018, 601);
            this.Name = "FrmAgendadorTarefa";
            this.Text = "FrmAgendadorTarefa";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnIniciarAgendador;
    }
}
