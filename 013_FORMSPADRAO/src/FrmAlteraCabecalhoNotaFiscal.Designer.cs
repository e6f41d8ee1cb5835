namespace FORMSPADRAO
{
    partial class FrmAlteraCabecalhoNotaFiscal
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAlteraCabecalhoNotaFiscal));
            this.txtEstado = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblModelo = new System.Windows.Forms.Label();
            this.txtModelo = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.lblNatureza = new System.Windows.Forms.Label();
            this.txtNaturezaOperacao = new System.Windows.Forms.TextBox();
            this.button6 = new System.Windows.Forms.Button();
            this.txtEntrada = new System.Windows.Forms.MaskedTextBox();
            this.txtEmissao = new System.Windows.Forms.MaskedTextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtSubSerie = new System.Windows.Forms.TextBox();
            this.txtFornecedor = new System.Windows.Forms.TextBox();
            this.txtCodFornecedor = new System.Windows.Forms.TextBox();
            this.txtNumNota = new System.Windows.Forms.TextBox();
            this.txtSerie = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblPessoa = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.ctl_indFinal = new System.Windows.Forms.ComboBox();
            this.lbl_clt_indFinal = new System.Windows.Forms.Label();
            this.ctl_tipo_frete = new System.Windows.Forms.ComboBox();
            this.lbl_tipo_frete = new System.Windows.Forms.Label();
            this.ctl_finNFe = new System.Windows.Forms.ComboBox();
            this.lbl_finNFe = new System.Windows.Forms.Label();
            this.txtCpfCnpj = new System.Windows.Forms.TextBox();
            this.ctl_operacao_presencial = new System.Windows.Forms.CheckBox();
            this.txtVendedor = new System.Windows.Forms.TextBox();
            this.ctl_vendedor_id = new System.Windows.Forms.TextBox();
            this.lbl_vendedor_id = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtEstado
            // 
            this.txtEstado.Location = new System.Drawing.Point(225, 32);
            this.txtEstado.Name = "txtEstado";
            this.txtEstado.Size = new System.Drawing.Size(31, 20);
            this.txtEstado.TabIndex = 1623;
            this.txtEstado.Visible = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(188, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 20);
            this.label2.TabIndex = 1622;
            this.label2.Text = "UF";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Visible = false;
            // 
            // lblModelo
            // 
            this.lblModelo.AutoSize = true;
            this.lblModelo.Enabled = false;
            this.lblModelo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModelo.Location = new System.Drawing.Point(691, 192);
            this.lblModelo.Name = "lblModelo";
            this.lblModelo.Size = new System.Drawing.Size(52, 13);
            this.lblModelo.TabIndex = 1628;
            this.lblModelo.Text = "lblModelo";
            this.lblModelo.Visible = false;
            // 
            // txtModelo
            // 
            this.txtModelo.Enabled = false;
            this.txtModelo.Location = new System.Drawing.Point(651, 188);
            this.txtModelo.MaxLength = 4;
            this.txtModelo.Name = "txtModelo";
            this.txtModelo.Size = new System.Drawing.Size(34, 20);
            this.txtModelo.TabIndex = 1606;
            this.txtModelo.Visible = false;
            this.txtModelo.TextChanged += new System.EventHandler(this.txtModelo_TextChanged);
            this.txtModelo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtModelo_KeyDown);
            this.txtModelo.Leave += new System.EventHandler(this.txtModelo_Leave);
            // 
            // button2
            // 
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button2.Location = new System.Drawing.Point(488, 9);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(41, 21);
            this.button2.TabIndex = 1627;
            this.button2.TabStop = false;
            this.button2.Text = "F2 ";
            this.button2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button2.UseVisualStyleBackColor = true;
            // 
            // lblNatureza
            // 
            this.lblNatureza.AutoSize = true;
            this.lblNatureza.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNatureza.Location = new System.Drawing.Point(93, 36);
            this.lblNatureza.Name = "lblNatureza";
            this.lblNatureza.Size = new System.Drawing.Size(60, 13);
            this.lblNatureza.TabIndex = 1626;
            this.lblNatureza.Text = "lblNatureza";
            // 
            // txtNaturezaOperacao
            // 
            this.txtNaturezaOperacao.Location = new System.Drawing.Point(54, 32);
            this.txtNaturezaOperacao.MaxLength = 4;
            this.txtNaturezaOperacao.Name = "txtNaturezaOperacao";
            this.txtNaturezaOperacao.Size = new System.Drawing.Size(34, 20);
            this.txtNaturezaOperacao.TabIndex = 1605;
            this.txtNaturezaOperacao.TextChanged += new System.EventHandler(this.txtNaturezaOperacao_TextChanged);
            this.txtNaturezaOperacao.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNaturezaOperacao_KeyDown);
            this.txtNaturezaOperacao.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNaturezaOperacao_KeyPress);
            this.txtNaturezaOperacao.Leave += new System.EventHandler(this.txtNaturezaOperacao_Leave);
            // 
            // button6
            // 
            this.button6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button6.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button6.Location = new System.Drawing.Point(362, 59);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(41, 21);
            this.button6.TabIndex = 1625;
            this.button6.TabStop = false;
            this.button6.Text = "F2 ";
            this.button6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button6.UseVisualStyleBackColor = true;
            // 
            // txtEntrada
            // 
            this.txtEntrada.Location = new System.Drawing.Point(636, 31);
            this.txtEntrada.Mask = "00/00/0000";
            this.txtEntrada.Name = "txtEntrada";
            this.txtEntrada.Size = new System.Drawing.Size(69, 20);
            this.txtEntrada.TabIndex = 1608;
            this.txtEntrada.ValidatingType = typeof(System.DateTime);
            // 
            // txtEmissao
            // 
            this.txtEmissao.Location = new System.Drawing.Point(561, 31);
            this.txtEmissao.Mask = "00/00/0000";
            this.txtEmissao.Name = "txtEmissao";
            this.txtEmissao.Size = new System.Drawing.Size(69, 20);
            this.txtEmissao.TabIndex = 1607;
            this.txtEmissao.ValidatingType = typeof(System.DateTime);
            // 
            // label30
            // 
            this.label30.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label30.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label30.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.ForeColor = System.Drawing.Color.Black;
            this.label30.Location = new System.Drawing.Point(445, 59);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(38, 20);
            this.label30.TabIndex = 1624;
            this.label30.Text = "Sub-S";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSubSerie
            // 
            this.txtSubSerie.Location = new System.Drawing.Point(445, 82);
            this.txtSubSerie.Name = "txtSubSerie";
            this.txtSubSerie.Size = new System.Drawing.Size(34, 20);
            this.txtSubSerie.TabIndex = 1614;
            // 
            // txtFornecedor
            // 
            this.txtFornecedor.Enabled = false;
            this.txtFornecedor.ForeColor = System.Drawing.Color.Black;
            this.txtFornecedor.Location = new System.Drawing.Point(73, 82);
            this.txtFornecedor.Name = "txtFornecedor";
            this.txtFornecedor.Size = new System.Drawing.Size(330, 20);
            this.txtFornecedor.TabIndex = 1611;
            this.txtFornecedor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFornecedor_KeyDown);
            // 
            // txtCodFornecedor
            // 
            this.txtCodFornecedor.Location = new System.Drawing.Point(5, 82);
            this.txtCodFornecedor.Name = "txtCodFornecedor";
            this.txtCodFornecedor.Size = new System.Drawing.Size(64, 20);
            this.txtCodFornecedor.TabIndex = 1610;
            this.txtCodFornecedor.TextChanged += new System.EventHandler(this.txtCodFornecedor_TextChanged);
            this.txtCodFornecedor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodFornecedor_KeyDown);
            this.txtCodFornecedor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCodFornecedor_KeyPress);
            this.txtCodFornecedor.Leave += new System.EventHandler(this.txtCodFornecedor_Leave);
            // 
            // txtNumNota
            // 
            this.txtNumNota.Location = new System.Drawing.Point(484, 82);
            this.txtNumNota.Name = "txtNumNota";
            this.txtNumNota.Size = new System.Drawing.Size(72, 20);
            this.txtNumNota.TabIndex = 1615;
            // 
            // txtSerie
            // 
            this.txtSerie.Location = new System.Drawing.Point(409, 82);
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.Size = new System.Drawing.Size(34, 20);
            this.txtSerie.TabIndex = 1613;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(561, 9);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(69, 20);
            this.label8.TabIndex = 1621;
            this.label8.Text = "Emissão";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(636, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(68, 20);
            this.label9.TabIndex = 1620;
            this.label9.Text = "Entrada";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.Enabled = false;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(651, 166);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(253, 20);
            this.label7.TabIndex = 1619;
            this.label7.Text = "Modelo";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label7.Visible = false;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(54, 9);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(433, 20);
            this.label6.TabIndex = 1618;
            this.label6.Text = "Natureza Operação";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(484, 59);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 20);
            this.label4.TabIndex = 1617;
            this.label4.Text = "Nº da Nota";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(409, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 20);
            this.label3.TabIndex = 1616;
            this.label3.Text = "Série";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPessoa
            // 
            this.lblPessoa.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblPessoa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPessoa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblPessoa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPessoa.ForeColor = System.Drawing.Color.Red;
            this.lblPessoa.Location = new System.Drawing.Point(5, 59);
            this.lblPessoa.Name = "lblPessoa";
            this.lblPessoa.Size = new System.Drawing.Size(354, 20);
            this.lblPessoa.TabIndex = 1612;
            this.lblPessoa.Text = "Fornecedor";
            this.lblPessoa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCodigo
            // 
            this.txtCodigo.Enabled = false;
            this.txtCodigo.Location = new System.Drawing.Point(5, 32);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(43, 20);
            this.txtCodigo.TabIndex = 1604;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.label1.Location = new System.Drawing.Point(5, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 20);
            this.label1.TabIndex = 1609;
            this.label1.Text = "Id. Nota";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSair
            // 
            this.btnSair.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSair.Image = ((System.Drawing.Image)(resources.GetObject("btnSair.Image")));
            this.btnSair.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSair.Location = new System.Drawing.Point(126, 170);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(93, 39);
            this.btnSair.TabIndex = 1633;
            this.btnSair.TabStop = false;
            this.btnSair.Text = "Sai&r";
            this.btnSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSalvar.Image = ((System.Drawing.Image)(resources.GetObject("btnSalvar.Image")));
            this.btnSalvar.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnSalvar.Location = new System.Drawing.Point(5, 170);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(93, 39);
            this.btnSalvar.TabIndex = 1632;
            this.btnSalvar.TabStop = false;
            this.btnSalvar.Text = "&Salvar";
            this.btnSalvar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // ctl_indFinal
            // 
            this.ctl_indFinal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_indFinal.FormattingEnabled = true;
            this.ctl_indFinal.Items.AddRange(new object[] {
            "0=Normal",
            "1=Consumidor final"});
            this.ctl_indFinal.Location = new System.Drawing.Point(722, 82);
            this.ctl_indFinal.Name = "ctl_indFinal";
            this.ctl_indFinal.Size = new System.Drawing.Size(177, 21);
            this.ctl_indFinal.TabIndex = 1635;
            // 
            // lbl_clt_indFinal
            // 
            this.lbl_clt_indFinal.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_clt_indFinal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_clt_indFinal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_clt_indFinal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_clt_indFinal.ForeColor = System.Drawing.Color.Red;
            this.lbl_clt_indFinal.Location = new System.Drawing.Point(722, 62);
            this.lbl_clt_indFinal.Name = "lbl_clt_indFinal";
            this.lbl_clt_indFinal.Size = new System.Drawing.Size(177, 20);
            this.lbl_clt_indFinal.TabIndex = 1639;
            this.lbl_clt_indFinal.Text = "Op. Consumidor Final";
            this.lbl_clt_indFinal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_tipo_frete
            // 
            this.ctl_tipo_frete.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_tipo_frete.FormattingEnabled = true;
            this.ctl_tipo_frete.Items.AddRange(new object[] {
            "0-Por Conta do Emitente",
            "1-Por Conta do Destinario",
            "2-Por Conta de Terceiros",
            "9-Sem Frete"});
            this.ctl_tipo_frete.Location = new System.Drawing.Point(721, 33);
            this.ctl_tipo_frete.Name = "ctl_tipo_frete";
            this.ctl_tipo_frete.Size = new System.Drawing.Size(178, 21);
            this.ctl_tipo_frete.TabIndex = 1636;
            // 
            // lbl_tipo_frete
            // 
            this.lbl_tipo_frete.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_tipo_frete.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_tipo_frete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_tipo_frete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_tipo_frete.ForeColor = System.Drawing.Color.Black;
            this.lbl_tipo_frete.Location = new System.Drawing.Point(722, 10);
            this.lbl_tipo_frete.Name = "lbl_tipo_frete";
            this.lbl_tipo_frete.Size = new System.Drawing.Size(177, 20);
            this.lbl_tipo_frete.TabIndex = 1638;
            this.lbl_tipo_frete.Text = "Tipo de Frete";
            this.lbl_tipo_frete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctl_finNFe
            // 
            this.ctl_finNFe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_finNFe.FormattingEnabled = true;
            this.ctl_finNFe.Items.AddRange(new object[] {
            "",
            "1 - NF-e normal;",
            "2 - NF-e complementar;",
            "3 - NF-e de ajuste;",
            "4 - Devolução de mercadoria."});
            this.ctl_finNFe.Location = new System.Drawing.Point(562, 82);
            this.ctl_finNFe.Name = "ctl_finNFe";
            this.ctl_finNFe.Size = new System.Drawing.Size(154, 21);
            this.ctl_finNFe.TabIndex = 1634;
            // 
            // lbl_finNFe
            // 
            this.lbl_finNFe.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_finNFe.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_finNFe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_finNFe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_finNFe.ForeColor = System.Drawing.Color.Red;
            this.lbl_finNFe.Location = new System.Drawing.Point(562, 62);
            this.lbl_finNFe.Name = "lbl_finNFe";
            this.lbl_finNFe.Size = new System.Drawing.Size(154, 20);
            this.lbl_finNFe.TabIndex = 1637;
            this.lbl_finNFe.Text = "Finalidade NF-e";
            this.lbl_finNFe.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCpfCnpj
            // 
            this.txtCpfCnpj.ForeColor = System.Drawing.Color.Black;
            this.txtCpfCnpj.Location = new System.Drawing.Point(562, 119);
            this.txtCpfCnpj.Name = "txtCpfCnpj";
            this.txtCpfCnpj.Size = new System.Drawing.Size(121, 20);
            this.txtCpfCnpj.TabIndex = 1640;
            this.txtCpfCnpj.Visible = false;
            // 
            // ctl_operacao_presencial
            // 
            this.ctl_operacao_presencial.AutoSize = true;
            this.ctl_operacao_presencial.Location = new System.Drawing.Point(774, 109);
            this.ctl_operacao_presencial.Name = "ctl_operacao_presencial";
            this.ctl_operacao_presencial.Size = new System.Drawing.Size(125, 17);
            this.ctl_operacao_presencial.TabIndex = 1641;
            this.ctl_operacao_presencial.Text = "Operação Presencial";
            this.ctl_operacao_presencial.UseVisualStyleBackColor = true;
            // 
            // txtVendedor
            // 
            this.txtVendedor.Enabled = false;
            this.txtVendedor.ForeColor = System.Drawing.Color.Black;
            this.txtVendedor.Location = new System.Drawing.Point(73, 128);
            this.txtVendedor.Name = "txtVendedor";
            this.txtVendedor.Size = new System.Drawing.Size(330, 20);
            this.txtVendedor.TabIndex = 1643;
            // 
            // ctl_vendedor_id
            // 
            this.ctl_vendedor_id.Location = new System.Drawing.Point(5, 128);
            this.ctl_vendedor_id.Name = "ctl_vendedor_id";
            this.ctl_vendedor_id.Size = new System.Drawing.Size(64, 20);
            this.ctl_vendedor_id.TabIndex = 1642;
            this.ctl_vendedor_id.TextChanged += new System.EventHandler(this.ctl_vendedor_id_TextChanged);
            this.ctl_vendedor_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_vendedor_id_KeyDown);
            // 
            // lbl_vendedor_id
            // 
            this.lbl_vendedor_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_vendedor_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_vendedor_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_vendedor_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_vendedor_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_vendedor_id.Location = new System.Drawing.Point(5, 105);
            this.lbl_vendedor_id.Name = "lbl_vendedor_id";
            this.lbl_vendedor_id.Size = new System.Drawing.Size(352, 20);
            this.lbl_vendedor_id.TabIndex = 1644;
            this.lbl_vendedor_id.Text = "Vendedor";
            this.lbl_vendedor_id.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button1
            // 
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.button1.Location = new System.Drawing.Point(362, 104);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(41, 21);
            this.button1.TabIndex = 1645;
            this.button1.TabStop = false;
            this.button1.Text = "F2 ";
            this.button1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // FrmAlteraCabecalhoNotaFiscal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ClientSize = new System.Drawing.Size(916, 225);
            this.ControlBox = false;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txtVendedor);
            this.Controls.Add(this.ctl_vendedor_id);
            this.Controls.Add(this.lbl_vendedor_id);
            this.Controls.Add(this.ctl_operacao_presencial);
            this.Controls.Add(this.txtCpfCnpj);
            this.Controls.Add(this.ctl_indFinal);
            this.Controls.Add(this.lbl_clt_indFinal);
            this.Controls.Add(this.ctl_tipo_frete);
            this.Controls.Add(this.lbl_tipo_frete);
            this.Controls.Add(this.ctl_finNFe);
            this.Controls.Add(this.lbl_finNFe);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.txtEstado);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblModelo);
            this.Controls.Add(this.txtModelo);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.lblNatureza);
            this.Controls.Add(this.txtNaturezaOperacao);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.txtEntrada);
            this.Controls.Add(this.txtEmissao);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.txtSubSerie);
            this.Controls.Add(this.txtFornecedor);
            this.Controls.Add(this.txtCodFornecedor);
            this.Controls.Add(this.txtNumNota);
            this.Controls.Add(this.txtSerie);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblPessoa);
            this.Controls.Add(this.txtCodigo);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.Name = "FrmAlteraCabecalhoNotaFiscal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.FrmAlteraCabecalhoNotaFiscal_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmAlteraCabecalhoNotaFiscal_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox txtEstado;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblModelo;
        private System.Windows.Forms.TextBox txtModelo;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label lblNatureza;
        private System.Windows.Forms.TextBox txtNaturezaOperacao;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.MaskedTextBox txtEntrada;
        private System.Windows.Forms.MaskedTextBox txtEmissao;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtSubSerie;
        private System.Windows.Forms.TextBox txtFornecedor;
        private System.Windows.Forms.TextBox txtCodFornecedor;
        private System.Windows.Forms.TextBox txtNumNota;
        private System.Windows.Forms.TextBox txtSerie;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblPessoa;
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button btnSair;
        public System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.ComboBox ctl_indFinal;
        private System.Windows.Forms.Label lbl_clt_indFinal;
        private System.Windows.Forms.ComboBox ctl_tipo_frete;
        private System.Windows.Forms.Label lbl_tipo_frete;
        private System.Windows.Forms.ComboBox ctl_finNFe;
        private System.Windows.Forms.Label lbl_finNFe;
        private System.Windows.Forms.TextBox txtCpfCnpj;
        private System.Windows.Forms.CheckBox ctl_operacao_presencial;
        private System.Windows.Forms.TextBox txtVendedor;
        private System.Windows.Forms.TextBox ctl_vendedor_id;
        private System.Windows.Forms.Label lbl_vendedor_id;
        private System.Windows.Forms.Button button1;
    }
}
