namespace ESTOQUE
{
    partial class FrmIbptDetalhe
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox ctl_chave;
        private System.Windows.Forms.Label lbl_chave;
        private System.Windows.Forms.TextBox ctl_tipo;
        private System.Windows.Forms.Label lbl_tipo;
        private System.Windows.Forms.TextBox ctl_ex;
        private System.Windows.Forms.Label lbl_ex;
        private System.Windows.Forms.TextBox ctl_descricao;
        private System.Windows.Forms.Label lbl_descricao;
        private System.Windows.Forms.TextBox ctl_ibpt_id;
        private System.Windows.Forms.Label lbl_versao;
        private System.Windows.Forms.Label lbl_ibpt_id;
        private System.Windows.Forms.TextBox ctl_versao;
        private System.Windows.Forms.TextBox ctl_fonte;
        private System.Windows.Forms.Label lbl_fonte;
        private System.Windows.Forms.Label lbl_vigenciainicio;
        private System.Windows.Forms.Label lbl_vigenciafim;
        private System.Windows.Forms.Label lbl_municipal;
        private System.Windows.Forms.Label lbl_importadosfederal;
        private System.Windows.Forms.Label lbl_nacionalfederal;
        private MaskedNumber.MaskedNumber ctl_nacionalfederal;
        private MaskedNumber.MaskedNumber ctl_importadosfederal;
        private MaskedNumber.MaskedNumber ctl_municipal;
        private MaskedNumber.MaskedNumber ctl_estadual;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.TextBox ctl_codigo;
        private System.Windows.Forms.Label lbl_codigo;
        private System.Windows.Forms.Label lbl_estadual;
        private System.Windows.Forms.MaskedTextBox ctl_vigenciafim;
        private System.Windows.Forms.MaskedTextBox ctl_vigenciainicio;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ctl_chave = new System.Windows.Forms.TextBox();
            lbl_chave = new System.Windows.Forms.Label();
            ctl_tipo = new System.Windows.Forms.TextBox();
            lbl_tipo = new System.Windows.Forms.Label();
            ctl_ex = new System.Windows.Forms.TextBox();
            lbl_ex = new System.Windows.Forms.Label();
            ctl_descricao = new System.Windows.Forms.TextBox();
            lbl_descricao = new System.Windows.Forms.Label();
            ctl_ibpt_id = new System.Windows.Forms.TextBox();
            lbl_versao = new System.Windows.Forms.Label();
            lbl_ibpt_id = new System.Windows.Forms.Label();
            ctl_versao = new System.Windows.Forms.TextBox();
            ctl_fonte = new System.Windows.Forms.TextBox();
            lbl_fonte = new System.Windows.Forms.Label();
            lbl_vigenciainicio = new System.Windows.Forms.Label();
            lbl_vigenciafim = new System.Windows.Forms.Label();
            lbl_municipal = new System.Windows.Forms.Label();
            lbl_estadual = new System.Windows.Forms.Label();
            lbl_importadosfederal = new System.Windows.Forms.Label();
            lbl_nacionalfederal = new System.Windows.Forms.Label();
            ctl_nacionalfederal = new MaskedNumber.MaskedNumber();
            ctl_importadosfederal = new MaskedNumber.MaskedNumber();
            ctl_municipal = new MaskedNumber.MaskedNumber();
            ctl_estadual = new MaskedNumber.MaskedNumber();
            errorProvider1 = new System.Windows.Forms.ErrorProvider(components);
            ctl_codigo = new System.Windows.Forms.TextBox();
            lbl_codigo = new System.Windows.Forms.Label();
            ctl_vigenciainicio = new System.Windows.Forms.MaskedTextBox();
            ctl_vigenciafim = new System.Windows.Forms.MaskedTextBox();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).BeginInit();
            SuspendLayout();
            // 
            // btnNovo
            // 
            btnNovo.Click += btnNovo_Click;
            // 
            // btnSalvar
            // 
            btnSalvar.Click += btnSalvar_Click;
            // 
            // panel1
            // 
            panel1.Location = new System.Drawing.Point(1, 346);
            // 
            // btnExcluir
            // 
            btnExcluir.Click += btnExcluir_Click;
            // 
            // ctl_chave
            // 
            ctl_chave.BackColor = System.Drawing.Color.White;
            ctl_chave.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            ctl_chave.Location = new System.Drawing.Point(155, 136);
            ctl_chave.MaxLength = 60;
            ctl_chave.Name = "ctl_chave";
            ctl_chave.Size = new System.Drawing.Size(609, 20);
            ctl_chave.TabIndex = 5;
            // 
            // lbl_chave
            // 
            lbl_chave.BackColor = System.Drawing.SystemColors.ControlLight;
            lbl_chave.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lbl_chave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lbl_chave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbl_chave.ForeColor = System.Drawing.Color.Black;
            lbl_chave.Location = new System.Drawing.Point(20, 136);
            lbl_chave.Name = "lbl_chave";
            lbl_chave.Size = new System.Drawing.Size(129, 20);
            lbl_chave.TabIndex = 59;
            lbl_chave.Text = "Chave";
            lbl_chave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_tipo
            // 
            ctl_tipo.BackColor = System.Drawing.Color.White;
            ctl_tipo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            ctl_tipo.Location = new System.Drawing.Point(155, 110);
            ctl_tipo.MaxLength = 2;
            ctl_tipo.Name = "ctl_tipo";
            ctl_tipo.Size = new System.Drawing.Size(93, 20);
            ctl_tipo.TabIndex = 4;
            // 
            // lbl_tipo
            // 
            lbl_tipo.BackColor = System.Drawing.SystemColors.ControlLight;
            lbl_tipo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lbl_tipo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lbl_tipo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbl_tipo.ForeColor = System.Drawing.Color.Black;
            lbl_tipo.Location = new System.Drawing.Point(20, 110);
            lbl_tipo.Name = "lbl_tipo";
            lbl_tipo.Size = new System.Drawing.Size(129, 20);
            lbl_tipo.TabIndex = 57;
            lbl_tipo.Text = "Tipo";
            lbl_tipo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_ex
            // 
            ctl_ex.BackColor = System.Drawing.Color.White;
            ctl_ex.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            ctl_ex.Location = new System.Drawing.Point(155, 84);
            ctl_ex.MaxLength = 2;
            ctl_ex.Name = "ctl_ex";
            ctl_ex.Size = new System.Drawing.Size(93, 20);
            ctl_ex.TabIndex = 3;
            // 
            // lbl_ex
            // 
            lbl_ex.BackColor = System.Drawing.SystemColors.ControlLight;
            lbl_ex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lbl_ex.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lbl_ex.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbl_ex.ForeColor = System.Drawing.Color.Black;
            lbl_ex.Location = new System.Drawing.Point(20, 84);
            lbl_ex.Name = "lbl_ex";
            lbl_ex.Size = new System.Drawing.Size(129, 20);
            lbl_ex.TabIndex = 56;
            lbl_ex.Text = "Ex";
            lbl_ex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_descricao
            // 
            ctl_descricao.BackColor = System.Drawing.Color.White;
            ctl_descricao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            ctl_descricao.Location = new System.Drawing.Point(155, 59);
            ctl_descricao.MaxLength = 1000;
            ctl_descricao.Name = "ctl_descricao";
            ctl_descricao.Size = new System.Drawing.Size(609, 20);
            ctl_descricao.TabIndex = 2;
            ctl_descricao.Validating += ctl_descricao_Validating;
            // 
            // lbl_descricao
            // 
            lbl_descricao.BackColor = System.Drawing.SystemColors.ControlLight;
            lbl_descricao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lbl_descricao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lbl_descricao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbl_descricao.ForeColor = System.Drawing.Color.Black;
            lbl_descricao.Location = new System.Drawing.Point(20, 59);
            lbl_descricao.Name = "lbl_descricao";
            lbl_descricao.Size = new System.Drawing.Size(129, 20);
            lbl_descricao.TabIndex = 55;
            lbl_descricao.Text = "Descrição";
            lbl_descricao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_ibpt_id
            // 
            ctl_ibpt_id.Enabled = false;
            ctl_ibpt_id.Location = new System.Drawing.Point(154, 10);
            ctl_ibpt_id.Name = "ctl_ibpt_id";
            ctl_ibpt_id.Size = new System.Drawing.Size(48, 20);
            ctl_ibpt_id.TabIndex = 0;
            ctl_ibpt_id.TextChanged += ctl_ibpt_id_TextChanged;
            ctl_ibpt_id.KeyPress += ctl_ibpt_id_KeyPress;
            // 
            // lbl_versao
            // 
            lbl_versao.BackColor = System.Drawing.SystemColors.ControlLight;
            lbl_versao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lbl_versao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lbl_versao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbl_versao.ForeColor = System.Drawing.Color.Black;
            lbl_versao.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            lbl_versao.Location = new System.Drawing.Point(20, 160);
            lbl_versao.Name = "lbl_versao";
            lbl_versao.Size = new System.Drawing.Size(129, 20);
            lbl_versao.TabIndex = 53;
            lbl_versao.Text = "Versão";
            lbl_versao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_ibpt_id
            // 
            lbl_ibpt_id.BackColor = System.Drawing.SystemColors.ControlLight;
            lbl_ibpt_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lbl_ibpt_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lbl_ibpt_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            lbl_ibpt_id.Location = new System.Drawing.Point(19, 10);
            lbl_ibpt_id.Name = "lbl_ibpt_id";
            lbl_ibpt_id.Size = new System.Drawing.Size(129, 20);
            lbl_ibpt_id.TabIndex = 54;
            lbl_ibpt_id.Text = "NCM";
            lbl_ibpt_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_versao
            // 
            ctl_versao.BackColor = System.Drawing.Color.White;
            ctl_versao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            ctl_versao.Location = new System.Drawing.Point(155, 160);
            ctl_versao.MaxLength = 30;
            ctl_versao.Name = "ctl_versao";
            ctl_versao.Size = new System.Drawing.Size(93, 20);
            ctl_versao.TabIndex = 6;
            // 
            // ctl_fonte
            // 
            ctl_fonte.BackColor = System.Drawing.Color.White;
            ctl_fonte.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            ctl_fonte.Location = new System.Drawing.Point(155, 186);
            ctl_fonte.MaxLength = 60;
            ctl_fonte.Name = "ctl_fonte";
            ctl_fonte.Size = new System.Drawing.Size(609, 20);
            ctl_fonte.TabIndex = 7;
            // 
            // lbl_fonte
            // 
            lbl_fonte.BackColor = System.Drawing.SystemColors.ControlLight;
            lbl_fonte.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lbl_fonte.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lbl_fonte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbl_fonte.ForeColor = System.Drawing.Color.Black;
            lbl_fonte.Location = new System.Drawing.Point(20, 186);
            lbl_fonte.Name = "lbl_fonte";
            lbl_fonte.Size = new System.Drawing.Size(129, 20);
            lbl_fonte.TabIndex = 62;
            lbl_fonte.Text = "Fonte";
            lbl_fonte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_vigenciainicio
            // 
            lbl_vigenciainicio.BackColor = System.Drawing.SystemColors.ControlLight;
            lbl_vigenciainicio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lbl_vigenciainicio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lbl_vigenciainicio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbl_vigenciainicio.ForeColor = System.Drawing.Color.Black;
            lbl_vigenciainicio.Location = new System.Drawing.Point(20, 212);
            lbl_vigenciainicio.Name = "lbl_vigenciainicio";
            lbl_vigenciainicio.Size = new System.Drawing.Size(129, 20);
            lbl_vigenciainicio.TabIndex = 65;
            lbl_vigenciainicio.Text = "Ínicio Vigência";
            lbl_vigenciainicio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_vigenciafim
            // 
            lbl_vigenciafim.BackColor = System.Drawing.SystemColors.ControlLight;
            lbl_vigenciafim.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lbl_vigenciafim.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lbl_vigenciafim.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbl_vigenciafim.ForeColor = System.Drawing.Color.Black;
            lbl_vigenciafim.Location = new System.Drawing.Point(250, 212);
            lbl_vigenciafim.Name = "lbl_vigenciafim";
            lbl_vigenciafim.Size = new System.Drawing.Size(129, 20);
            lbl_vigenciafim.TabIndex = 66;
            lbl_vigenciafim.Text = "Fim Vigência";
            lbl_vigenciafim.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_municipal
            // 
            lbl_municipal.BackColor = System.Drawing.SystemColors.ControlLight;
            lbl_municipal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lbl_municipal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lbl_municipal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbl_municipal.ForeColor = System.Drawing.Color.Black;
            lbl_municipal.Location = new System.Drawing.Point(19, 313);
            lbl_municipal.Name = "lbl_municipal";
            lbl_municipal.Size = new System.Drawing.Size(129, 20);
            lbl_municipal.TabIndex = 70;
            lbl_municipal.Text = "Municipal";
            lbl_municipal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_estadual
            // 
            lbl_estadual.BackColor = System.Drawing.SystemColors.ControlLight;
            lbl_estadual.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lbl_estadual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lbl_estadual.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbl_estadual.ForeColor = System.Drawing.Color.Black;
            lbl_estadual.Location = new System.Drawing.Point(19, 287);
            lbl_estadual.Name = "lbl_estadual";
            lbl_estadual.Size = new System.Drawing.Size(129, 20);
            lbl_estadual.TabIndex = 69;
            lbl_estadual.Text = "Estadual";
            lbl_estadual.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_importadosfederal
            // 
            lbl_importadosfederal.BackColor = System.Drawing.SystemColors.ControlLight;
            lbl_importadosfederal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lbl_importadosfederal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lbl_importadosfederal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbl_importadosfederal.ForeColor = System.Drawing.Color.Black;
            lbl_importadosfederal.Location = new System.Drawing.Point(19, 261);
            lbl_importadosfederal.Name = "lbl_importadosfederal";
            lbl_importadosfederal.Size = new System.Drawing.Size(129, 20);
            lbl_importadosfederal.TabIndex = 68;
            lbl_importadosfederal.Text = "Importados Federal";
            lbl_importadosfederal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_nacionalfederal
            // 
            lbl_nacionalfederal.BackColor = System.Drawing.SystemColors.ControlLight;
            lbl_nacionalfederal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lbl_nacionalfederal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lbl_nacionalfederal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbl_nacionalfederal.ForeColor = System.Drawing.Color.Black;
            lbl_nacionalfederal.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            lbl_nacionalfederal.Location = new System.Drawing.Point(19, 238);
            lbl_nacionalfederal.Name = "lbl_nacionalfederal";
            lbl_nacionalfederal.Size = new System.Drawing.Size(129, 20);
            lbl_nacionalfederal.TabIndex = 67;
            lbl_nacionalfederal.Text = "Nacional Federal";
            lbl_nacionalfederal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_nacionalfederal
            // 
            ctl_nacionalfederal.CustomFormat = "0:0";
            ctl_nacionalfederal.Format = MaskedNumber.MaskedNumberFormat.CustomStyle;
            ctl_nacionalfederal.Location = new System.Drawing.Point(155, 238);
            ctl_nacionalfederal.Name = "ctl_nacionalfederal";
            ctl_nacionalfederal.Size = new System.Drawing.Size(80, 20);
            ctl_nacionalfederal.TabIndex = 10;
            ctl_nacionalfederal.Text = "0,00";
            ctl_nacionalfederal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_importadosfederal
            // 
            ctl_importadosfederal.CustomFormat = "0:0";
            ctl_importadosfederal.Format = MaskedNumber.MaskedNumberFormat.CustomStyle;
            ctl_importadosfederal.Location = new System.Drawing.Point(155, 261);
            ctl_importadosfederal.Name = "ctl_importadosfederal";
            ctl_importadosfederal.Size = new System.Drawing.Size(80, 20);
            ctl_importadosfederal.TabIndex = 11;
            ctl_importadosfederal.Text = "0,00";
            ctl_importadosfederal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_municipal
            // 
            ctl_municipal.CustomFormat = "0:0";
            ctl_municipal.Format = MaskedNumber.MaskedNumberFormat.CustomStyle;
            ctl_municipal.Location = new System.Drawing.Point(154, 314);
            ctl_municipal.Name = "ctl_municipal";
            ctl_municipal.Size = new System.Drawing.Size(80, 20);
            ctl_municipal.TabIndex = 13;
            ctl_municipal.Text = "0,00";
            ctl_municipal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_estadual
            // 
            ctl_estadual.CustomFormat = "0:0";
            ctl_estadual.Format = MaskedNumber.MaskedNumberFormat.CustomStyle;
            ctl_estadual.Location = new System.Drawing.Point(155, 287);
            ctl_estadual.Name = "ctl_estadual";
            ctl_estadual.Size = new System.Drawing.Size(80, 20);
            ctl_estadual.TabIndex = 12;
            ctl_estadual.Text = "0,00";
            ctl_estadual.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            // 
            // ctl_codigo
            // 
            ctl_codigo.BackColor = System.Drawing.Color.White;
            ctl_codigo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            ctl_codigo.Location = new System.Drawing.Point(154, 33);
            ctl_codigo.MaxLength = 20;
            ctl_codigo.Name = "ctl_codigo";
            ctl_codigo.Size = new System.Drawing.Size(93, 20);
            ctl_codigo.TabIndex = 1;
            // 
            // lbl_codigo
            // 
            lbl_codigo.BackColor = System.Drawing.SystemColors.ControlLight;
            lbl_codigo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lbl_codigo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            lbl_codigo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbl_codigo.ForeColor = System.Drawing.Color.Black;
            lbl_codigo.Location = new System.Drawing.Point(19, 33);
            lbl_codigo.Name = "lbl_codigo";
            lbl_codigo.Size = new System.Drawing.Size(129, 20);
            lbl_codigo.TabIndex = 76;
            lbl_codigo.Text = "IBPT";
            lbl_codigo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_vigenciainicio
            // 
            ctl_vigenciainicio.Location = new System.Drawing.Point(154, 212);
            ctl_vigenciainicio.Mask = "00/00/0000";
            ctl_vigenciainicio.Name = "ctl_vigenciainicio";
            ctl_vigenciainicio.Size = new System.Drawing.Size(69, 20);
            ctl_vigenciainicio.TabIndex = 263;
            ctl_vigenciainicio.ValidatingType = typeof(System.DateTime);
            // 
            // ctl_vigenciafim
            // 
            ctl_vigenciafim.Location = new System.Drawing.Point(385, 213);
            ctl_vigenciafim.Mask = "00/00/0000";
            ctl_vigenciafim.Name = "ctl_vigenciafim";
            ctl_vigenciafim.Size = new System.Drawing.Size(69, 20);
            ctl_vigenciafim.TabIndex = 264;
            ctl_vigenciafim.ValidatingType = typeof(System.DateTime);
            // 
            // FrmIbptDetalhe
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ClientSize = new System.Drawing.Size(777, 396);
            Controls.Add(ctl_vigenciafim);
            Controls.Add(ctl_vigenciainicio);
            Controls.Add(ctl_codigo);
            Controls.Add(lbl_codigo);
            Controls.Add(ctl_municipal);
            Controls.Add(ctl_estadual);
            Controls.Add(ctl_importadosfederal);
            Controls.Add(ctl_nacionalfederal);
            Controls.Add(lbl_municipal);
            Controls.Add(lbl_estadual);
            Controls.Add(lbl_importadosfederal);
            Controls.Add(lbl_nacionalfederal);
            Controls.Add(lbl_vigenciafim);
            Controls.Add(lbl_vigenciainicio);
            Controls.Add(lbl_fonte);
            Controls.Add(ctl_fonte);
            Controls.Add(ctl_versao);
            Controls.Add(ctl_chave);
            Controls.Add(lbl_chave);
            Controls.Add(ctl_tipo);
            Controls.Add(lbl_tipo);
            Controls.Add(ctl_ex);
            Controls.Add(lbl_ex);
            Controls.Add(ctl_descricao);
            Controls.Add(lbl_descricao);
            Controls.Add(ctl_ibpt_id);
            Controls.Add(lbl_versao);
            Controls.Add(lbl_ibpt_id);
            Name = "FrmIbptDetalhe";
            Text = "IBPT";
            Activated += FrmIbptDetalhe_Activated;
            Load += FrmIbptDetalhe_Load;
            Controls.SetChildIndex(panel1, 0);
            Controls.SetChildIndex(lbl_ibpt_id, 0);
            Controls.SetChildIndex(lbl_versao, 0);
            Controls.SetChildIndex(ctl_ibpt_id, 0);
            Controls.SetChildIndex(lbl_descricao, 0);
            Controls.SetChildIndex(ctl_descricao, 0);
            Controls.SetChildIndex(lbl_ex, 0);
            Controls.SetChildIndex(ctl_ex, 0);
            Controls.SetChildIndex(lbl_tipo, 0);
            Controls.SetChildIndex(ctl_tipo, 0);
            Controls.SetChildIndex(lbl_chave, 0);
            Controls.SetChildIndex(ctl_chave, 0);
            Controls.SetChildIndex(ctl_versao, 0);
            Controls.SetChildIndex(ctl_fonte, 0);
            Controls.SetChildIndex(lbl_fonte, 0);
            Controls.SetChildIndex(lbl_vigenciainicio, 0);
            Controls.SetChildIndex(lbl_vigenciafim, 0);
            Controls.SetChildIndex(lbl_nacionalfederal, 0);
            Controls.SetChildIndex(lbl_importadosfederal, 0);
            Controls.SetChildIndex(lbl_estadual, 0);
            Controls.SetChildIndex(lbl_municipal, 0);
            Controls.SetChildIndex(ctl_nacionalfederal, 0);
            Controls.SetChildIndex(ctl_importadosfederal, 0);
            Controls.SetChildIndex(ctl_estadual, 0);
            Controls.SetChildIndex(ctl_municipal, 0);
            Controls.SetChildIndex(lbl_codigo, 0);
            Controls.SetChildIndex(ctl_codigo, 0);
            Controls.SetChildIndex(ctl_vigenciainicio, 0);
            Controls.SetChildIndex(ctl_vigenciafim, 0);
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)errorProvider1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
