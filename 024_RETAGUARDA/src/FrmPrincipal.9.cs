/*
 * Drives the notification web panel on the main form. The background worker calls CarregaDadosWeb
 * to point the embedded web view at a history page built from the company CNPJ. btnEsconder_Click
 * toggles the panel between hidden and its stored size. Clicks on the top-level menu items go
 * through MenuItem_Click, which hides the panel on the first click only. The shared
 * AcionouEventoClickEsconderPainelWeb flag coordinates these two paths.
 */
using BLL;
using DAO;
using ESTOQUE;
using POJOS;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using UTEIS;

namespace RETAGUARDA
{
    public partial class FrmPrincipal : Form
    {
        private void CarregaDadosWeb()
        {
            try
            {
                ToolTip toolTip = new ToolTip();
                toolTip.SetToolTip(this.btn_baixar_boleto, "Baixar Boletos");
                toolTip.SetToolTip(this.btnEsconder, "Abrir ou Fechar Notificações");
                UteisForms.ArquivoLog(ArquivoMensagem, $"CarregaDadosWeb : Inicio ");

                ArrayList dados = new ArrayList();
                // The CNPJ is appended to the fixed path as-is, with no encoding.
                string urlAuxiliar = $"https://api.example/api/historico_retaguarda/" + UteisEmpresa.Cnpj;
                UteisForms.ArquivoLog(ArquivoMensagem, $"CarregaDadosWeb : String Uri : " + urlAuxiliar );
                this.webView21.Source = new Uri(urlAuxiliar);
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "CarregaDadosWeb()" + " - erro: " + ex.Message.ToString());
                // Rethrowing after logging lets the error reach backgroundWorker1_DoWork, so
                // UteisForms.LeRetorno is skipped.
                throw ex;
            }
        }


        private void btnEsconder_Click(object sender, EventArgs e)
        {
            Size size = this.pnlDadosWeb.Size;
            // A width above 40 counts as open; after a hide the width is 0, so the next click
            // takes the else branch and reopens.
            if (size.Width > 40)
            {
                // Recording the hide stops MenuItem_Click from toggling the panel again.
                this.AcionouEventoClickEsconderPainelWeb = true;
                this.pnlDadosWeb.Parent = this;
                this.pnlDadosWeb.Size = new Size(0, 0);
                return;
            }
            else
            {
                try
                {
                    // A failed reload is logged and swallowed, so the panel still reopens.
                    webView21.Reload();
                }
                catch (Exception ex)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "btnEsconder_Click()" + " - erro: " + ex.Message.ToString());
                }
                // size_panel_DadosWeb supplies the open dimensions used to restore the panel.
                int height = this.size_panel_DadosWeb.Height;
                int width = this.size_panel_DadosWeb.Width;
                this.pnlDadosWeb.Parent = this;
                this.pnlDadosWeb.Size = new Size(width, height);
            }
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            CarregaDadosWeb();
            UteisForms.LeRetorno();
        }

        private void btn_baixar_boleto_Click(object sender, EventArgs e)
        {
            FrmBaixarBoleto frmBaixarBoleto = new FrmBaixarBoleto();
            frmBaixarBoleto.ShowDialog();
        }
        private void CarregaAcionamentoMenu()
        {
            foreach (ToolStripMenuItem menuItem in this.menuStrip1.Items)
            {
                if (menuItem != null)
                {
                    // Each top-level item gets the handler, so the first menu use hides the panel.
                    menuItem.Click += new EventHandler(this.MenuItem_Click);
                }
            }
        }
        private void MenuItem_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem == true)
            {
                // so fecha o painel web, se ação não tiver sido disparada antes
                if (!AcionouEventoClickEsconderPainelWeb)
                {
                    // Called with null arguments because btnEsconder_Click ignores sender and e.
                    this.btnEsconder_Click(null, null);
                }
                // Set even when the toggle was skipped, so every later menu click does nothing.
                this.AcionouEventoClickEsconderPainelWeb = true;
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
    }
}
