using System;
using MaskedNumber;

namespace FISCAL
{
    partial class FrmCreditoPisCofinsDetalhe
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctl_valor_pis = new MaskedNumber.MaskedNumber();
            this.lbl_valor_pis = new System.Windows.Forms.Label();
            this.lbl_credito_pis_cofins_id = new System.Windows.Forms.Label();
            this.ctl_credito_pis_cofins_id = new System.Windows.Forms.ComboBox();
            this.ctl_data_competencia = new System.Windows.Forms.MaskedTextBox();
            this.lbl_data_competencia = new System.Windows.Forms.Label();
            this.ctl_descricao = new System.Windows.Forms.TextBox();
            this.lbl_descricao = new System.Windows.Forms.Label();
            this.ctl_tipo_credito_pis_cofins_id = new System.Windows.Forms.TextBox();
            this.lbl_ajuste_apuracao_id = new System.Windows.Forms.Label();
            this.ctl_valor_cofins = new MaskedNumber.MaskedNumber();
            this.lbl_cofins = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler( this.btnNovo_Click );
            // 
            // btnSalvar
            // 
            this.btnSalvar.Click += new System.EventHandler( this.btnSalvar_Click );
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point( 1 , 247 );
            this.panel1.Size = new System.Drawing.Size( 1001 , 53 );
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point( 900 , 3 );
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler( this.btnExcluir_Click );
            // 
            // ctl_valor_pis
            //
            this.ctl_valor_pis.CustomFormat = "0:0";
            this.ctl_valor_pis.Format = MaskedNumber.MaskedNumberFormat.Currency;
            this.ctl_valor_pis.Location = new System.Drawing.Point( 125 , 121 );
            this.ctl_valor_pis.Name = "ctl_valor_pis";
            this.ctl_valor_pis.Size = new System.Drawing.Size( 87 , 20 );
            this.ctl_valor_pis.TabIndex = 117;
            this.ctl_valor_pis.Text = "0,00";
            this.ctl_valor_pis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_valor_pis
            // 
            this.lbl_valor_pis.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_valor_pis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_valor_pis.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_valor_pis.Font = new System.Drawing.Font( "Microsoft Sans Serif" , 8.25F , System.Drawing.FontStyle.Regular ,
                System.Drawing.GraphicsUnit.Point , ( (byte) ( 0 ) ) );
            this.lbl_valor_pis.ForeColor = System.Drawing.Color.Black;
            this.lbl_valor_pis.Location = new System.Drawing.Point( 6 , 121 );
            this.lbl_valor_pis.Name = "lbl_valor_pis";
            this.lbl_valor_pis.Size = new System.Drawing.Size( 113 , 20 );
            this.lbl_valor_pis.TabIndex = 122;
            this.lbl_valor_pis.Text = "Valor Pis";
            this.lbl_valor_pis.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_credito_pis_cofins_id
            // 
            this.lbl_credito_pis_cofins_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_credito_pis_cofins_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_credito_pis_cofins_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_credito_pis_cofins_id.Font = new System.Drawing.Font( "Microsoft Sans Serif" , 8.25F , System.Drawing.FontStyle.Regular ,
                System.Drawing.GraphicsUnit.Point , ( (byte) ( 0 ) ) );
            this.lbl_credito_pis_cofins_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_credito_pis_cofins_id.Location = new System.Drawing.Point( 6 , 65 );
            this.lbl_credito_pis_cofins_id.Name = "lbl_credito_pis_cofins_id";
            this.lbl_credito_pis_cofins_id.Size = new System.Drawing.Size( 113 , 20 );
            this.lbl_credito_pis_cofins_id.TabIndex = 121;
            this.lbl_credito_pis_cofins_id.Text = "Cód. Crédito";
            this.lbl_credito_pis_cofins_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_credito_pis_cofins_id
            // 
            this.ctl_credito_pis_cofins_id.FormattingEnabled = true;
            this.ctl_credito_pis_cofins_id.Location = new System.Drawing.Point( 125 , 66 );
            this.ctl_credito_pis_cofins_id.Name = "ctl_credito_pis_cofins_id";
            this.ctl_credito_pis_cofins_id.Size = new System.Drawing.Size( 877 , 21 );
            this.ctl_credito_pis_cofins_id.TabIndex = 115;
            // 
            // ctl_data_competencia
            // 
            this.ctl_data_competencia.Font = new System.Drawing.Font( "Microsoft Sans Serif" , 8.25F , System.Drawing.FontStyle.Regular ,
                System.Drawing.GraphicsUnit.Point , ( (byte) ( 0 ) ) );
            this.ctl_data_competencia.Location = new System.Drawing.Point( 125 , 40 );
            this.ctl_data_competencia.Mask = "00/00/0000";
            this.ctl_data_competencia.Name = "ctl_data_competencia";
            this.ctl_data_competencia.Size = new System.Drawing.Size( 69 , 20 );
            this.ctl_data_competencia.TabIndex = 114;
            this.ctl_data_competencia.ValidatingType = typeof( System.DateTime );
            // 
            // lbl_data_competencia
            // 
            this.lbl_data_competencia.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_competencia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_competencia.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_competencia.Font = new System.Drawing.Font( "Microsoft Sans Serif" , 8.25F , System.Drawing.FontStyle.Regular ,
                System.Drawing.GraphicsUnit.Point , ( (byte) ( 0 ) ) );
            this.lbl_data_competencia.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_competencia.Location = new System.Drawing.Point( 6 , 39 );
            this.lbl_data_competencia.Name = "lbl_data_competencia";
            this.lbl_data_competencia.Size = new System.Drawing.Size( 113 , 20 );
            this.lbl_data_competencia.TabIndex = 120;
            this.lbl_data_competencia.Text = "Data Competência";
            this.lbl_data_competencia.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_descricao
            // 
            this.ctl_descricao.BackColor = System.Drawing.Color.White;
            this.ctl_descricao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_descricao.Location = new System.Drawing.Point( 125 , 93 );
            this.ctl_descricao.MaxLength = 60;
            this.ctl_descricao.Name = "ctl_descricao";
            this.ctl_descricao.Size = new System.Drawing.Size( 448 , 20 );
            this.ctl_descricao.TabIndex = 116;
            // 
            // lbl_descricao
            // 
            this.lbl_descricao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_descricao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_descricao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_descricao.Font = new System.Drawing.Font( "Microsoft Sans Serif" , 8.25F , System.Drawing.FontStyle.Regular ,
                System.Drawing.GraphicsUnit.Point , ( (byte) ( 0 ) ) );
            this.lbl_descricao.ForeColor = System.Drawing.Color.Black;
            this.lbl_descricao.Location = new System.Drawing.Point( 6 , 92 );
            this.lbl_descricao.Name = "lbl_descricao";
            this.lbl_descricao.Size = new System.Drawing.Size( 113 , 20 );
            this.lbl_descricao.TabIndex = 119;
            this.lbl_descricao.Text = "Descrição";
            this.lbl_descricao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_tipo_credito_pis_cofins_id
            // 
            this.ctl_tipo_credito_pis_cofins_id.Enabled = false;
            this.ctl_tipo_credito_pis_cofins_id.Location = new System.Drawing.Point( 125 , 9 );
            this.ctl_tipo_credito_pis_cofins_id.Name = "ctl_tipo_credito_pis_cofins_id";
            this.ctl_tipo_credito_pis_cofins_id.Size = new System.Drawing.Size( 48 , 20 );
            this.ctl_tipo_credito_pis_cofins_id.TabIndex = 113;
            this.ctl_tipo_credito_pis_cofins_id.Tag = "0";
            this.ctl_tipo_credito_pis_cofins_id.TextChanged += new System.EventHandler( this.ctl_tipo_credito_pis_cofins_id_TextChanged );
            // 
            // lbl_ajuste_apuracao_id
            // 
            this.lbl_ajuste_apuracao_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_ajuste_apuracao_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_ajuste_apuracao_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_ajuste_apuracao_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_ajuste_apuracao_id.Location = new System.Drawing.Point( 6 , 9 );
            this.lbl_ajuste_apuracao_id.Name = "lbl_ajuste_apuracao_id";
            this.lbl_ajuste_apuracao_id.Size = new System.Drawing.Size( 113 , 20 );
            this.lbl_ajuste_apuracao_id.TabIndex = 118;
            this.lbl_ajuste_apuracao_id.Text = "Código";
            this.lbl_ajuste_apuracao_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_valor_cofins
            // 
            this.ctl_valor_cofins.CustomFormat = "0:0";
            this.ctl_valor_cofins.Format = MaskedNumber.MaskedNumberFormat.Currency;
            this.ctl_valor_cofins.Location = new System.Drawing.Point( 125 , 151 );
            this.ctl_valor_cofins.Name = "ctl_valor_cofins";
            this.ctl_valor_cofins.Size = new System.Drawing.Size( 87 , 20 );
            this.ctl_valor_cofins.TabIndex = 123;
            this.ctl_valor_cofins.Text = "0,00";
            this.ctl_valor_cofins.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl_cofins
            // 
            this.lbl_cofins.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cofins.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cofins.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cofins.Font = new System.Drawing.Font( "Microsoft Sans Serif" , 8.25F , System.Drawing.FontStyle.Regular ,
                System.Drawing.GraphicsUnit.Point , ( (byte) ( 0 ) ) );
            this.lbl_cofins.ForeColor = System.Drawing.Color.Black;
            this.lbl_cofins.Location = new System.Drawing.Point( 6 , 151 );
            this.lbl_cofins.Name = "lbl_cofins";
            this.lbl_cofins.Size = new System.Drawing.Size( 113 , 20 );
            this.lbl_cofins.TabIndex = 124;
            this.lbl_cofins.Text = "Valor Cofins";
            this.lbl_cofins.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font( "Microsoft Sans Serif" , 10F , System.Drawing.FontStyle.Regular ,
                System.Drawing.GraphicsUnit.Point , ( (byte) ( 0 ) ) );
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point( 201 , 43 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 462 , 17 );
            this.label1.TabIndex = 125;
            this.label1.Text = "Esta da deve ser do mês anterior ao que se deseja aproveitar o crédito.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font( "Microsoft Sans Serif" , 10F , System.Drawing.FontStyle.Regular ,
                System.Drawing.GraphicsUnit.Point , ( (byte) ( 0 ) ) );
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point( 6 , 185 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 666 , 20 );
            this.label2.TabIndex = 126;
            this.label2.Text = "OBS: Deverá ser feito o lançamento do valor total de Crédito inicial a ser utiliza" +
    "do nos meses subsequentes. ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.UseCompatibleTextRendering = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font( "Microsoft Sans Serif" , 10F , System.Drawing.FontStyle.Regular ,
                System.Drawing.GraphicsUnit.Point , ( (byte) ( 0 ) ) );
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point( 12 , 205 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 935 , 17 );
            this.label3.TabIndex = 127;
            this.label3.Text = "Caso o valor da contribuição seja inferior ao Crédito lançado será gerado um regi" +
    "stro automaticamente pelo sistema , referente ao Saldo Restante.";
            // 
            // FrmCreditoPisCofinsDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F , 13F );
            this.ClientSize = new System.Drawing.Size( 1006 , 297 );
            this.Controls.Add( this.label3 );
            this.Controls.Add( this.label2 );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.ctl_valor_cofins );
            this.Controls.Add( this.lbl_cofins );
            this.Controls.Add( this.ctl_valor_pis );
            this.Controls.Add( this.lbl_valor_pis );
            this.Controls.Add( this.lbl_credito_pis_cofins_id );
            this.Controls.Add( this.ctl_credito_pis_cofins_id );
            this.Controls.Add( this.ctl_data_competencia );
            this.Controls.Add( this.lbl_data_competencia );
            this.Controls.Add( this.ctl_descricao );
            this.Controls.Add( this.lbl_descricao );
            this.Controls.Add( this.ctl_tipo_credito_pis_cofins_id );
            this.Controls.Add( this.lbl_ajuste_apuracao_id );
            this.Name = "FrmCreditoPisCofinsDetalhe";
            this.Text = "Crédito PIS/COFINS";
            this.Load += new System.EventHandler( this.FrmCreditoPisCofinsDetalhe_Load );
            this.Controls.SetChildIndex( this.panel1 , 0 );
            this.Controls.SetChildIndex( this.lbl_ajuste_apuracao_id , 0 );
            this.Controls.SetChildIndex( this.ctl_tipo_credito_pis_cofins_id , 0 );
            this.Controls.SetChildIndex( this.lbl_descricao , 0 );
            this.Controls.SetChildIndex( this.ctl_descricao , 0 );
            this.Controls.SetChildIndex( this.lbl_data_competencia , 0 );
            this.Controls.SetChildIndex( this.ctl_data_competencia , 0 );
            this.Controls.SetChildIndex( this.ctl_credito_pis_cofins_id , 0 );
            this.Controls.SetChildIndex( this.lbl_credito_pis_cofins_id , 0 );
            this.Controls.SetChildIndex( this.lbl_valor_pis , 0 );
            this.Controls.SetChildIndex( this.ctl_valor_pis , 0 );
            this.Controls.SetChildIndex( this.lbl_cofins , 0 );
            this.Controls.SetChildIndex( this.ctl_valor_cofins , 0 );
            this.Controls.SetChildIndex( this.label1 , 0 );
            this.Controls.SetChildIndex( this.label2 , 0 );
            this.Controls.SetChildIndex( this.label3 , 0 );
            this.panel1.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lbl_valor_pis;
        private System.Windows.Forms.Label lbl_credito_pis_cofins_id;
        private System.Windows.Forms.ComboBox ctl_credito_pis_cofins_id;
        private System.Windows.Forms.MaskedTextBox ctl_data_competencia;
        private System.Windows.Forms.Label lbl_data_competencia;
        private System.Windows.Forms.TextBox ctl_descricao;
        private System.Windows.Forms.Label lbl_descricao;
        private System.Windows.Forms.TextBox ctl_tipo_credito_pis_cofins_id;
        private System.Windows.Forms.Label lbl_ajuste_apuracao_id;
        private System.Windows.Forms.Label lbl_cofins;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private MaskedNumber.MaskedNumber ctl_valor_pis;
        private MaskedNumber.MaskedNumber ctl_valor_cofins;
    }
}
