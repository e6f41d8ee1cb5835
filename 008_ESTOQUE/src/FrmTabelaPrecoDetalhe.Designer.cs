using MaskedNumber;
namespace ESTOQUE
{
    partial class FrmTabelaPrecoDetalhe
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
            this.components = new System.ComponentModel.Container();
            this.lbl_percentual = new System.Windows.Forms.Label();
            this.ctl_nome = new System.Windows.Forms.TextBox();
            this.lbl_nome = new System.Windows.Forms.Label();
            this.ctl_tabela_preco_id = new System.Windows.Forms.TextBox();
            this.lbl_tabela_preco_id = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.ctl_percentual = new MaskedNumber.MaskedNumber();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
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
            this.panel1.Location = new System.Drawing.Point(1, 116);
            this.panel1.Size = new System.Drawing.Size(642, 53);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(509, 3);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Size = new System.Drawing.Size(81, 39);
            // 
            // lbl_percentual
            // 
            this.lbl_percentual.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_percentual.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_percentual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_percentual.ForeColor = System.Drawing.Color.Black;
            this.lbl_percentual.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lbl_percentual.Location = new System.Drawing.Point(43, 79);
            this.lbl_percentual.Name = "lbl_percentual";
            this.lbl_percentual.Size = new System.Drawing.Size(111, 20);
            this.lbl_percentual.TabIndex = 74;
            this.lbl_percentual.Text = "Percentual";
            this.lbl_percentual.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_nome
            // 
            this.ctl_nome.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome.Location = new System.Drawing.Point(160, 48);
            this.ctl_nome.Name = "ctl_nome";
            this.ctl_nome.Size = new System.Drawing.Size(322, 20);
            this.ctl_nome.TabIndex = 72;
            this.ctl_nome.Validating += new System.ComponentModel.CancelEventHandler(this.ctl_nome_Validating);
            // 
            // lbl_nome
            // 
            this.lbl_nome.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lbl_nome.Location = new System.Drawing.Point(43, 50);
            this.lbl_nome.Name = "lbl_nome";
            this.lbl_nome.Size = new System.Drawing.Size(111, 20);
            this.lbl_nome.TabIndex = 73;
            this.lbl_nome.Text = "Nome";
            this.lbl_nome.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_tabela_preco_id
            // 
            this.ctl_tabela_preco_id.Enabled = false;
            this.ctl_tabela_preco_id.Location = new System.Drawing.Point(160, 22);
            this.ctl_tabela_preco_id.Name = "ctl_tabela_preco_id";
            this.ctl_tabela_preco_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_tabela_preco_id.TabIndex = 70;
            this.ctl_tabela_preco_id.TextChanged += new System.EventHandler(this.ctl_tabela_preco_id_TextChanged);
            this.ctl_tabela_preco_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_tabela_preco_id_KeyPress);
            // 
            // lbl_tabela_preco_id
            // 
            this.lbl_tabela_preco_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tabela_preco_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tabela_preco_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tabela_preco_id.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lbl_tabela_preco_id.Location = new System.Drawing.Point(43, 21);
            this.lbl_tabela_preco_id.Name = "lbl_tabela_preco_id";
            this.lbl_tabela_preco_id.Size = new System.Drawing.Size(111, 20);
            this.lbl_tabela_preco_id.TabIndex = 71;
            this.lbl_tabela_preco_id.Text = "Código";
            this.lbl_tabela_preco_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // ctl_percentual
            // 
            this.ctl_percentual.CustomFormat = "0:0";
            this.ctl_percentual.Format = MaskedNumberFormat.Decimal;
            this.ctl_percentual.Location = new System.Drawing.Point(161, 79);
            this.ctl_percentual.Name = "ctl_percentual";
            this.ctl_percentual.Size = new System.Drawing.Size(77, 20);
            this.ctl_percentual.TabIndex = 75;
            this.ctl_percentual.Text = "0,00";
            this.ctl_percentual.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // FrmTabelaPrecoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(608, 166);
            this.Controls.Add(this.ctl_percentual);
            this.Controls.Add(this.lbl_percentual);
            this.Controls.Add(this.ctl_nome);
            this.Controls.Add(this.lbl_nome);
            this.Controls.Add(this.ctl_tabela_preco_id);
            this.Controls.Add(this.lbl_tabela_preco_id);
            this.Name = "FrmTabelaPrecoDetalhe";
            this.Text = "Cadastro de Tabela de Preço";
            this.Activated += new System.EventHandler(this.FrmTabelaPrecoDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmTabelaPrecoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_tabela_preco_id, 0);
            this.Controls.SetChildIndex(this.ctl_tabela_preco_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome, 0);
            this.Controls.SetChildIndex(this.ctl_nome, 0);
            this.Controls.SetChildIndex(this.lbl_percentual, 0);
            this.Controls.SetChildIndex(this.ctl_percentual, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbl_percentual;
        private System.Windows.Forms.TextBox ctl_nome;
        private System.Windows.Forms.Label lbl_nome;
        private System.Windows.Forms.TextBox ctl_tabela_preco_id;
        private System.Windows.Forms.Label lbl_tabela_preco_id;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private MaskedNumber.MaskedNumber ctl_percentual;
    }
}
