/*
 * Edits one CentroReceita record, and the text of ctl_centro_receita_id drives the whole form.
 * Every change to that box runs LocalizarRegistro, which clears the text boxes and refills them
 * from the record found. On save, an empty id box means insert and a filled one means update. On
 * insert, cod_conta is generated by CentroReceitaBll.CodigoConta: with no parent it is the
 * generated code alone, and with a parent it is the parent code, a dot, and the generated code.
 * The static CodPai carries a parent code between this form and FrmCentroReceita, and between
 * successive saves.
 */
using POJOS;
using BLL;
using DAO;
using UTEIS;
using System;
using System.Windows.Forms;
using FORMSPADRAO;
using System.Drawing.Printing;

namespace FINANCEIRO
{
    public class FrmCentroReceitaDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Static, so it is shared by all instances and outlives any single form. FrmCentroReceita
        /// writes it before opening this form, and btnSalvar_Click reads and resets it.
        /// </summary>
        public static string CodPai { get; set; }
        private System.ComponentModel.IContainer components;
        private CentroReceitaBll bll = new CentroReceitaBll();
        private TextBox ctl_cod_conta;
        private Label lbl_cod_conta;
        private Label lbl_nome_centro_receita;
        private Label lbl_centro_receita_id;
        private TextBox ctl_nome_centro_receita;
        private TextBox ctl_centro_receita_id;
        private ComboBox ctl_codpai_conta;
        private Label lbl_codpai_conta;

        public FrmCentroReceitaDetalhe()
        {
            InitializeComponent();
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void FrmCentroReceitaDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("centro_custo", this);
            carregaCombo();
            string tag = "";
            // A null Tag is treated as empty. A non-empty Tag is written into the id box, which
            // fires TextChanged and loads that record. Otherwise the form starts blank for a new
            // record.
            tag = this.Tag == null ? "" : this.Tag.ToString();
            if (tag != "")
            {
                ctl_centro_receita_id.Text = tag;
            }
            else
            {
                btnNovo_Click(null, null);
            }
        }

        private void carregaCombo()
        {
            try
            {
                // The combo's value is cod_conta and its display text is "cod_conta - nome". The
                // returned ComboBox replaces the field reference, so later reads of
                // ctl_codpai_conta use whatever carregaCombo hands back.
                ctl_codpai_conta = UteisForms.carregaCombo("SELECT cod_conta , cod_conta + ' - ' + nome_centro_receita AS nome_centro_receita FROM centro_receita  (NOLOCK)   ORDER BY cod_conta" , ctl_codpai_conta, "cod_conta", "nome_centro_receita" ); 
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private void FrmCentroReceitaDetalhe_Activated(object sender, EventArgs e)
        {
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_nome_centro_receita.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // The boxes are cleared only when the save reports success. A "No" answer or a failed
            // save leaves the entered data in place.
            if (SalvarRegistro())
            {
                if (ctl_codpai_conta.Text != "")
                {
                    // The chosen parent is remembered before clearing, so it can be reselected for
                    // the next entry under the same parent.
                    CodPai = ctl_codpai_conta.SelectedValue.ToString();
                }
                UteisForms.limparTextBoxes(this);
                // After the reset below, CodPai is "" rather than null. Later saves therefore
                // still enter this branch and assign "" as the combo's SelectedValue.
                if (CodPai != null)
                {
                    ctl_codpai_conta.SelectedValue = CodPai;
                    CodPai = "";
                }

                ctl_nome_centro_receita.Focus();
            }
        }

        private bool SalvarRegistro()
        {
            CentroReceita centroReceita = new CentroReceita();
            String TipoSalvar = null;
            bool retorno = false;
            DialogResult Resultado;
            // The confirmation dialog comes first. If the user answers No, nothing is built and
            // retorno stays false.
            Resultado = MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

            if (Resultado == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    // An empty id means a new record; otherwise the audit fields are set and the
                    // id is parsed. Non-numeric text makes Int32.Parse throw, which is reported by
                    // the catch below.
                    if (string.IsNullOrEmpty(ctl_centro_receita_id.Text))
                    {
                        TipoSalvar = "incluir";                       
                    }
                    else
                    {
                        TipoSalvar = "alterar";

                        centroReceita.data_ultima_alteracao = UteisForms.DataServidor();
                        centroReceita.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        centroReceita.centro_receita_id = Int32.Parse(ctl_centro_receita_id.Text);
                    }
                    centroReceita.nome_centro_receita = ctl_nome_centro_receita.Text;
                    centroReceita.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    // There are three cases. New record with no parent: a generated code and an
                    // empty parent. New record with a parent: the parent code plus generated code,
                    // e.g. parent "01" and a generated "004" give "01.004". Existing record: the
                    // code already on screen is kept.
                    if (ctl_codpai_conta.Text == "" && ctl_centro_receita_id.Text == "")
                    {
                        centroReceita.cod_conta = bll.CodigoConta("", 2);
                        centroReceita.codpai_conta = "";
                    }

                    if (ctl_codpai_conta.Text != "" && ctl_centro_receita_id.Text == "")
                    {
                        centroReceita.codpai_conta = ctl_codpai_conta.SelectedValue.ToString(); ;
                        centroReceita.cod_conta = centroReceita.codpai_conta.Trim() + '.' + bll.CodigoConta(centroReceita.codpai_conta, 3);
                    }

                    if (ctl_centro_receita_id.Text != "")
                    {
                        // On update the parent is rebuilt from the combo on each save, so clearing
                        // the combo stores an empty parent code.
                        centroReceita.codpai_conta = "";
                        if (ctl_codpai_conta.Text != "")
                        {
                            centroReceita.codpai_conta = ctl_codpai_conta.SelectedValue.ToString(); ;
                        }
                        centroReceita.cod_conta = ctl_cod_conta.Text;
                    }
                    // The resulting code is shown in the box before saving, so the user sees it
                    // even if the save then fails.
                    ctl_cod_conta.Text = centroReceita.cod_conta;
                    // This is reset so the catch can tell whether the BLL set its own message. If
                    // it did, that message is shown alone; if not, e.Message is shown instead.
                    MsgErroException.MensagemException = "";

                    retorno = bll.SalvarRegistro(centroReceita, TipoSalvar, this, this.Name);
                }
                catch (Exception e)
                {
                    string msgErro = "";
                    if (MsgErroException.MensagemException == "")
                    {
                        msgErro = e.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + msgErro, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            return retorno;
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Deletion is offered only when a record is loaded, that is, when the id box is
            // non-empty.
            if (ctl_centro_receita_id.Text != "")
            {
                excluirRegistro();
            }
        }


        private void excluirRegistro()
        {
            try
            {
                DialogResult Resultado = MessageBox.Show("Confirma a exclusão do Registro " + ctl_centro_receita_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (Resultado == System.Windows.Forms.DialogResult.Yes)
                {
                    CentroReceita centroReceita = new CentroReceita();
                    centroReceita.centro_receita_id = Convert.ToInt32(ctl_centro_receita_id.Text);
                    centroReceita.nome_centro_receita = ctl_nome_centro_receita.Text;
                    centroReceita.cod_conta = ctl_cod_conta.Text;
                    
                    // The boxes are cleared only when the BLL reports the delete succeeded.
                    if (bll.ExcluirRegistro(centroReceita, this.Name)) 
                    {
                        UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ctl_centro_receita_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // Tag is "0" while the lookup runs and goes back to "" only when it ends without an
            // exception. If an exception occurs, it stays "0".
            ctl_centro_receita_id.Tag = "0";
            try
            {
                // The id text is captured before limparTextBoxes runs, so the lookup uses the
                // value that triggered the event.
                string stringLocalizar = ctl_centro_receita_id.Text;
                CentroReceita centroTeste = null;
                UteisForms.limparTextBoxes(this);
                centroTeste = bll.LocalizarRegistro(stringLocalizar);
                // When nothing is found, the fields stay cleared.
                if (centroTeste != null)
                {
                    ctl_codpai_conta.SelectedValue = centroTeste.codpai_conta;
                    ctl_nome_centro_receita.Text = centroTeste.nome_centro_receita;
                    ctl_cod_conta.Text = centroTeste.cod_conta;

                }
                ctl_centro_receita_id.Tag = "";
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ctl_cod_conta_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter with a non-empty code starts a lookup; other keys pass through.
            if (e.KeyCode == Keys.Return && ctl_cod_conta.Text != "")
            {
                LocalizarCodConta();
            }
        }

        private void LocalizarCodConta()
        {
            int centroReceitaID = 0;
            try
            {
                // The code is turned into an id and written to the id box. That fires TextChanged,
                // and LocalizarRegistro then fills the form.
                centroReceitaID = CentroReceitaBll.CentroReceitaId(ctl_cod_conta.Text);
                CentroReceita centroTeste = new CentroReceita();
                ctl_centro_receita_id.Text = centroReceitaID.ToString();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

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
            this.ctl_cod_conta = new System.Windows.Forms.TextBox();
            this.lbl_cod_conta = new System.Windows.Forms.Label();
            this.lbl_nome_centro_receita = new System.Windows.Forms.Label();
            this.lbl_centro_receita_id = new System.Windows.Forms.Label();
            this.ctl_nome_centro_receita = new System.Windows.Forms.TextBox();
            this.ctl_centro_receita_id = new System.Windows.Forms.TextBox();
            this.ctl_codpai_conta = new System.Windows.Forms.ComboBox();
            this.lbl_codpai_conta = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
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
            this.panel1.Location = new System.Drawing.Point(1, 140);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_cod_conta
            // 
            this.ctl_cod_conta.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_cod_conta.Enabled = false;
            this.ctl_cod_conta.Location = new System.Drawing.Point(103, 77);
            this.ctl_cod_conta.Name = "ctl_cod_conta";
            this.ctl_cod_conta.Size = new System.Drawing.Size(162, 20);
            this.ctl_cod_conta.TabIndex = 48;
            this.ctl_cod_conta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_cod_conta_KeyDown);
            // 
            // lbl_cod_conta
            // 
            this.lbl_cod_conta.AutoSize = true;
            this.lbl_cod_conta.Location = new System.Drawing.Point(10, 83);
            this.lbl_cod_conta.Name = "lbl_cod_conta";
            this.lbl_cod_conta.Size = new System.Drawing.Size(89, 13);
            this.lbl_cod_conta.TabIndex = 47;
            this.lbl_cod_conta.Text = "Código da Conta:";
            // 
            // lbl_nome_centro_receita
            // 
            this.lbl_nome_centro_receita.AutoSize = true;
            this.lbl_nome_centro_receita.Location = new System.Drawing.Point(29, 103);
            this.lbl_nome_centro_receita.Name = "lbl_nome_centro_receita";
            this.lbl_nome_centro_receita.Size = new System.Drawing.Size(58, 13);
            this.lbl_nome_centro_receita.TabIndex = 46;
            this.lbl_nome_centro_receita.Text = "Descrição:";
            // 
            // lbl_centro_receita_id
            // 
            this.lbl_centro_receita_id.AutoSize = true;
            this.lbl_centro_receita_id.Location = new System.Drawing.Point(42, 54);
            this.lbl_centro_receita_id.Name = "lbl_centro_receita_id";
            this.lbl_centro_receita_id.Size = new System.Drawing.Size(43, 13);
            this.lbl_centro_receita_id.TabIndex = 45;
            this.lbl_centro_receita_id.Text = "Código:";
            // 
            // ctl_nome_centro_receita
            // 
            this.ctl_nome_centro_receita.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_centro_receita.Location = new System.Drawing.Point(103, 103);
            this.ctl_nome_centro_receita.MaxLength = 100;
            this.ctl_nome_centro_receita.Name = "ctl_nome_centro_receita";
            this.ctl_nome_centro_receita.Size = new System.Drawing.Size(351, 20);
            this.ctl_nome_centro_receita.TabIndex = 44;
            // 
            // ctl_centro_receita_id
            // 
            this.ctl_centro_receita_id.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ctl_centro_receita_id.Enabled = false;
            this.ctl_centro_receita_id.Location = new System.Drawing.Point(105, 51);
            this.ctl_centro_receita_id.Name = "ctl_centro_receita_id";
            this.ctl_centro_receita_id.Size = new System.Drawing.Size(80, 20);
            this.ctl_centro_receita_id.TabIndex = 43;
            this.ctl_centro_receita_id.TextChanged += new System.EventHandler(this.ctl_centro_receita_id_TextChanged);
            // 
            // ctl_codpai_conta
            // 
            this.ctl_codpai_conta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_codpai_conta.FormattingEnabled = true;
            this.ctl_codpai_conta.Location = new System.Drawing.Point(105, 24);
            this.ctl_codpai_conta.Name = "ctl_codpai_conta";
            this.ctl_codpai_conta.Size = new System.Drawing.Size(449, 21);
            this.ctl_codpai_conta.TabIndex = 42;
            // 
            // lbl_codpai_conta
            // 
            this.lbl_codpai_conta.AutoSize = true;
            this.lbl_codpai_conta.Location = new System.Drawing.Point(10, 28);
            this.lbl_codpai_conta.Name = "lbl_codpai_conta";
            this.lbl_codpai_conta.Size = new System.Drawing.Size(61, 13);
            this.lbl_codpai_conta.TabIndex = 41;
            this.lbl_codpai_conta.Text = "Código Pai:";
            this.lbl_codpai_conta.Visible = false;
            // 
            // FrmCentroReceitaDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 190);
            this.Controls.Add(this.ctl_cod_conta);
            this.Controls.Add(this.lbl_cod_conta);
            this.Controls.Add(this.lbl_nome_centro_receita);
            this.Controls.Add(this.lbl_centro_receita_id);
            this.Controls.Add(this.ctl_nome_centro_receita);
            this.Controls.Add(this.ctl_centro_receita_id);
            this.Controls.Add(this.ctl_codpai_conta);
            this.Controls.Add(this.lbl_codpai_conta);
            this.Name = "FrmCentroReceitaDetalhe";
            this.Text = "FrmCentroReceitaDetalhe";
            this.Activated += new System.EventHandler(this.FrmCentroReceitaDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmCentroReceitaDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_codpai_conta, 0);
            this.Controls.SetChildIndex(this.ctl_codpai_conta, 0);
            this.Controls.SetChildIndex(this.ctl_centro_receita_id, 0);
            this.Controls.SetChildIndex(this.ctl_nome_centro_receita, 0);
            this.Controls.SetChildIndex(this.lbl_centro_receita_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_centro_receita, 0);
            this.Controls.SetChildIndex(this.lbl_cod_conta, 0);
            this.Controls.SetChildIndex(this.ctl_cod_conta, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
