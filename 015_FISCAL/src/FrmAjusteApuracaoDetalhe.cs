/*
 * Detail form that creates, edits and deletes a single apuração adjustment record through
 * AjusteApuracaoBll. The disabled code box ctl_ajuste_apuracao_id holds the state for the whole
 * form. Load copies a code from the form's Tag into that box. Its TextChanged event then loads the
 * record into the other controls. When the box is empty, saving inserts a record, and when it has
 * a value, saving updates that record. Delete only runs when the box has a value. After a
 * successful save or delete the text boxes are cleared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using POJOS;
using DAO;
using BLL;
using UTEIS;
using FORMSPADRAO;
using RELATORIOS;

namespace FISCAL
{    //Classe detalhe, utilizada para cadastrar os ajustes de apuração
    public class FrmAjusteApuracaoDetalhe : FrmCadPadraoDetalhes
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MaskedTextBox ctl_data_competencia;
        private System.Windows.Forms.Label lbl_data_competencia;
        private System.Windows.Forms.TextBox ctl_descricao;
        private System.Windows.Forms.Label lbl_descricao;
        private System.Windows.Forms.TextBox ctl_ajuste_apuracao_id;
        private System.Windows.Forms.Label lbl_ajuste_apuracao_id;
        private System.Windows.Forms.ComboBox ctl_ajuste_id;
        private System.Windows.Forms.Label lbl_ajuste_id;

        /// <summary>
        /// This single business object is used for lookup, save and delete.
        /// </summary>
        AjusteApuracaoBll bll = new AjusteApuracaoBll();
        private System.Windows.Forms.Label lbl_valor;
        private MaskedNumber.MaskedNumber ctl_valor;



        public FrmAjusteApuracaoDetalhe()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Evento Load
        /// </summary>
        private void FrmAjusteApuracaoDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("ajuste_apuracao", this);
            carregaCombo();
            // The caller passes the record code in Tag. Writing it into the code box fires
            // TextChanged, which runs LocalizarRegistro. With no Tag the form stays empty for a
            // new record.
            String codigo = this.Tag != null ? this.Tag.ToString() : "";
            if (codigo != "")
            {
                this.ctl_ajuste_apuracao_id.Text = codigo;
            }
        }

        private void carregaCombo()
        {
            try
            {
                // Each combo item's value is ajuste_id and its text is "cod_ajur - desc_ajur",
                // ordered by code. The field is reassigned to the control that carregaCombo
                // returns.
                ctl_ajuste_id = UteisForms.carregaCombo("SELECT ajuste_id , cod_ajur + ' - ' + desc_ajur " + " AS desc_ajur FROM ajuste (NOLOCK) ORDER BY cod_ajur ", ctl_ajuste_id, "ajuste_id", "desc_ajur");
                ctl_ajuste_id.SelectedValue = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        private void btnSair_TextChanged(object sender, EventArgs e)
        {

        }

        private void LocalizarRegistro()
        {
            ctl_ajuste_apuracao_id.Tag = "0";
            // Localiza o Registro e joga para os controles
            try
            {
                // The id is read before limparTextBoxes runs, so the lookup uses the code as it
                // was before the fields were cleared.
                String id = ctl_ajuste_apuracao_id.Text;
                POJOS.AjusteApuracao pAjusteApuracao = null;
                UteisForms.limparTextBoxes(this);
                pAjusteApuracao = bll.LocalizarRegistro(id);
                // If no record is found, the fields stay cleared.
                if (pAjusteApuracao != null)
                {
                    this.ctl_descricao.Text = pAjusteApuracao.descricao;
                    this.ctl_data_competencia.Text = pAjusteApuracao.data_competencia.ToString();
                    this.ctl_ajuste_id.SelectedValue = pAjusteApuracao.ajuste_id;
                    ctl_valor.Text = pAjusteApuracao.valor.ToString();
                 }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Pede confirmacao para Salvar Registro e chama metodo
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // After a successful save the code box is enabled and focus goes to the date, so the
            // next entry can begin.
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                ctl_ajuste_apuracao_id.Enabled = true;
                ctl_data_competencia.Focus();
            }
        }

        /// <summary>
        /// Salvar um registro
        /// </summary>
        private bool SalvarRegistro()
        {
            POJOS.AjusteApuracao objAjusteApuracao = new POJOS.AjusteApuracao();
            // Determina se o estilo de gravação do formulário é na operação alterar ou incluir
            String stipoOper = null;// variavel auxilia no tipo da operaçao

            bool sbRetorno = false;

            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    // Verifica se o registro é uma nova inclusão ou uma alteração de um registro já existente
                    if (ctl_ajuste_apuracao_id.Text == "")
                    {
                        stipoOper = "incluir";
                    }
                    else
                    {
                        stipoOper = "alterar";
                        objAjusteApuracao.data_ultima_alteracao = UteisForms.DataServidor();
                        objAjusteApuracao.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        objAjusteApuracao.ajuste_apuracao_id = Int32.Parse(ctl_ajuste_apuracao_id.Text);
                    }	// Fim do If incluir

                    //valida a data informada na tela
                    if (UteisForms.IsDate(ctl_data_competencia.Text))
                    {
                        objAjusteApuracao.data_competencia = Convert.ToDateTime(ctl_data_competencia.Text);
                    }
                    else
                    {
                        MessageBox.Show("Data da Competência Inválida !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    objAjusteApuracao.empresa_id = UteisEmpresa.IdEmpresa;
                    objAjusteApuracao.descricao = this.ctl_descricao.Text;
                   
                     objAjusteApuracao.valor = ctl_valor.Value; //leitura do valor
                    //caso seja informado o ajuste
                    objAjusteApuracao.ajuste_id = 0;

                    if (ctl_ajuste_id.Text != "")
                    {
                         objAjusteApuracao.ajuste_id = (int)ctl_ajuste_id.SelectedValue;
                        objAjusteApuracao.data_ultima_alteracao = UteisForms.DataServidor();
                        objAjusteApuracao.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                    } 
                    objAjusteApuracao.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    

                         // The message is cleared before the call so that the catch can tell
                         // whether the business layer set one.
                         MsgErroException.MensagemException = "";
    
                    sbRetorno = bll.SalvarRegistro(objAjusteApuracao, stipoOper, this, this.Name);
                                    
                    this.Cursor = Cursors.Default;
                }
                catch (Exception ex)
                {
                    String msgErro = "";

                    // If the business layer set a message, it is shown. Otherwise the exception's
                    // own message is shown after a line break.
                    if (MsgErroException.MensagemException == "")
                    {
                        msgErro = ex.Message;

                    }

                    this.Cursor = Cursors.Default;
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + msgErro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // False when the user answers No, when the date is invalid or when an exception
            // occurs; otherwise the result of bll.SalvarRegistro.
            return sbRetorno;
        }

     


        /// <summary>
        /// Confirma exclusão 
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Delete does nothing while no record is loaded.
            if (ctl_ajuste_apuracao_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            //Exclui o registro
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_ajuste_apuracao_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    POJOS.AjusteApuracao pAjusteApuracao = new POJOS.AjusteApuracao();
                    // The id text is converted to int, and the description is sent with it. On
                    // success the fields are cleared.
                    pAjusteApuracao.ajuste_apuracao_id = Convert.ToInt32(ctl_ajuste_apuracao_id.Text);
                    pAjusteApuracao.descricao = this.ctl_descricao.Text;
                    if (bll.ExcluirRegistro(pAjusteApuracao, this.Name))
                    {
                        UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_ajuste_apuracao_id_TextChanged(object sender, EventArgs e)
        {
            // Every change to the code, whether from Load or from clearing, runs a lookup.
            LocalizarRegistro();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The code box is created disabled with Tag "0". The date box uses the mask 00/00/0000
        /// with DateTime as its validating type. The value field shows "0,00" at start.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctl_data_competencia = new System.Windows.Forms.MaskedTextBox();
            this.lbl_data_competencia = new System.Windows.Forms.Label();
            this.ctl_descricao = new System.Windows.Forms.TextBox();
            this.lbl_descricao = new System.Windows.Forms.Label();
            this.ctl_ajuste_apuracao_id = new System.Windows.Forms.TextBox();
            this.lbl_ajuste_apuracao_id = new System.Windows.Forms.Label();
            this.ctl_ajuste_id = new System.Windows.Forms.ComboBox();
            this.lbl_ajuste_id = new System.Windows.Forms.Label();
            this.lbl_valor = new System.Windows.Forms.Label();
            this.ctl_valor = new MaskedNumber.MaskedNumber();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalvar
            // 
            this.btnSalvar.TabIndex = 5;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(1, 171);
            this.panel1.Size = new System.Drawing.Size(1014, 53);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(912, 3);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_data_competencia
            // 
            this.ctl_data_competencia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_data_competencia.Location = new System.Drawing.Point(129, 47);
            this.ctl_data_competencia.Mask = "00/00/0000";
            this.ctl_data_competencia.Name = "ctl_data_competencia";
            this.ctl_data_competencia.Size = new System.Drawing.Size(69, 20);
            this.ctl_data_competencia.TabIndex = 1;
            this.ctl_data_competencia.ValidatingType = typeof(System.DateTime);
            // 
            // lbl_data_competencia
            // 
            this.lbl_data_competencia.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_data_competencia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_data_competencia.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_data_competencia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_data_competencia.ForeColor = System.Drawing.Color.Black;
            this.lbl_data_competencia.Location = new System.Drawing.Point(10, 46);
            this.lbl_data_competencia.Name = "lbl_data_competencia";
            this.lbl_data_competencia.Size = new System.Drawing.Size(113, 20);
            this.lbl_data_competencia.TabIndex = 43;
            this.lbl_data_competencia.Text = "Data Competência";
            this.lbl_data_competencia.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_descricao
            // 
            this.ctl_descricao.BackColor = System.Drawing.Color.White;
            this.ctl_descricao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_descricao.Location = new System.Drawing.Point(129, 100);
            this.ctl_descricao.MaxLength = 60;
            this.ctl_descricao.Name = "ctl_descricao";
            this.ctl_descricao.Size = new System.Drawing.Size(448, 20);
            this.ctl_descricao.TabIndex = 3;
            // 
            // lbl_descricao
            // 
            this.lbl_descricao.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_descricao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_descricao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_descricao.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_descricao.ForeColor = System.Drawing.Color.Black;
            this.lbl_descricao.Location = new System.Drawing.Point(10, 99);
            this.lbl_descricao.Name = "lbl_descricao";
            this.lbl_descricao.Size = new System.Drawing.Size(113, 20);
            this.lbl_descricao.TabIndex = 42;
            this.lbl_descricao.Text = "Descrição";
            this.lbl_descricao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_ajuste_apuracao_id
            // 
            this.ctl_ajuste_apuracao_id.Enabled = false;
            this.ctl_ajuste_apuracao_id.Location = new System.Drawing.Point(129, 16);
            this.ctl_ajuste_apuracao_id.Name = "ctl_ajuste_apuracao_id";
            this.ctl_ajuste_apuracao_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_ajuste_apuracao_id.TabIndex = 0;
            this.ctl_ajuste_apuracao_id.Tag = "0";
            this.ctl_ajuste_apuracao_id.TextChanged += new System.EventHandler(this.ctl_ajuste_apuracao_id_TextChanged);
            // 
            // lbl_ajuste_apuracao_id
            // 
            this.lbl_ajuste_apuracao_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_ajuste_apuracao_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_ajuste_apuracao_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_ajuste_apuracao_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_ajuste_apuracao_id.Location = new System.Drawing.Point(10, 16);
            this.lbl_ajuste_apuracao_id.Name = "lbl_ajuste_apuracao_id";
            this.lbl_ajuste_apuracao_id.Size = new System.Drawing.Size(113, 20);
            this.lbl_ajuste_apuracao_id.TabIndex = 41;
            this.lbl_ajuste_apuracao_id.Text = "Código";
            this.lbl_ajuste_apuracao_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_ajuste_id
            // 
            this.ctl_ajuste_id.FormattingEnabled = true;
            this.ctl_ajuste_id.Location = new System.Drawing.Point(129, 73);
            this.ctl_ajuste_id.Name = "ctl_ajuste_id";
            this.ctl_ajuste_id.Size = new System.Drawing.Size(877, 21);
            this.ctl_ajuste_id.TabIndex = 2;
            // 
            // lbl_ajuste_id
            // 
            this.lbl_ajuste_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_ajuste_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_ajuste_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_ajuste_id.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ajuste_id.ForeColor = System.Drawing.Color.Black;
            this.lbl_ajuste_id.Location = new System.Drawing.Point(10, 72);
            this.lbl_ajuste_id.Name = "lbl_ajuste_id";
            this.lbl_ajuste_id.Size = new System.Drawing.Size(113, 20);
            this.lbl_ajuste_id.TabIndex = 111;
            this.lbl_ajuste_id.Text = "Cód. Ajuste";
            this.lbl_ajuste_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_valor
            // 
            this.lbl_valor.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_valor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_valor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_valor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_valor.ForeColor = System.Drawing.Color.Black;
            this.lbl_valor.Location = new System.Drawing.Point(10, 128);
            this.lbl_valor.Name = "lbl_valor";
            this.lbl_valor.Size = new System.Drawing.Size(113, 20);
            this.lbl_valor.TabIndex = 112;
            this.lbl_valor.Text = "Valor";
            this.lbl_valor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_valor
            // 
            this.ctl_valor.CustomFormat = "0:0";
            this.ctl_valor.Format = MaskedNumber.MaskedNumberFormat.Numeric;
            this.ctl_valor.Location = new System.Drawing.Point(129, 128);
            this.ctl_valor.Name = "ctl_valor";
            this.ctl_valor.Size = new System.Drawing.Size(87, 20);
            this.ctl_valor.TabIndex = 4;
            this.ctl_valor.Text = "0,00";
            this.ctl_valor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // FrmAjusteApuracaoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1018, 221);
            this.Controls.Add(this.ctl_valor);
            this.Controls.Add(this.lbl_valor);
            this.Controls.Add(this.lbl_ajuste_id);
            this.Controls.Add(this.ctl_ajuste_id);
            this.Controls.Add(this.ctl_data_competencia);
            this.Controls.Add(this.lbl_data_competencia);
            this.Controls.Add(this.ctl_descricao);
            this.Controls.Add(this.lbl_descricao);
            this.Controls.Add(this.ctl_ajuste_apuracao_id);
            this.Controls.Add(this.lbl_ajuste_apuracao_id);
            this.Name = "FrmAjusteApuracaoDetalhe";
            this.Text = "Ajuste de Apuração - ICMS";
            this.Load += new System.EventHandler(this.FrmAjusteApuracaoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_ajuste_apuracao_id, 0);
            this.Controls.SetChildIndex(this.ctl_ajuste_apuracao_id, 0);
            this.Controls.SetChildIndex(this.lbl_descricao, 0);
            this.Controls.SetChildIndex(this.ctl_descricao, 0);
            this.Controls.SetChildIndex(this.lbl_data_competencia, 0);
            this.Controls.SetChildIndex(this.ctl_data_competencia, 0);
            this.Controls.SetChildIndex(this.ctl_ajuste_id, 0);
            this.Controls.SetChildIndex(this.lbl_ajuste_id, 0);
            this.Controls.SetChildIndex(this.lbl_valor, 0);
            this.Controls.SetChildIndex(this.ctl_valor, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }  

}
