/*
 * Windows Forms detail screen that shows, edits, saves and deletes one chart-of-accounts record
 * through a PlanoContaContabilBll. Putting an id into the id box fires LocalizarRegistro, which
 * clears the form and refills it from the record the business layer returns. Save and delete read
 * the controls back into a PlanoContaContabil and hand it to the same bll together with the form's
 * Name. The Novo, Salvar and Excluir buttons and panel1 come from FrmCadPadraoDetalhes; this class
 * only wires their click handlers.
 */
using BLL;
using FORMSPADRAO;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using UTEIS;
using DAO;
using POJOS;


namespace FISCAL
{
    public class FrmPlanoContaContabilDetalhe : FrmCadPadraoDetalhes
    {
        private IContainer components;
        private TextBox ctl_plano_conta_contabil_id;
        private Label lbl_plano_conta_contabil_id;
        private ComboBox ctl_cod_nat_cc;
        private Label lbl_cod_nat_cc;
        private TextBox ctl_nivel;
        private Label lbl_nivel;
        private TextBox ctl_cod_cta;
        private Label lbl_cod_cta;
        private TextBox ctl_nome_cta;
        private Label lbl_nome_cta;
        private GroupBox gbTipo;
        private RadioButton ctl_sintetico;
        private RadioButton ctl_analitico;
        /// <summary>
        /// One business-layer instance shared by lookup, save and delete for the life of the form.
        /// </summary>
        private PlanoContaContabilBll bll = new PlanoContaContabilBll();

        public FrmPlanoContaContabilDetalhe()
        {
            InitializeComponent();
            // Both calls walk Controls, so they must run after InitializeComponent has added the
            // controls.
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void ctl_plano_conta_contabil_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through only digits, comma and Backspace; any other key is swallowed by marking
            // it handled.
            if (!(char.IsDigit(e.KeyChar) || (e.KeyChar == ',') || (e.KeyChar == (char)Keys.Back)))
            {
                e.Handled = true;
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // The id box is disabled here so it stays empty, which makes the next save an insert.
            UteisForms.limparTextBoxes(this);
            ctl_plano_conta_contabil_id.Enabled = false;
            ctl_sintetico.Checked = true;
        }

        private void FrmPlanoContaContabilDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("plano_conta_contabil", this);
            // The caller passes the record id in Tag; setting the id text fires TextChanged, so a
            // Tag of "15" loads record 15 as the form opens.
            string registroId = Tag?.ToString() ?? "";
            if (registroId != "")
            {
                ctl_plano_conta_contabil_id.Text = registroId;
            }
        }

        /// <summary>
        /// Returns false when UteisForms.campoObrigatorio reports a required field as unfilled.
        /// </summary>
        private bool ValidaCampoObrigatorio()
        {
            bool blValido = true;
            if (!UteisForms.campoObrigatorio(this))
            {
                blValido = false;
            }
            return blValido;

        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                // After a successful save the form is cleared and the id box is enabled again for
                // typing another id.
                ctl_plano_conta_contabil_id.Enabled = true;
                ctl_sintetico.Checked = true;
            }
        }

        /// <summary>
        /// Asks for confirmation first, and answering No returns false without validating. An empty
        /// id means "incluir". Otherwise it means "alterar" with audit date, user and parsed id.
        /// Any exception is shown and the method returns false.
        /// </summary>
        private bool SalvarRegistro()
        {
            PlanoContaContabil iObjeto = new PlanoContaContabil();
            string operacao = null;
            bool blSalvo = false;
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    if (!ValidaCampoObrigatorio())
                    {
                        return false;
                    }
                    if (String.IsNullOrEmpty(ctl_plano_conta_contabil_id.Text))
                    {
                        operacao = "incluir";
                    }
                    else
                    {
                        operacao = "alterar";
                        iObjeto.data_ultima_alteracao = UteisForms.DataServidor();
                        iObjeto.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                        iObjeto.plano_conta_contabil_id = int.Parse(ctl_plano_conta_contabil_id.Text);
                    }
                    // Leia novos dados.
                    iObjeto.cod_nat_cc = ctl_cod_nat_cc.Text.Substring(0, 2);
                    string tipo = "";
                    // Both radio buttons sit in gbTipo, so at most one is checked; tipo stays ""
                    // only if neither is.
                    if (ctl_analitico.Checked)
                    {
                        tipo = "A";
                    }

                    if (ctl_sintetico.Checked)
                    {
                        tipo = "S";
                    }
                    iObjeto.ind_cta = tipo;
                    iObjeto.nivel = ctl_nivel.Text;
                    iObjeto.cod_cta = ctl_cod_cta.Text;
                    iObjeto.nome_cta = ctl_nome_cta.Text;
                    iObjeto.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    // Cleared before the call so the catch shows only a message set during this
                    // save.
                    MsgErroException.MensagemException = "";
                    blSalvo = bll.SalvarRegistro(iObjeto, operacao, this, Name);
                }
                catch (Exception ex)
                {
                    string immsg = "";
                    // The exception's own text is added only when the business layer left no
                    // message of its own.
                    if (MsgErroException.MensagemException == "")
                    {
                        immsg = ex.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + immsg, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            return blSalvo;
        }

        private void ctl_plano_conta_contabil_id_TextChanged(object sender, EventArgs e)
        {
            // Runs on every change, including each keystroke and the clearing done by
            // limparTextBoxes.
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // Tag is "0" while the lookup runs and "" once it finishes; if it throws, Tag stays
            // "0".
            ctl_plano_conta_contabil_id.Tag = "0";
            try
            {
                // Guarda o Texto do campo id original .
                string campoId = ctl_plano_conta_contabil_id.Text;
                PlanoContaContabil aux = null;
                UteisForms.limparTextBoxes(this);

                aux = bll.LocalizarRegistro(campoId, "1");

                if (aux != null)
                {
                    // Fields are filled only when a record is found; otherwise the form stays
                    // cleared.
                    ctl_nivel.Text = aux.nivel; ;
                    ctl_nome_cta.Text = aux.nome_cta;
                    ctl_cod_cta.Text = aux.cod_cta;
                    // Any ind_cta other than "A" or "S" leaves the radio buttons as they were.
                    if (aux.ind_cta == "A")
                    {
                        ctl_analitico.Checked = true;
                    }
                    if (aux.ind_cta == "S")
                    {
                        ctl_sintetico.Checked = true;
                    }
                    // Codes map to combo positions in item order, e.g. "09" selects index 5. Any
                    // other code leaves the selection unchanged.
                    if (aux.cod_nat_cc == "01")
                    {
                        ctl_cod_nat_cc.SelectedIndex = 0;
                    }
                    if (aux.cod_nat_cc == "02")
                    {
                        ctl_cod_nat_cc.SelectedIndex = 1;
                    }
                    if (aux.cod_nat_cc == "03")
                    {
                        ctl_cod_nat_cc.SelectedIndex = 2;
                    }
                    if (aux.cod_nat_cc == "04")
                    {
                        ctl_cod_nat_cc.SelectedIndex = 3;
                    }
                    if (aux.cod_nat_cc == "05")
                    {
                        ctl_cod_nat_cc.SelectedIndex = 4;
                    }
                    if (aux.cod_nat_cc == "09")
                    {
                        ctl_cod_nat_cc.SelectedIndex = 5;
                    }
                }
                ctl_plano_conta_contabil_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Delete is offered only while an id is shown.
            if (ctl_plano_conta_contabil_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
             try
            {
                if (MessageBox.Show("Confirma a exclusão do Registro " + ctl_plano_conta_contabil_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    PlanoContaContabil iObjeto = new PlanoContaContabil();
                    // A non-numeric id throws here and lands in the catch below.
                    iObjeto.plano_conta_contabil_id = Convert.ToInt32(ctl_plano_conta_contabil_id.Text);
                    //campos para registro do log de exclusão
                    iObjeto.nome_cta = ctl_nome_cta.Text;
                    iObjeto.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;

                    // The form is cleared only when the business layer reports the deletion
                    // succeeded.
                    if (bll.ExcluirRegistro(iObjeto, Name))
                    {
                        UteisForms.limparTextBoxes(this);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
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

        /// <summary>
        /// The combo item order and their two-digit prefixes must match the index mapping in
        /// LocalizarRegistro and the Substring in SalvarRegistro. The id box starts disabled with
        /// Tag "0", and each SetChildIndex(…, 0) brings that control in front of panel1.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctl_plano_conta_contabil_id = new System.Windows.Forms.TextBox();
            this.lbl_plano_conta_contabil_id = new System.Windows.Forms.Label();
            this.ctl_cod_nat_cc = new System.Windows.Forms.ComboBox();
            this.lbl_cod_nat_cc = new System.Windows.Forms.Label();
            this.ctl_nivel = new System.Windows.Forms.TextBox();
            this.lbl_nivel = new System.Windows.Forms.Label();
            this.ctl_cod_cta = new System.Windows.Forms.TextBox();
            this.lbl_cod_cta = new System.Windows.Forms.Label();
            this.ctl_nome_cta = new System.Windows.Forms.TextBox();
            this.lbl_nome_cta = new System.Windows.Forms.Label();
            this.gbTipo = new System.Windows.Forms.GroupBox();
            this.ctl_sintetico = new System.Windows.Forms.RadioButton();
            this.ctl_analitico = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.gbTipo.SuspendLayout();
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
            this.panel1.Location = new System.Drawing.Point(1, 210);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_plano_conta_contabil_id
            // 
            this.ctl_plano_conta_contabil_id.Enabled = false;
            this.ctl_plano_conta_contabil_id.Location = new System.Drawing.Point(146, 10);
            this.ctl_plano_conta_contabil_id.Name = "ctl_plano_conta_contabil_id";
            this.ctl_plano_conta_contabil_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_plano_conta_contabil_id.TabIndex = 28;
            this.ctl_plano_conta_contabil_id.Tag = "0";
            this.ctl_plano_conta_contabil_id.TextChanged += new System.EventHandler(this.ctl_plano_conta_contabil_id_TextChanged);
            this.ctl_plano_conta_contabil_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_plano_conta_contabil_id_KeyPress);
            // 
            // lbl_plano_conta_contabil_id
            // 
            this.lbl_plano_conta_contabil_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_plano_conta_contabil_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_plano_conta_contabil_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_plano_conta_contabil_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_plano_conta_contabil_id.Location = new System.Drawing.Point(6, 9);
            this.lbl_plano_conta_contabil_id.Name = "lbl_plano_conta_contabil_id";
            this.lbl_plano_conta_contabil_id.Size = new System.Drawing.Size(134, 20);
            this.lbl_plano_conta_contabil_id.TabIndex = 29;
            this.lbl_plano_conta_contabil_id.Text = "Código";
            this.lbl_plano_conta_contabil_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_cod_nat_cc
            // 
            this.ctl_cod_nat_cc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ctl_cod_nat_cc.FormattingEnabled = true;
            this.ctl_cod_nat_cc.Items.AddRange(new object[] {
            "01 - Contas de ativo",
            "02 - Contas de passivo",
            "03 - Patrimônio líquido",
            "04 - Contas de resultado",
            "05 - Contas de compensação",
            "09 - Outras"});
            this.ctl_cod_nat_cc.Location = new System.Drawing.Point(146, 39);
            this.ctl_cod_nat_cc.Name = "ctl_cod_nat_cc";
            this.ctl_cod_nat_cc.Size = new System.Drawing.Size(249, 21);
            this.ctl_cod_nat_cc.TabIndex = 30;
            // 
            // lbl_cod_nat_cc
            // 
            this.lbl_cod_nat_cc.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cod_nat_cc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cod_nat_cc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cod_nat_cc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_cod_nat_cc.ForeColor = System.Drawing.Color.Black;
            this.lbl_cod_nat_cc.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_cod_nat_cc.Location = new System.Drawing.Point(6, 38);
            this.lbl_cod_nat_cc.Name = "lbl_cod_nat_cc";
            this.lbl_cod_nat_cc.Size = new System.Drawing.Size(134, 20);
            this.lbl_cod_nat_cc.TabIndex = 31;
            this.lbl_cod_nat_cc.Text = "Código da natureza";
            this.lbl_cod_nat_cc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_nivel
            // 
            this.ctl_nivel.Location = new System.Drawing.Point(146, 122);
            this.ctl_nivel.Name = "ctl_nivel";
            this.ctl_nivel.Size = new System.Drawing.Size(60, 20);
            this.ctl_nivel.TabIndex = 34;
            this.ctl_nivel.Tag = "";
            // 
            // lbl_nivel
            // 
            this.lbl_nivel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nivel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nivel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nivel.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_nivel.Location = new System.Drawing.Point(6, 122);
            this.lbl_nivel.Name = "lbl_nivel";
            this.lbl_nivel.Size = new System.Drawing.Size(134, 20);
            this.lbl_nivel.TabIndex = 35;
            this.lbl_nivel.Text = "Nível";
            this.lbl_nivel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_cod_cta
            // 
            this.ctl_cod_cta.Location = new System.Drawing.Point(146, 149);
            this.ctl_cod_cta.Name = "ctl_cod_cta";
            this.ctl_cod_cta.Size = new System.Drawing.Size(249, 20);
            this.ctl_cod_cta.TabIndex = 36;
            this.ctl_cod_cta.Tag = "";
            // 
            // lbl_cod_cta
            // 
            this.lbl_cod_cta.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_cod_cta.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_cod_cta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_cod_cta.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_cod_cta.Location = new System.Drawing.Point(6, 148);
            this.lbl_cod_cta.Name = "lbl_cod_cta";
            this.lbl_cod_cta.Size = new System.Drawing.Size(134, 20);
            this.lbl_cod_cta.TabIndex = 37;
            this.lbl_cod_cta.Text = "Código da conta analítica";
            this.lbl_cod_cta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_nome_cta
            // 
            this.ctl_nome_cta.Location = new System.Drawing.Point(146, 175);
            this.ctl_nome_cta.Name = "ctl_nome_cta";
            this.ctl_nome_cta.Size = new System.Drawing.Size(249, 20);
            this.ctl_nome_cta.TabIndex = 38;
            this.ctl_nome_cta.Tag = "";
            // 
            // lbl_nome_cta
            // 
            this.lbl_nome_cta.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_cta.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_cta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_cta.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_nome_cta.Location = new System.Drawing.Point(6, 174);
            this.lbl_nome_cta.Name = "lbl_nome_cta";
            this.lbl_nome_cta.Size = new System.Drawing.Size(134, 20);
            this.lbl_nome_cta.TabIndex = 39;
            this.lbl_nome_cta.Text = "Nome da conta analítica";
            this.lbl_nome_cta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbTipo
            // 
            this.gbTipo.Controls.Add(this.ctl_sintetico);
            this.gbTipo.Controls.Add(this.ctl_analitico);
            this.gbTipo.Location = new System.Drawing.Point(6, 66);
            this.gbTipo.Name = "gbTipo";
            this.gbTipo.Size = new System.Drawing.Size(160, 49);
            this.gbTipo.TabIndex = 40;
            this.gbTipo.TabStop = false;
            this.gbTipo.Text = "Tipo da Conta";
            // 
            // ctl_sintetico
            // 
            this.ctl_sintetico.AutoSize = true;
            this.ctl_sintetico.Checked = true;
            this.ctl_sintetico.Location = new System.Drawing.Point(14, 19);
            this.ctl_sintetico.Name = "ctl_sintetico";
            this.ctl_sintetico.Size = new System.Drawing.Size(66, 17);
            this.ctl_sintetico.TabIndex = 2;
            this.ctl_sintetico.TabStop = true;
            this.ctl_sintetico.Text = "Sintético";
            this.ctl_sintetico.UseVisualStyleBackColor = true;
            // 
            // ctl_analitico
            // 
            this.ctl_analitico.AutoSize = true;
            this.ctl_analitico.Location = new System.Drawing.Point(86, 18);
            this.ctl_analitico.Name = "ctl_analitico";
            this.ctl_analitico.Size = new System.Drawing.Size(65, 17);
            this.ctl_analitico.TabIndex = 0;
            this.ctl_analitico.Text = "Analitico";
            this.ctl_analitico.UseVisualStyleBackColor = true;
            // 
            // FrmPlanoContaContabilDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(637, 260);
            this.Controls.Add(this.gbTipo);
            this.Controls.Add(this.ctl_nome_cta);
            this.Controls.Add(this.lbl_nome_cta);
            this.Controls.Add(this.ctl_cod_cta);
            this.Controls.Add(this.lbl_cod_cta);
            this.Controls.Add(this.ctl_nivel);
            this.Controls.Add(this.lbl_nivel);
            this.Controls.Add(this.ctl_cod_nat_cc);
            this.Controls.Add(this.lbl_cod_nat_cc);
            this.Controls.Add(this.ctl_plano_conta_contabil_id);
            this.Controls.Add(this.lbl_plano_conta_contabil_id);
            this.Name = "FrmPlanoContaContabilDetalhe";
            this.Text = "Plano de Conta Contábil";
            this.Load += new System.EventHandler(this.FrmPlanoContaContabilDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_plano_conta_contabil_id, 0);
            this.Controls.SetChildIndex(this.ctl_plano_conta_contabil_id, 0);
            this.Controls.SetChildIndex(this.lbl_cod_nat_cc, 0);
            this.Controls.SetChildIndex(this.ctl_cod_nat_cc, 0);
            this.Controls.SetChildIndex(this.lbl_nivel, 0);
            this.Controls.SetChildIndex(this.ctl_nivel, 0);
            this.Controls.SetChildIndex(this.lbl_cod_cta, 0);
            this.Controls.SetChildIndex(this.ctl_cod_cta, 0);
            this.Controls.SetChildIndex(this.lbl_nome_cta, 0);
            this.Controls.SetChildIndex(this.ctl_nome_cta, 0);
            this.Controls.SetChildIndex(this.gbTipo, 0);
            this.panel1.ResumeLayout(false);
            this.gbTipo.ResumeLayout(false);
            this.gbTipo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
