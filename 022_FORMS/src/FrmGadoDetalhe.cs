/*
 * Edits one cattle record through an id box and an uppercase name box backed by GadoBLL. Setting
 * the id text, whether from the Tag given at load or by typing, fires TextChanged. That clears the
 * text boxes and reloads the name through bll.LocalizarRegistro. Saving picks insert or update
 * from whether the id is empty, and deleting needs a non-empty id. Both ask for confirmation and
 * show exceptions in a message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using UTEIS;
using POJOS;
using DAO;
using BLL;
using FORMSPADRAO;

namespace FORMS
{
    public class FrmGadoDetalhe : FrmCadPadraoDetalhes
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox ctl_nome_gado;
        private System.Windows.Forms.Label lbl_nome_gado;
        private System.Windows.Forms.TextBox ctl_gado_id;
        private System.Windows.Forms.Label lbl_gado_id;

        GadoBLL bll = new GadoBLL(); 

        public FrmGadoDetalhe()
        {
            InitializeComponent();

            // These calls walk the controls created by InitializeComponent, so they must follow
            // it.
            RegisterFocusEvents(this.Controls);
            selecionaTexto( this.Controls);
        }

        private void FrmGadoDetalhe_Load(object sender, EventArgs e)
        {

            // configurar todos os campos do cadastro usados como parametro comparativo entre retaguarda e pdv
            UteisForms.configurarCampos("gado", this);

            // Recebe como parâmetro um número de Id da tabela
            String Id = Tag?.ToString() ?? "";  ;
            if (Id != "" )
            {
                ctl_gado_id.Text = Id;
            }
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {

            if ( SalvarRegistro())
            {
                UteisForms.limparTextBoxes(this);
                // ctl_gado_id starts disabled in the designer, and only a successful save enables
                // it here.
                ctl_gado_id.Enabled = true;
                ctl_nome_gado.Focus();
            }
        }

        private Boolean SalvarRegistro()
        {
            Gado oPojo = new Gado();
            String operacao = null;
            Boolean salvou = false;

            // Answering No skips everything and returns false.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    if (String.IsNullOrEmpty(ctl_gado_id.Text))
                    {
                        operacao = "incluir";
                    }
                    else
                    {
                        operacao = "alterar";
                        // Text that int.Parse rejects, such as "1,5", throws here. The catch below
                        // handles it and salvou stays false.
                        oPojo.gado_id = int.Parse(ctl_gado_id.Text);
                    }

                    oPojo.nome_gado = ctl_nome_gado.Text;

                    // Every save writes valor 100 and the server date, whatever the form shows.
                    oPojo.valor = 100;
                    oPojo.data = UteisForms.DataServidor();

                    // This is cleared before the call so the catch can tell whether this save
                    // filled in its own message.
                    MsgErroException.MensagemException = "";
                    salvou = bll.SalvarRegistro(oPojo, operacao, this, Name);
                }
                catch (Exception ex)
                {
                    string ExceptionInformada = "";
                    // When a message was set, the box shows it followed by a newline. When none
                    // was set, it shows a newline and then ex.Message.
                    if (MsgErroException.MensagemException == "")
                    {
                        ExceptionInformada = ex.Message;
                    }
                    MessageBox.Show(MsgErroException.MensagemException + "\n" + ExceptionInformada, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return salvou;
        }

        private void ctl_gado_id_TextChanged(object sender, EventArgs e)
        {
            // This runs on every change to the id text, including changes made in code, such as in
            // the Load handler.
            LocalizarRegistro();
        }

        private void LocalizarRegistro()
        {
            // Tag holds "0" while the lookup runs and becomes "" only when the lookup finishes
            // without an exception.
            ctl_gado_id.Tag = "0";
            try
            {
                String Id = ctl_gado_id.Text;

                POJOS.Gado oPojo = null;

                UteisForms.limparTextBoxes(this);

                oPojo = bll.LocalizarRegistro(Id);
                // A null result leaves the name as limparTextBoxes left it, and only a found
                // record fills it.
                if (oPojo != null)
                {
                    ctl_nome_gado.Text = oPojo.nome_gado;
                }
               
                ctl_gado_id.Tag = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void ctl_gado_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, comma and backspace (code 8) reach the box. For example, 'a' is
            // suppressed and '7' passes.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
                e.Handled = true;
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_gado_id.Text != "")
            {
                excluirRegistro();
            }
        }

        private void excluirRegistro()
        {
            try
            {
                if (System.Windows.Forms.MessageBox.Show("Confirma a exclusão do Registro " + ctl_gado_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    Gado oPojo = new Gado();

                    // Convert.ToInt32 throws on non-numeric text, and the catch below reports it.
                    oPojo.gado_id = Convert.ToInt32(ctl_gado_id.Text);
                    oPojo.nome_gado = ctl_nome_gado.Text;

                    // The text boxes are cleared only when the BLL reports that the delete
                    // succeeded.
                    if (bll.ExcluirRegistro(oPojo, Name) == true)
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
            this.ctl_nome_gado = new System.Windows.Forms.TextBox();
            this.lbl_nome_gado = new System.Windows.Forms.Label();
            this.ctl_gado_id = new System.Windows.Forms.TextBox();
            this.lbl_gado_id = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalvar
            // 
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // ctl_nome_gado
            // 
            this.ctl_nome_gado.BackColor = System.Drawing.Color.White;
            this.ctl_nome_gado.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ctl_nome_gado.Location = new System.Drawing.Point(174, 58);
            this.ctl_nome_gado.MaxLength = 60;
            this.ctl_nome_gado.Name = "ctl_nome_gado";
            this.ctl_nome_gado.Size = new System.Drawing.Size(365, 20);
            this.ctl_nome_gado.TabIndex = 40;
            // 
            // lbl_nome_gado
            // 
            this.lbl_nome_gado.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_nome_gado.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_nome_gado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_nome_gado.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_nome_gado.ForeColor = System.Drawing.Color.Black;
            this.lbl_nome_gado.Location = new System.Drawing.Point(39, 58);
            this.lbl_nome_gado.Name = "lbl_nome_gado";
            this.lbl_nome_gado.Size = new System.Drawing.Size(129, 20);
            this.lbl_nome_gado.TabIndex = 42;
            this.lbl_nome_gado.Text = "Nome";
            this.lbl_nome_gado.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_gado_id
            // 
            this.ctl_gado_id.Enabled = false;
            this.ctl_gado_id.Location = new System.Drawing.Point(174, 32);
            this.ctl_gado_id.Name = "ctl_gado_id";
            this.ctl_gado_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_gado_id.TabIndex = 38;
            this.ctl_gado_id.Tag = "0";
            this.ctl_gado_id.TextChanged += new System.EventHandler(this.ctl_gado_id_TextChanged);
            this.ctl_gado_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_gado_id_KeyPress);
            // 
            // lbl_gado_id
            // 
            this.lbl_gado_id.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_gado_id.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_gado_id.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_gado_id.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_gado_id.Location = new System.Drawing.Point(39, 32);
            this.lbl_gado_id.Name = "lbl_gado_id";
            this.lbl_gado_id.Size = new System.Drawing.Size(129, 20);
            this.lbl_gado_id.TabIndex = 41;
            this.lbl_gado_id.Text = "Id";
            this.lbl_gado_id.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmGadoDetalhe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 230);
            this.Controls.Add(this.ctl_nome_gado);
            this.Controls.Add(this.lbl_nome_gado);
            this.Controls.Add(this.ctl_gado_id);
            this.Controls.Add(this.lbl_gado_id);
            this.Name = "FrmGadoDetalhe";
            this.Text = "FrmGadoDetalhe";
            this.Load += new System.EventHandler(this.FrmGadoDetalhe_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lbl_gado_id, 0);
            this.Controls.SetChildIndex(this.ctl_gado_id, 0);
            this.Controls.SetChildIndex(this.lbl_nome_gado, 0);
            this.Controls.SetChildIndex(this.ctl_nome_gado, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
