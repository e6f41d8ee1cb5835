namespace RESTAURANTE
{
    partial class FrmFecharContaMista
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnJuntarMesas = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.gridContaAbertas = new System.Windows.Forms.DataGridView();
            this.selecionar = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.lbl_nome_mesa = new System.Windows.Forms.Label();
            this.ctl_nome_mesa = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_conta_mesa_id = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridContaAbertas)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel1.Controls.Add(this.btnCancelar);
            this.panel1.Controls.Add(this.btnJuntarMesas);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 529);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(753, 76);
            this.panel1.TabIndex = 4;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCancelar.Location = new System.Drawing.Point(574, 6);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(161, 61);
            this.btnCancelar.TabIndex = 41;
            this.btnCancelar.TabStop = false;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnJuntarMesas
            // 
            this.btnJuntarMesas.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnJuntarMesas.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnJuntarMesas.Location = new System.Drawing.Point(3, 6);
            this.btnJuntarMesas.Name = "btnJuntarMesas";
            this.btnJuntarMesas.Size = new System.Drawing.Size(170, 61);
            this.btnJuntarMesas.TabIndex = 40;
            this.btnJuntarMesas.TabStop = false;
            this.btnJuntarMesas.Text = "Juntar Mesas";
            this.btnJuntarMesas.UseVisualStyleBackColor = true;
            this.btnJuntarMesas.Click += new System.EventHandler(this.btnJuntarMesas_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.gridContaAbertas);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(0, 46);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(750, 479);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Contas em Aberto";
            // 
            // gridContaAbertas
            // 
            this.gridContaAbertas.AllowUserToAddRows = false;
            this.gridContaAbertas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridContaAbertas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selecionar});
            this.gridContaAbertas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridContaAbertas.Location = new System.Drawing.Point(3, 22);
            this.gridContaAbertas.Name = "gridContaAbertas";
            this.gridContaAbertas.Size = new System.Drawing.Size(744, 454);
            this.gridContaAbertas.TabIndex = 0;
            this.gridContaAbertas.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridContaAbertas_CellClick);
            this.gridContaAbertas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridContaAbertas_KeyDown);
            // 
            // selecionar
            // 
            this.selecionar.HeaderText = "x";
            this.selecionar.Name = "selecionar";
            this.selecionar.ReadOnly = true;
            // 
            // lbl_nome_mesa
            // 
            this.lbl_nome_mesa.BackColor = System.Drawing.Color.Thistle;
            this.lbl_nome_mesa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_mesa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_mesa.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_mesa.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_mesa.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_nome_mesa.Location = new System.Drawing.Point(3, 9);
            this.lbl_nome_mesa.Name = "lbl_nome_mesa";
            this.lbl_nome_mesa.Size = new System.Drawing.Size(100, 31);
            this.lbl_nome_mesa.TabIndex = 1658;
            this.lbl_nome_mesa.Text = "Mesa";
            this.lbl_nome_mesa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_nome_mesa
            // 
            this.ctl_nome_mesa.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_nome_mesa.Location = new System.Drawing.Point(109, 9);
            this.ctl_nome_mesa.Name = "ctl_nome_mesa";
            this.ctl_nome_mesa.ReadOnly = true;
            this.ctl_nome_mesa.Size = new System.Drawing.Size(100, 31);
            this.ctl_nome_mesa.TabIndex = 1657;
            this.ctl_nome_mesa.TextChanged += new System.EventHandler(this.ctl_nome_mesa_TextChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Thistle;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label1.Location = new System.Drawing.Point(246, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 31);
            this.label1.TabIndex = 1659;
            this.label1.Text = "Conta";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_conta_mesa_id
            // 
            this.ctl_conta_mesa_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_conta_mesa_id.Location = new System.Drawing.Point(352, 9);
            this.ctl_conta_mesa_id.Name = "ctl_conta_mesa_id";
            this.ctl_conta_mesa_id.ReadOnly = true;
            this.ctl_conta_mesa_id.Size = new System.Drawing.Size(100, 31);
            this.ctl_conta_mesa_id.TabIndex = 1660;
            // 
            // FrmFecharContaMista
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(753, 605);
            this.ControlBox = false;
            this.Controls.Add(this.ctl_conta_mesa_id);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbl_nome_mesa);
            this.Controls.Add(this.ctl_nome_mesa);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FrmFecharContaMista";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmFecharContaMista_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmFecharContaMista_KeyDown);
            this.panel1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridContaAbertas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnJuntarMesas;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridView gridContaAbertas;
        private System.Windows.Forms.Label lbl_nome_mesa;
        private System.Windows.Forms.TextBox ctl_nome_mesa;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ctl_conta_mesa_id;
        private System.Windows.Forms.DataGridViewCheckBoxColumn selecionar;
    }
}
