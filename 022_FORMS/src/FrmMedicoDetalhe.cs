/*
 * Edits one medico record. On Load it configures the fields, fills the UF combo and, when the
 * form's Tag holds an id, writes that id into the id box, whose TextChanged handler looks the
 * record up through MedicoBll and fills the fields. With no Tag it starts in new-record mode
 * instead. Saving builds a Medico from the controls and inserts when the id box is empty or
 * updates otherwise, while deleting sends only the id and name. The single MedicoBll instance
 * serves lookup, save and delete.
 */
using System;
using System.Windows.Forms;
using POJOS;
using BLL;
using DAO;
using UTEIS;

namespace FORMS
{
    public class FrmMedicoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox ctl_nome_medico;
        private System.Windows.Forms.Label lbl_nome_medico;
        private System.Windows.Forms.TextBox ctl_medico_id;
        private System.Windows.Forms.Label lbl_medico_id;
        private System.Windows.Forms.TextBox ctl_registro;
        private System.Windows.Forms.Label lbl_registro;
        private System.Windows.Forms.Label lbl_uf;
        private System.Windows.Forms.ComboBox ctl_uf;
        private System.Windows.Forms.Label lbl_conselho;
        private System.Windows.Forms.ComboBox ctl_conselho;
        MedicoBll bll = new MedicoBll();
        public FrmMedicoDetalhe()
        {
            InitializeComponent();
            this.RegisterFocusEvents(this.Controls);
            this.selecionaTexto(this.Controls);
        }
        private void btnNovo_Click(object sender, EventArgs e)
        {
            // The conselho and uf combos are reset separately. The id box is disabled so a new
            // record is saved with an empty id, which SalvarRegistro treats as an insert.
            UteisForms.limparTextBoxes(this);
            ctl_conselho.Text = "";
            ctl_uf.Text = "";
            ctl_medico_id.Enabled = false;
            ctl_nome_medico.Focus();
        }
        private void carregaCombo()
        {
            try
            {
                // The returned combo replaces ctl_uf, and index -1 leaves no state chosen so a new
                // record starts blank.
                ctl_uf = UteisForms.carregaCombo("SELECT estado_id , sigla_estado FROM estado (NOLOCK)", ctl_uf, "estado_id", "sigla_estado");
                ctl_uf.SelectedIndex = -1;
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void FrmMedicoDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("medico", this);
            carregaCombo();

            

            // A null Tag becomes "", so both a missing and an empty Tag start a new record.
            string id = this.Tag?.ToString() ?? "";
            if (id != "")
            {
                // Setting the text fires ctl_medico_id_TextChanged, which loads the record for
                // this id.
                ctl_medico_id.Text = id;
            }
            else
            {
                btnNovo_Click(null, null);
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (this.SalvarRegistro() == true)
            {
                UteisForms.limparTextBoxes(this);
                ctl_medico_id.Enabled = true;
                ctl_nome_medico.Focus();
                ctl_conselho.Text = "";
                ctl_uf.Text = "";
            }
        }
        private bool SalvarRegistro()
        {
            Medico medico = new Medico();
            string oparacao = null;
            bool ret = false;
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // An empty id means insert. Otherwise it is an update, which stamps the server
                    // date and user and parses the id; a non-numeric id throws and is reported by
                    // the catch below.
                    if (string.IsNullOrEmpty(ctl_medico_id.Text))
                    {
                        oparacao = "incluir";
                    }
                    else
                    {
                        oparacao = "alterar";
                        medico.data_ultima_alteracao = UteisForms.DataServidor();
                        medico.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        medico.medico_id = Int32.Parse(ctl_medico_id.Text);
                    }
                    medico.nome_medico = ctl_nome_medico.Text;
                    medico.conselho = ctl_conselho.Text;
                    medico.registro = ctl_registro.Text;
                    medico.uf = ctl_uf.Text;
                    // This is set on both paths, so an update also sends the current user as the
                    // cadastro user.
                    medico.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    // Cleared first so the catch can tell whether the BLL left its own message. If
                    // it did, that message is shown followed by a blank line; if not, the
                    // exception text is shown after a leading line break.
                    MsgErroException.MensagemException = "";
                    ret = bll.SalvarRegistro(medico, oparacao, this, Name);

                }
                catch (Exception erro)
                {
                    string msg = "";
                    if (MsgErroException.MensagemException == "")
                    {
                        msg = erro.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + msg, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            // Returns false when the user answers No or an exception occurs, and otherwise the
            // BLL's result.
            return ret;
        }
        private void ctl_medico_id_TextChanged(object sender, EventArgs e)
        {
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // Tag stays "0" while the lookup runs and is set to "" only when the lookup completes
            // without an exception.
            ctl_medico_id.Tag = "0";
            try
            {
                string num = ctl_medico_id.Text;
                Medico cont = null;
                UteisForms.limparTextBoxes(this);
                cont = bll.LocalizarRegistro(num);
                // When no record is found, the fields are left cleared.
                if (cont != null)
                {
                    ctl_nome_medico.Text = cont.nome_medico;
                    ctl_uf.Text = cont.uf;
                    ctl_conselho.Text = cont.conselho;
                    ctl_registro.Text = cont.registro;
                }
                ctl_medico_id.Tag = "";
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // An empty id skips deletion without any message.
            if (ctl_medico_id.Text != "")
            {
                excluirRegistro();
            }
        }
        private void excluirRegistro()
        {
            try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_medico_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    Medico pedidoApagado = new Medico();

                    // Convert.ToInt32 throws on non-numeric text; the catch shows the message and
                    // the BLL is never called.
                    pedidoApagado.medico_id = Convert.ToInt32(ctl_medico_id.Text);
                    pedidoApagado.nome_medico = ctl_nome_medico.Text;
                    // The form is cleared only when the BLL reports success.
                    if (bll.ExcluirRegistro(pedidoApagado, Name))
                    {
                        UteisForms.limparTextBoxes(this);
                            
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ctl_nome_medico = new System.Windows.Forms.TextBox();
            this.lbl_nome_medico = new System.Windows.Forms.Label();
            this.ctl_medico_id = new System.Windows.Forms.TextBox();
            this.lbl_medico_id = new System.Windows.Forms.Label();
            this.ctl_registro = new System.Windows.Forms.TextBox();
            this.lbl_registro = new System.Windows.Forms.Label();
            this.lbl_uf = new System.Windows.Forms.Label();
            this.ctl_uf = new System.Windows.Forms.ComboBox();
            this.lbl_conselho = new System.Windows.Forms.Label();
            this.ctl_conselho = new System.Windows.Forms.ComboBox();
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
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_nome_medico
            // 
            this.ctl_nome_medico.BackColor = System.Drawing.Color.White;
            this.ctl_nome_medico.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_medico.Location = new System.Drawing.Point(92, 68);
            this.ctl_nome_medico.MaxLength = 60;
            this.ctl_nome_medico.Name = "ctl_nome_medico";
            this.ctl_nome_medico.Size = new System.Drawing.Size(365, 20);
            this.ctl_nome_medico.TabIndex = 35;
            // 
            // lbl_nome_medico
            // 
            this.lbl_nome_medico.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_medico.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_medico.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_medico.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_medico.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_medico.Location = new System.Drawing.Point(23, 68);
            this.lbl_nome_medico.Name = "lbl_nome_medico";
            this.lbl_nome_medico.Size = new System.Drawing.Size(63, 20);
            this.lbl_nome_medico.TabIndex = 37;
            this.lbl_nome_medico.Text = "Nome";
            this.lbl_nome_medico.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_medico_id
            // 
            this.ctl_medico_id.Enabled = false;
            this.ctl_medico_id.Location = new System.Drawing.Point(92, 31);
            this.ctl_medico_id.Name = "ctl_medico_id";
            this.ctl_medico_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_medico_id.TabIndex = 34;
            this.ctl_medico_id.Tag = "0";
            this.ctl_medico_id.TextChanged += new System.EventHandler(this.ctl_medico_id_TextChanged);
            // 
            // lbl_medico_id
            // 
            this.lbl_medico_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_medico_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_medico_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_medico_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_medico_id.Location = new System.Drawing.Point(23, 31);
            this.lbl_medico_id.Name = "lbl_medico_id";
            this.lbl_medico_id.Size = new System.Drawing.Size(63, 20);
            this.lbl_medico_id.TabIndex = 36;
            this.lbl_medico_id.Text = "Código";
            this.lbl_medico_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_registro
            // 
            this.ctl_registro.BackColor = System.Drawing.Color.White;
            this.ctl_registro.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_registro.Location = new System.Drawing.Point(92, 109);
            this.ctl_registro.MaxLength = 60;
            this.ctl_registro.Name = "ctl_registro";
            this.ctl_registro.Size = new System.Drawing.Size(166, 20);
            this.ctl_registro.TabIndex = 38;
            // 
            // lbl_registro
            // 
            this.lbl_registro.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_registro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_registro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_registro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_registro.ForeColor = System.Drawing.Color.Black;
            this.lbl_registro.Location = new System.Drawing.Point(23, 109);
            this.lbl_registro.Name = "lbl_registro";
            this.lbl_registro.Size = new System.Drawing.Size(63, 20);
            this.lbl_registro.TabIndex = 39;
            this.lbl_registro.Text = "Registro";
            this.lbl_registro.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_uf
            // 
            this.lbl_uf.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_uf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_uf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_uf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_uf.ForeColor = System.Drawing.Color.Black;
            this.lbl_uf.Location = new System.Drawing.Point(349, 108);
            this.lbl_uf.Name = "lbl_uf";
            this.lbl_uf.Size = new System.Drawing.Size(38, 20);
            this.lbl_uf.TabIndex = 41;
            this.lbl_uf.Text = "UF";
            this.lbl_uf.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_uf
            // 
            this.ctl_uf.FormattingEnabled = true;
            this.ctl_uf.Location = new System.Drawing.Point(393, 108);
            this.ctl_uf.Name = "ctl_uf";
            this.ctl_uf.Size = new System.Drawing.Size(64, 21);
            this.ctl_uf.TabIndex = 42;
            // 
            // lbl_conselho
            // 
            this.lbl_conselho.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_conselho.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_conselho.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_conselho.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_conselho.ForeColor = System.Drawing.Color.Black;
            this.lbl_conselho.Location = new System.Drawing.Point(23, 145);
            this.lbl_conselho.Name = "lbl_conselho";
            this.lbl_conselho.Size = new System.Drawing.Size(63, 20);
            this.lbl_conselho.TabIndex = 44;
            this.lbl_conselho.Text = "Conselho";
            this.lbl_conselho.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_conselho
            // 
            this.ctl_conselho.FormattingEnabled = true;
            this.ctl_conselho.Items.AddRange(new object[] {
            "CRM"});
            this.ctl_conselho.Location = new System.Drawing.Point(92, 144);
            this.ctl_conselho.Name = "ctl_conselho";
            this.ctl_conselho.Size = new System.Drawing.Size(106, 21);
            this.ctl_conselho.TabIndex = 45;
            // 
            // FrmMedicoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 230);
            this.Controls.Add(this.ctl_conselho);
            this.Controls.Add(this.lbl_conselho);
            this.Controls.Add(this.ctl_uf);
            this.Controls.Add(this.lbl_uf);
            this.Controls.Add(this.ctl_registro);
            this.Controls.Add(this.lbl_registro);
            this.Controls.Add(this.ctl_nome_medico);
            this.Controls.Add(this.lbl_nome_medico);
            this.Controls.Add(this.ctl_medico_id);
            this.Controls.Add(this.lbl_medico_id);
            this.Name = "FrmMedicoDetalhe";
            this.Text = "Médicos";
            this.Load += new System.EventHandler(this.FrmMedicoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_medico_id, 0);
            this.Controls.SetChildIndex(this.ctl_medico_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_medico, 0);
            this.Controls.SetChildIndex(this.ctl_nome_medico, 0);
            this.Controls.SetChildIndex(this.lbl_registro, 0);
            this.Controls.SetChildIndex(this.ctl_registro, 0);
            this.Controls.SetChildIndex(this.lbl_uf, 0);
            this.Controls.SetChildIndex(this.ctl_uf, 0);
            this.Controls.SetChildIndex(this.lbl_conselho, 0);
            this.Controls.SetChildIndex(this.ctl_conselho, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
