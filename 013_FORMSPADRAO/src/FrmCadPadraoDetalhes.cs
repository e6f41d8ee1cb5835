using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DB;
using POJOS;
using UTEIS;

namespace FORMSPADRAO
{
    /// <summary>
    /// Base detail (edit) screen of the registers: the bottom panel1 with the buttons the derived
    /// forms handle (Novo, Salvar, Excluir, Pesquisar), Sair that closes the screen and Auditoria
    /// that lists the audit trail written for the screen; selecionaTexto and RegisterFocusEvents
    /// give its fields select-all and the focus colour.
    /// </summary>
    public partial class FrmCadPadraoDetalhes : Form
    {
        public FrmCadPadraoDetalhes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives every text, combo and masked field in the tree (group boxes and tab pages too)
        /// the light yellow colour while it has the focus. Each call adds the handlers again.
        /// </summary>
        public void RegisterFocusEvents(Control.ControlCollection controls)
        {
            foreach (Control ctl in controls)
            {
                if (ctl is TextBox || ctl is RichTextBox || ctl is ComboBox || ctl is MaskedTextBox)
                {
                    ctl.Enter += new EventHandler(controlFocus_Enter);
                    ctl.Leave += new EventHandler(controlFocus_Leave);
                }
                RegisterFocusEvents(ctl.Controls);
            }
        }

        /// <summary>Selects the whole text of every TextBox in the tree when it gets the focus.</summary>
        public void selecionaTexto(Control.ControlCollection controls)
        {
            foreach (Control ctl in controls)
            {
                if (ctl is TextBox) ctl.Enter += new EventHandler(selecionaTexto_Enter);
                selecionaTexto(ctl.Controls);
            }
        }

        private void selecionaTexto_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        private void controlFocus_Enter(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = Color.FromArgb(255, 255, 192);
        }

        private void controlFocus_Leave(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = Color.White;
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>The audit rows written for this screen, newest first, for a login with the audit permission.</summary>
        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
                if (!UteisForms.Permissoes("AU", "FrmAuditoriaPadrao", ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                using (FrmAuditoriaPadrao janela = new FrmAuditoriaPadrao(Name)) janela.ShowDialog(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
