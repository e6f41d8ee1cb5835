/*
 * Edits one CST IPI record (code, description and an Entrada/Saída type) on a detail form derived
 * from FrmCadPadraoDetalhes, with CstIpiBll doing all lookups, saves and deletes. Every change to
 * the code box runs a lookup that clears the form and refills the description and type when a
 * record matches. Load can seed that box from the form's Tag, which starts the same lookup. Save
 * first checks required fields, then maps the checked radio button to "E" or "S"; success clears
 * the form for the next entry. Delete asks for confirmation and removes the record by its numeric
 * code.
 */
using BLL;
using DAO;
using FORMSPADRAO;
using POJOS;
using System;
using System.Windows.Forms;
using UTEIS;
using ESTOQUE.Properties;
namespace ESTOQUE
{
    public class FrmCstIpiDetalhe : FrmCadPadraoDetalhes
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox ctl_cod_cst_ipi;
        private System.Windows.Forms.Label lbl_nome_ipi;
        private System.Windows.Forms.TextBox ctl_nome_ipi;
        private System.Windows.Forms.Label lbl_cod_cst_ipi;
        /// <summary>
        /// The business-layer object that every lookup, save and delete on this form goes through;
        /// one instance lives as long as the form.
        /// </summary>
        private readonly BLL.CstIpiBll bll = new BLL.CstIpiBll();
        private System.Windows.Forms.GroupBox gbTipo;
        private System.Windows.Forms.RadioButton txtSaida;
        private System.Windows.Forms.RadioButton txtEntrada;


        public FrmCstIpiDetalhe()
        {
            InitializeComponent();
            // Both helpers walk the Controls collection, so they must run after
            // InitializeComponent has created and added the controls.
            RegisterFocusEvents(Controls);
            selecionaTexto(Controls);
        }

        private void ctl_cod_ipi_KeyPress(object sender, KeyPressEventArgs e)
        {
            

        }

        private void FrmCstIpiDetalhe_Load(object sender, EventArgs e)
        {
            UteisForms.configurarCampos("cst_ipi", this);

            // A null Tag, or one whose text is empty, yields "", and the code box then keeps its
            // designer value.
            string parametro = Tag?.ToString() ?? "";

            if (parametro != "") {
                // Assigning the text fires ctl_cod_ipi_TextChanged, so a code passed through Tag
                // loads its record as the form opens.
                ctl_cod_cst_ipi.Text = parametro;
            }
         

        }

        private void FrmCstIpiDetalhe_Activated(object sender, EventArgs e)
        {
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this);
            ctl_cod_cst_ipi.Focus();
            
        }

        private void ctl_cod_ipi_TextChanged(object sender, EventArgs e)
        {
            // This handler runs on every keystroke, so each partial code is looked up in turn,
            // e.g. "5" and then "50".
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // The code box's Tag holds "0" while the lookup runs and returns to "" only when the
            // lookup ends without an exception.
            ctl_cod_cst_ipi.Tag = "0";
          
            try
            {
                // The code is read before limparTextBoxes runs, so the search uses the value the
                // user typed.
                string Id = ctl_cod_cst_ipi.Text;
                CstIpi dados = null;
                UteisForms.limparTextBoxes(this);
                dados = bll.LocalizarRegistro(Id);
                if (dados != null)
                {
                    ctl_nome_ipi.Text = dados.nome_ipi;

                    // Only "E" and "S" check a radio button; any other tipo leaves both buttons as
                    // they were after the clear.
                    if (dados.tipo == "E") {
                        txtEntrada.Checked = true;
                    }
                    if (dados.tipo == "S")
                    {
                        txtSaida.Checked = true;
                    }                       

                }
                ctl_cod_cst_ipi.Tag = "";
                
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // This if has no braces, so the next if is its body: the delete runs only when the
            // user answers Yes and the code box is not empty.
            if (MessageBox.Show("Confirma a exclusão do Registro " + UteisForms.strDescricao + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)

            if (ctl_cod_cst_ipi.Text != "")
            { excluirRegistro(); }
        }

        private void excluirRegistro()
        {
           try {
                CstIpi dados = new CstIpi();
                // A non-numeric code throws here and ends in the error box below, and nothing is
                // sent to the BLL.
                dados.cod_cst_ipi = Convert.ToInt32(ctl_cod_cst_ipi.Text);

                // The form is cleared only when the BLL reports that the delete succeeded.
                if (bll.ExcluirRegistro(dados, this.Name)) {
                    UteisForms.limparTextBoxes(this);
                }
                
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }


        private bool ValidaCampoObrigatorio()
        {
            Boolean resp = true;
            // The required-field rule is left to UteisForms.campoObrigatorio over this form's
            // controls; a false result blocks the save.
            if (!UteisForms.campoObrigatorio(this))
            {
                resp = false;
            }


            return resp;

        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {

            // The form is cleared and focus returned to the code only after a successful save; on
            // failure the user's input stays on screen.
            if (SalvarRegistro())
            {

                UteisForms.limparTextBoxes(this);
                ctl_cod_cst_ipi.Focus();
            }

        }


        private bool SalvarRegistro()
        {
            CstIpi dados = new CstIpi();
            Boolean resp = false;
            try
            {

                // This returns before any record is built or sent, so nothing reaches the BLL and
                // the form keeps its contents.
                if (!ValidaCampoObrigatorio()) {
                    return false;
                }

        
                
                dados.nome_ipi = ctl_nome_ipi.Text;
                dados.cod_cst_ipi = Convert.ToInt32(ctl_cod_cst_ipi.Text);
                // tipo stays "" when neither radio is checked; both radios sit in gbTipo, so at
                // most one can be checked.
                dados.tipo = "";
                if (txtEntrada.Checked)
                {
                    dados.tipo = "E";
                }
                if (txtSaida.Checked)
                {
                    dados.tipo = "S";
                }


                // The static message is cleared before the call so the catch can tell whether the
                // BLL recorded its own text; if it did, ex.Message is left out of the box.
                MsgErroException.MensagemException = "";
                resp = bll.SalvarRegistro(dados, "", this, this.Name);
             

            }

            catch (Exception ex)
            {
                String erro = "";
                if (MsgErroException.MensagemException == "" )
                {
                    erro = ex.Message;
                }
            

                MessageBox.Show(MsgErroException.MensagemException + "\n" + erro , "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            return resp;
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
            this.ctl_cod_cst_ipi = new System.Windows.Forms.TextBox();
            this.lbl_nome_ipi = new System.Windows.Forms.Label();
            this.ctl_nome_ipi = new System.Windows.Forms.TextBox();
            this.lbl_cod_cst_ipi = new System.Windows.Forms.Label();
            this.gbTipo = new System.Windows.Forms.GroupBox();
            this.txtSaida = new System.Windows.Forms.RadioButton();
            this.txtEntrada = new System.Windows.Forms.RadioButton();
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
            this.panel1.Location = new System.Drawing.Point(1, 133);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_cod_cst_ipi
            // 
            this.ctl_cod_cst_ipi.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_cod_cst_ipi.Location = new System.Drawing.Point(77, 17);
            this.ctl_cod_cst_ipi.MaxLength = 1000;
            this.ctl_cod_cst_ipi.Name = "ctl_cod_cst_ipi";
            this.ctl_cod_cst_ipi.Size = new System.Drawing.Size(43, 20);
            this.ctl_cod_cst_ipi.TabIndex = 0;
            this.ctl_cod_cst_ipi.TextChanged += new System.EventHandler(this.ctl_cod_ipi_TextChanged);
            // 
            // lbl_nome_ipi
            // 
            this.lbl_nome_ipi.AutoSize = true;
            this.lbl_nome_ipi.Location = new System.Drawing.Point(13, 48);
            this.lbl_nome_ipi.Name = "lbl_nome_ipi";
            this.lbl_nome_ipi.Size = new System.Drawing.Size(58, 13);
            this.lbl_nome_ipi.TabIndex = 245;
            this.lbl_nome_ipi.Text = "Descrição:";
            // 
            // ctl_nome_ipi
            // 
            this.ctl_nome_ipi.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_ipi.Location = new System.Drawing.Point(77, 45);
            this.ctl_nome_ipi.MaxLength = 60;
            this.ctl_nome_ipi.Name = "ctl_nome_ipi";
            this.ctl_nome_ipi.Size = new System.Drawing.Size(401, 20);
            this.ctl_nome_ipi.TabIndex = 1;
            // 
            // lbl_cod_cst_ipi
            // 
            this.lbl_cod_cst_ipi.AutoSize = true;
            this.lbl_cod_cst_ipi.Location = new System.Drawing.Point(13, 24);
            this.lbl_cod_cst_ipi.Name = "lbl_cod_cst_ipi";
            this.lbl_cod_cst_ipi.Size = new System.Drawing.Size(31, 13);
            this.lbl_cod_cst_ipi.TabIndex = 243;
            this.lbl_cod_cst_ipi.Text = "CST:";
            // 
            // gbTipo
            // 
            this.gbTipo.Controls.Add(this.txtSaida);
            this.gbTipo.Controls.Add(this.txtEntrada);
            this.gbTipo.Location = new System.Drawing.Point(16, 71);
            this.gbTipo.Name = "gbTipo";
            this.gbTipo.Size = new System.Drawing.Size(194, 49);
            this.gbTipo.TabIndex = 246;
            this.gbTipo.TabStop = false;
            this.gbTipo.Text = "Tipo";
            // 
            // txtSaida
            // 
            this.txtSaida.AutoSize = true;
            this.txtSaida.Location = new System.Drawing.Point(101, 19);
            this.txtSaida.Name = "txtSaida";
            this.txtSaida.Size = new System.Drawing.Size(54, 17);
            this.txtSaida.TabIndex = 1;
            this.txtSaida.TabStop = true;
            this.txtSaida.Text = "Saída";
            this.txtSaida.UseVisualStyleBackColor = true;
            // 
            // txtEntrada
            // 
            this.txtEntrada.AutoSize = true;
            this.txtEntrada.Location = new System.Drawing.Point(17, 19);
            this.txtEntrada.Name = "txtEntrada";
            this.txtEntrada.Size = new System.Drawing.Size(62, 17);
            this.txtEntrada.TabIndex = 0;
            this.txtEntrada.TabStop = true;
            this.txtEntrada.Text = "Entrada";
            this.txtEntrada.UseVisualStyleBackColor = true;
            // 
            // FrmCstIpiDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 183);
            this.Controls.Add(this.gbTipo);
            this.Controls.Add(this.ctl_cod_cst_ipi);
            this.Controls.Add(this.lbl_nome_ipi);
            this.Controls.Add(this.ctl_nome_ipi);
            this.Controls.Add(this.lbl_cod_cst_ipi);
            this.Name = "FrmCstIpiDetalhe";
            this.Text = "FrmCstIpiDetalhe";
            this.Activated += new System.EventHandler(this.FrmCstIpiDetalhe_Activated);
            this.Load += new System.EventHandler(this.FrmCstIpiDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_cod_cst_ipi, 0);
            this.Controls.SetChildIndex(this.ctl_nome_ipi, 0);
            this.Controls.SetChildIndex(this.lbl_nome_ipi, 0);
            this.Controls.SetChildIndex(this.ctl_cod_cst_ipi, 0);
            this.Controls.SetChildIndex(this.gbTipo, 0);
            this.panel1.ResumeLayout(false);
            this.gbTipo.ResumeLayout(false);
            this.gbTipo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }


}
