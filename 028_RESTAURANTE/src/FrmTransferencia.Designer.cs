namespace RESTAURANTE
{
    partial class FrmTransferencia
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTransferencia));
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnSelecionarTodos = new System.Windows.Forms.Button();
            this.btnTranferir = new System.Windows.Forms.Button();
            this.edtDados = new System.Windows.Forms.TextBox();
            this.ctl_nome_mesa = new System.Windows.Forms.TextBox();
            this.btnMesa = new System.Windows.Forms.Button();
            this.gridContaMesaItens = new System.Windows.Forms.DataGridView();
            this.selecionar = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.bntTeclado = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridContaMesaItens)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.Transparent;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCancelar.Location = new System.Drawing.Point(550, 691);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(129, 31);
            this.btnCancelar.TabIndex = 41;
            this.btnCancelar.TabStop = false;
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnSelecionarTodos
            // 
            this.btnSelecionarTodos.BackColor = System.Drawing.Color.Transparent;
            this.btnSelecionarTodos.FlatAppearance.BorderSize = 0;
            this.btnSelecionarTodos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelecionarTodos.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelecionarTodos.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSelecionarTodos.Location = new System.Drawing.Point(151, 691);
            this.btnSelecionarTodos.Name = "btnSelecionarTodos";
            this.btnSelecionarTodos.Size = new System.Drawing.Size(139, 31);
            this.btnSelecionarTodos.TabIndex = 40;
            this.btnSelecionarTodos.TabStop = false;
            this.btnSelecionarTodos.UseVisualStyleBackColor = false;
            this.btnSelecionarTodos.Click += new System.EventHandler(this.btnSelecionarTodos_Click);
            // 
            // btnTranferir
            // 
            this.btnTranferir.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnTranferir.Location = new System.Drawing.Point(12, 661);
            this.btnTranferir.Name = "btnTranferir";
            this.btnTranferir.Size = new System.Drawing.Size(75, 61);
            this.btnTranferir.TabIndex = 39;
            this.btnTranferir.TabStop = false;
            this.btnTranferir.Text = "Transferir";
            this.btnTranferir.UseVisualStyleBackColor = true;
            this.btnTranferir.Visible = false;
            this.btnTranferir.Click += new System.EventHandler(this.btnTranferir_Click);
            // 
            // edtDados
            // 
            this.edtDados.BackColor = System.Drawing.Color.White;
            this.edtDados.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edtDados.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtDados.Location = new System.Drawing.Point(464, 271);
            this.edtDados.Name = "edtDados";
            this.edtDados.Size = new System.Drawing.Size(135, 28);
            this.edtDados.TabIndex = 0;
            this.edtDados.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.edtDados.Leave += new System.EventHandler(this.edtDados_Leave);
            // 
            // ctl_nome_mesa
            // 
            this.ctl_nome_mesa.BackColor = System.Drawing.Color.White;
            this.ctl_nome_mesa.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctl_nome_mesa.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_nome_mesa.Location = new System.Drawing.Point(235, 262);
            this.ctl_nome_mesa.Name = "ctl_nome_mesa";
            this.ctl_nome_mesa.ReadOnly = true;
            this.ctl_nome_mesa.Size = new System.Drawing.Size(135, 28);
            this.ctl_nome_mesa.TabIndex = 51;
            this.ctl_nome_mesa.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ctl_nome_mesa.TextChanged += new System.EventHandler(this.ctl_nome_mesa_TextChanged);
            // 
            // btnMesa
            // 
            this.btnMesa.BackColor = System.Drawing.Color.Transparent;
            this.btnMesa.FlatAppearance.BorderSize = 0;
            this.btnMesa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMesa.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMesa.Location = new System.Drawing.Point(312, 672);
            this.btnMesa.Name = "btnMesa";
            this.btnMesa.Size = new System.Drawing.Size(205, 50);
            this.btnMesa.TabIndex = 36;
            this.btnMesa.UseVisualStyleBackColor = false;
            this.btnMesa.Click += new System.EventHandler(this.btnMesa_Click);
            // 
            // gridContaMesaItens
            // 
            this.gridContaMesaItens.AllowUserToAddRows = false;
            this.gridContaMesaItens.AllowUserToDeleteRows = false;
            this.gridContaMesaItens.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridContaMesaItens.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridContaMesaItens.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridContaMesaItens.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selecionar});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridContaMesaItens.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridContaMesaItens.Location = new System.Drawing.Point(23, 343);
            this.gridContaMesaItens.Name = "gridContaMesaItens";
            this.gridContaMesaItens.Size = new System.Drawing.Size(781, 294);
            this.gridContaMesaItens.TabIndex = 163;
            // 
            // selecionar
            // 
            this.selecionar.HeaderText = "x";
            this.selecionar.Name = "selecionar";
            // 
            // bntTeclado
            // 
            this.bntTeclado.BackColor = System.Drawing.Color.Transparent;
            this.bntTeclado.FlatAppearance.BorderSize = 0;
            this.bntTeclado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bntTeclado.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bntTeclado.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bntTeclado.Location = new System.Drawing.Point(707, 207);
            this.bntTeclado.Name = "bntTeclado";
            this.bntTeclado.Size = new System.Drawing.Size(65, 83);
            this.bntTeclado.TabIndex = 164;
            this.bntTeclado.TabStop = false;
            this.bntTeclado.UseVisualStyleBackColor = false;
            this.bntTeclado.Click += new System.EventHandler(this.bntTeclado_Click);
            // 
            // FrmTransferencia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(816, 752);
            this.ControlBox = false;
            this.Controls.Add(this.bntTeclado);
            this.Controls.Add(this.btnSelecionarTodos);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnMesa);
            this.Controls.Add(this.gridContaMesaItens);
            this.Controls.Add(this.btnTranferir);
            this.Controls.Add(this.edtDados);
            this.Controls.Add(this.ctl_nome_mesa);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmTransferencia";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmTransferencia_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmTransferencia_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridContaMesaItens)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnSelecionarTodos;
        private System.Windows.Forms.Button btnTranferir;
        private System.Windows.Forms.TextBox ctl_nome_mesa;
        private System.Windows.Forms.Button btnMesa;
        private System.Windows.Forms.DataGridView gridContaMesaItens;
        private System.Windows.Forms.DataGridViewCheckBoxColumn selecionar;
        private System.Windows.Forms.TextBox edtDados;
        private System.Windows.Forms.Button bntTeclado;
    }
}
