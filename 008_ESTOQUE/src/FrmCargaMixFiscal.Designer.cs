namespace ESTOQUE
{
    partial class FrmCargaMixFiscal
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

        private void InitializeComponent()
        {
            this.btnEnviar = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_todos = new System.Windows.Forms.RadioButton();
            this.ctl_pendentes = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnEnviar
            // 
            this.btnEnviar.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEnviar.Location = new System.Drawing.Point(290, 75);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new System.Drawing.Size(150, 42);
            this.btnEnviar.TabIndex = 1;
            this.btnEnviar.Text = "Enviar";
            this.btnEnviar.UseVisualStyleBackColor = true;
            this.btnEnviar.Click += new System.EventHandler(this.btnEnviar_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_pendentes);
            this.groupBox1.Controls.Add(this.ctl_todos);
            this.groupBox1.Location = new System.Drawing.Point(25, 17);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 100);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtro";
            // 
            // ctl_todos
            // 
            this.ctl_todos.AutoSize = true;
            this.ctl_todos.Checked = true;
            this.ctl_todos.Location = new System.Drawing.Point(25, 35);
            this.ctl_todos.Name = "ctl_todos";
            this.ctl_todos.Size = new System.Drawing.Size(55, 17);
            this.ctl_todos.TabIndex = 3;
            this.ctl_todos.TabStop = true;
            this.ctl_todos.Text = "Todos";
            this.ctl_todos.UseVisualStyleBackColor = true;
            // 
            // ctl_pendentes
            // 
            this.ctl_pendentes.AutoSize = true;
            this.ctl_pendentes.Location = new System.Drawing.Point(25, 58);
            this.ctl_pendentes.Name = "ctl_pendentes";
            this.ctl_pendentes.Size = new System.Drawing.Size(76, 17);
            this.ctl_pendentes.TabIndex = 4;
            this.ctl_pendentes.Text = "Pendentes";
            this.ctl_pendentes.UseVisualStyleBackColor = true;
            // 
            // FrmCargaMixFiscal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(578, 129);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnEnviar);
            this.Name = "FrmCargaMixFiscal";
            this.Text = "Enviar Carga - Mix Fiscal";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnEnviar;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ctl_pendentes;
        private System.Windows.Forms.RadioButton ctl_todos;
    }
}
