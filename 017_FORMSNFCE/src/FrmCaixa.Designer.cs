namespace FORMSNFCE
{
    partial class FrmCaixa
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bobina = new System.Windows.Forms.ListBox();
            this.lblDescricaoProduto = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.txtQuantidade = new System.Windows.Forms.TextBox();
            this.txtUnitario = new System.Windows.Forms.TextBox();
            this.txtTotalItem = new System.Windows.Forms.TextBox();
            this.imageProduto = new System.Windows.Forms.PictureBox();
            this.lblTotalGeral = new System.Windows.Forms.Label();
            this.lblMensagens = new System.Windows.Forms.Label();
            this.txtCodCliente = new System.Windows.Forms.TextBox();
            this.lblCliente = new System.Windows.Forms.Label();
            this.lblTerminal = new System.Windows.Forms.Label();
            this.lblMovimento = new System.Windows.Forms.Label();
            this.lblTurno = new System.Windows.Forms.Label();
            this.lblOperador = new System.Windows.Forms.Label();
            this.lblHoraAbertura = new System.Windows.Forms.Label();
            this.lblEstacao = new System.Windows.Forms.Label();
            this.labelStatusServico = new System.Windows.Forms.Label();
            this.lblDataHoraUltimaAtualizacao = new System.Windows.Forms.Label();
            this.lblVersao = new System.Windows.Forms.Label();
            this.lblCodVendedor = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.pic_off = new System.Windows.Forms.PictureBox();
            this.pic_on = new System.Windows.Forms.PictureBox();
            this.pic_contingencia = new System.Windows.Forms.PictureBox();
            this.pic_normal = new System.Windows.Forms.PictureBox();
            this.txtQuantidade_ultimo = new System.Windows.Forms.TextBox();
            this.txtUnitario_ultimo = new System.Windows.Forms.TextBox();
            this.txtQuantidadeConferencia = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            System.Windows.Forms.Label lblCodigo = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblQuantidade = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblUnitario = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblTotalItem = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblTotal = new System.Windows.Forms.Label();
            System.Drawing.Font fonteCampo = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold);
            System.Drawing.Font fonteRotulo = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            ((System.ComponentModel.ISupportInitialize)(this.imageProduto)).BeginInit();
            this.SuspendLayout();
            // 
            // bobina (receipt view)
            // 
            this.bobina.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bobina.Font = new System.Drawing.Font("Courier New", 9.75F);
            this.bobina.ItemHeight = 16;
            this.bobina.BackColor = System.Drawing.Color.LightYellow;
            this.bobina.Location = new System.Drawing.Point(12, 60);
            this.bobina.Name = "bobina";
            this.bobina.Size = new System.Drawing.Size(470, 580);
            this.bobina.TabStop = false;
            this.bobina.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.bobina_DrawItem);
            this.bobina.SelectedIndexChanged += new System.EventHandler(this.bobina_SelectedIndexChanged);
            // 
            // lblDescricaoProduto
            // 
            this.lblDescricaoProduto.BackColor = System.Drawing.Color.Navy;
            this.lblDescricaoProduto.Font = new System.Drawing.Font("Arial", 22F, System.Drawing.FontStyle.Bold);
            this.lblDescricaoProduto.ForeColor = System.Drawing.Color.White;
            this.lblDescricaoProduto.Location = new System.Drawing.Point(12, 8);
            this.lblDescricaoProduto.Name = "lblDescricaoProduto";
            this.lblDescricaoProduto.Size = new System.Drawing.Size(1000, 44);
            this.lblDescricaoProduto.Text = "CAIXA LIVRE";
            this.lblDescricaoProduto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // code, quantity, unit price and item total
            // 
            lblCodigo.Text = "Código"; lblCodigo.Font = fonteRotulo; lblCodigo.Location = new System.Drawing.Point(500, 60); lblCodigo.AutoSize = true;
            this.txtCodigo.Font = fonteCampo; this.txtCodigo.Location = new System.Drawing.Point(500, 80); this.txtCodigo.Size = new System.Drawing.Size(510, 38);
            this.txtCodigo.Name = "txtCodigo"; this.txtCodigo.TabIndex = 0;
            this.txtCodigo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigo_KeyDown);
            this.txtCodigo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCodigo_KeyPress);
            this.txtCodigo.TextChanged += new System.EventHandler(this.txtCodigo_TextChanged);
            lblQuantidade.Text = "Quantidade"; lblQuantidade.Font = fonteRotulo; lblQuantidade.Location = new System.Drawing.Point(500, 130); lblQuantidade.AutoSize = true;
            this.txtQuantidade.Font = fonteCampo; this.txtQuantidade.Location = new System.Drawing.Point(500, 150); this.txtQuantidade.Size = new System.Drawing.Size(160, 38);
            this.txtQuantidade.Name = "txtQuantidade"; this.txtQuantidade.Text = "1"; this.txtQuantidade.TextAlign = System.Windows.Forms.HorizontalAlignment.Right; this.txtQuantidade.TabStop = false;
            this.txtQuantidade.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQuantidade_KeyPress);
            lblUnitario.Text = "Preço Unitário"; lblUnitario.Font = fonteRotulo; lblUnitario.Location = new System.Drawing.Point(675, 130); lblUnitario.AutoSize = true;
            this.txtUnitario.Font = fonteCampo; this.txtUnitario.Location = new System.Drawing.Point(675, 150); this.txtUnitario.Size = new System.Drawing.Size(160, 38);
            this.txtUnitario.Name = "txtUnitario"; this.txtUnitario.ReadOnly = true; this.txtUnitario.TextAlign = System.Windows.Forms.HorizontalAlignment.Right; this.txtUnitario.TabStop = false;
            lblTotalItem.Text = "Total do Item"; lblTotalItem.Font = fonteRotulo; lblTotalItem.Location = new System.Drawing.Point(850, 130); lblTotalItem.AutoSize = true;
            this.txtTotalItem.Font = fonteCampo; this.txtTotalItem.Location = new System.Drawing.Point(850, 150); this.txtTotalItem.Size = new System.Drawing.Size(160, 38);
            this.txtTotalItem.Name = "txtTotalItem"; this.txtTotalItem.ReadOnly = true; this.txtTotalItem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right; this.txtTotalItem.TabStop = false;
            // 
            // imageProduto
            // 
            this.imageProduto.Location = new System.Drawing.Point(500, 200);
            this.imageProduto.Name = "imageProduto";
            this.imageProduto.Size = new System.Drawing.Size(250, 250);
            this.imageProduto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imageProduto.Click += new System.EventHandler(this.imageProduto_Click);
            // 
            // total of the sale
            // 
            lblTotal.Text = "TOTAL"; lblTotal.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold); lblTotal.Location = new System.Drawing.Point(765, 470); lblTotal.AutoSize = true;
            this.lblTotalGeral.BackColor = System.Drawing.Color.Black;
            this.lblTotalGeral.Font = new System.Drawing.Font("Arial", 36F, System.Drawing.FontStyle.Bold);
            this.lblTotalGeral.ForeColor = System.Drawing.Color.Lime;
            this.lblTotalGeral.Location = new System.Drawing.Point(765, 500);
            this.lblTotalGeral.Name = "lblTotalGeral";
            this.lblTotalGeral.Size = new System.Drawing.Size(245, 70);
            this.lblTotalGeral.Text = "0,00";
            this.lblTotalGeral.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // customer, salesperson, messages
            // 
            this.lblCliente.Font = fonteRotulo; this.lblCliente.Location = new System.Drawing.Point(500, 470); this.lblCliente.Size = new System.Drawing.Size(255, 20); this.lblCliente.Name = "lblCliente"; this.lblCliente.Text = "Cliente : Venda Balcão";
            this.txtCodCliente.Location = new System.Drawing.Point(500, 495); this.txtCodCliente.Size = new System.Drawing.Size(100, 20); this.txtCodCliente.Name = "txtCodCliente"; this.txtCodCliente.Visible = false;
            this.txtCodCliente.TextChanged += new System.EventHandler(this.txtCodCliente_TextChanged);
            this.lblCodVendedor.Font = fonteRotulo; this.lblCodVendedor.Location = new System.Drawing.Point(500, 520); this.lblCodVendedor.Size = new System.Drawing.Size(255, 20); this.lblCodVendedor.Name = "lblCodVendedor";
            this.lblMensagens.BackColor = System.Drawing.Color.LightSteelBlue;
            this.lblMensagens.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblMensagens.Location = new System.Drawing.Point(500, 585); this.lblMensagens.Size = new System.Drawing.Size(510, 55); this.lblMensagens.Name = "lblMensagens";
            this.lblMensagens.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // status line: terminal, cash day, shift, operator, station, service state, connection and emission mode
            // 
            System.Windows.Forms.Label[] status = { this.lblTerminal, this.lblMovimento, this.lblTurno, this.lblOperador, this.lblHoraAbertura, this.lblEstacao, this.labelStatusServico, this.lblDataHoraUltimaAtualizacao, this.lblVersao };
            string[] nomes = { "lblTerminal", "lblMovimento", "lblTurno", "lblOperador", "lblHoraAbertura", "lblEstacao", "labelStatusServico", "lblDataHoraUltimaAtualizacao", "lblVersao" };
            for (int i = 0; i < status.Length; i++)
            {
                status[i].Name = nomes[i];
                status[i].BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                status[i].Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
                status[i].Location = new System.Drawing.Point(12 + (i % 5) * 180, 650 + (i / 5) * 24);
                status[i].Size = new System.Drawing.Size(176, 22);
                status[i].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            }
            this.labelStatusServico.Click += new System.EventHandler(this.labelStatusServico_Click);
            System.Windows.Forms.PictureBox[] indicadores = { this.pic_on, this.pic_off, this.pic_normal, this.pic_contingencia };
            string[] nomesInd = { "pic_on", "pic_off", "pic_normal", "pic_contingencia" };
            System.Drawing.Color[] cores = { System.Drawing.Color.Lime, System.Drawing.Color.Red, System.Drawing.Color.Lime, System.Drawing.Color.Orange };
            for (int i = 0; i < indicadores.Length; i++)
            {
                ((System.ComponentModel.ISupportInitialize)(indicadores[i])).BeginInit();
                indicadores[i].Name = nomesInd[i];
                indicadores[i].BackColor = cores[i];
                indicadores[i].Location = new System.Drawing.Point(920 + (i / 2) * 46, 650);
                indicadores[i].Size = new System.Drawing.Size(40, 40);
                indicadores[i].Visible = i % 2 == 0;
                ((System.ComponentModel.ISupportInitialize)(indicadores[i])).EndInit();
            }
            this.button1.Location = new System.Drawing.Point(500, 545); this.button1.Size = new System.Drawing.Size(120, 30); this.button1.Name = "button1"; this.button1.Text = "TEF"; this.button1.TabStop = false;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // working copies of the last item, kept out of sight
            // 
            this.txtQuantidade_ultimo.Name = "txtQuantidade_ultimo"; this.txtQuantidade_ultimo.Visible = false;
            this.txtQuantidade_ultimo.TextChanged += new System.EventHandler(this.txtQuantidade_ultimo_TextChanged);
            this.txtUnitario_ultimo.Name = "txtUnitario_ultimo"; this.txtUnitario_ultimo.Visible = false;
            this.txtUnitario_ultimo.TextChanged += new System.EventHandler(this.txtUnitario_ultimo_TextChanged);
            this.txtQuantidadeConferencia.Name = "txtQuantidadeConferencia"; this.txtQuantidadeConferencia.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 60000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmCaixa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 720);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.bobina, this.lblDescricaoProduto, lblCodigo, this.txtCodigo, lblQuantidade, this.txtQuantidade,
                lblUnitario, this.txtUnitario, lblTotalItem, this.txtTotalItem, this.imageProduto, lblTotal, this.lblTotalGeral, this.lblCliente, this.txtCodCliente,
                this.lblCodVendedor, this.lblMensagens, this.button1, this.pic_on, this.pic_off, this.pic_normal, this.pic_contingencia,
                this.txtQuantidade_ultimo, this.txtUnitario_ultimo, this.txtQuantidadeConferencia });
            this.Controls.AddRange(status);
            this.KeyPreview = true;
            this.Name = "FrmCaixa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NFC-e - Frente de Caixa";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCaixa_FormClosing);
            this.Load += new System.EventHandler(this.FrmCaixa_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCaixa_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.imageProduto)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
