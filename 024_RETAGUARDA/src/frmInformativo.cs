/*
 * Shows a borderless notice window whose content is a web page fetched for the current company,
 * and keeps a param.xml file of module flags and counts beside the executable. Load starts the
 * page navigation and runs the module validation; the first Shown event hides the form, and
 * DocumentCompleted later sizes it to the page height. A BackgroundWorker runs
 * UteisForms.LeRetorno. On failure the worker loads or creates param.xml and cancels, so the
 * completion handler disposes the form. On success the handler saves the config if it is loaded,
 * reveals the buttons and shows the form. carregaArquivoIni and criarArquivoConfig share the
 * static fields of POJOS.Informativo and depend on the same element order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using UTEIS;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using POJOS;
using System.Xml;

namespace RETAGUARDA
{
    public class FrmInformativo : Form
    {
        private IContainer components;
        private Button btnSair;
        /// <summary>
        /// Config file path next to the executable; both the reader and the writer below use it.
        /// </summary>
        private string ArquivoParamXML = Application.StartupPath + "\\param.xml";
        /// <summary>
        /// Static, so every instance appends to the same log file.
        /// </summary>
        private static string ArquivoLogInformativo = Application.StartupPath + "\\logInformativo.txt";

        private WebBrowser webBrowser1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Button button1;
        private ToolTip toolTip1;

        public FrmInformativo()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Each step is logged before and after, so the log shows how far loading got if
        /// CarregaInformativo throws and the exception escapes Load.
        /// </summary>
        private void FrmInformativo_Load(object sender, EventArgs e)
        {
            UteisForms.ArquivoLog(ArquivoLogInformativo, "FrmInformativo_Load - antes - CarregaInformativo()");
            CarregaInformativo();
            UteisForms.ArquivoLog(ArquivoLogInformativo, "FrmInformativo_Load - apos - CarregaInformativo()");

            UTEIS.Validacao.ValidaModulos();


            UteisForms.ArquivoLog(ArquivoLogInformativo, "FrmInformativo_Load - apos - backgroundWorker1.RunWorkerAsync()");
        }


        /// <summary>
        /// Builds the notice URL by appending UteisEmpresa.Cnpj to a fixed base address and points
        /// the browser at it.
        /// </summary>
        private void CarregaInformativo()
        {
            try
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoLogInformativo, "CarregaInformativo : Inicio ");

                string Uri = "https://avisos.example/api/avisos/" + UTEIS.UteisEmpresa.Cnpj;

                UTEIS.UteisForms.ArquivoLog(ArquivoLogInformativo, "CarregaInformativo : String Uri : " + Uri);


                // Navigate returns before the page arrives; sizing happens later in
                // webBrowser1_DocumentCompleted.
                webBrowser1.Navigate(Uri);
                UTEIS.UteisForms.ArquivoLog(ArquivoLogInformativo, "CarregaInformativo : webBrowser1.Navigate(new Uri(Uri))");

            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(ArquivoLogInformativo, "CarregaInformativo() - erro: " + ex.Message.ToString());
                // The error is logged and then rethrown, so it still reaches FrmInformativo_Load.
                throw ex;

            }
        }


        /// <summary>
        /// Reads param.xml into the POJOS.Informativo fields by child position, not by element
        /// name. Index 0 is read as modulo_nfe and index 11 as qte_nfce, so the file must keep the
        /// order that criarArquivoConfig writes.
        /// </summary>
        private void carregaArquivoIni()
        {
            try
            {
                /* LER ARQUIVO XML */
                XmlDocument doc = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities that the file
                // references.
                doc.XmlResolver = null;
                doc.Load(this.ArquivoParamXML);

                POJOS.Informativo.modulo_nfe = doc.SelectSingleNode("Config").ChildNodes[0].InnerText;
                POJOS.Informativo.modulo_nfce = doc.SelectSingleNode("Config").ChildNodes[1].InnerText;
                POJOS.Informativo.modulo_recargacelular = doc.SelectSingleNode("Config").ChildNodes[2].InnerText;
                POJOS.Informativo.modulo_vendaexterna = doc.SelectSingleNode("Config").ChildNodes[3].InnerText;
                POJOS.Informativo.modulo_sintegra = doc.SelectSingleNode("Config").ChildNodes[4].InnerText;
                POJOS.Informativo.modulo_spedfiscal = doc.SelectSingleNode("Config").ChildNodes[5].InnerText;
                POJOS.Informativo.modulo_spedpiscofins = doc.SelectSingleNode("Config").ChildNodes[6].InnerText;
                POJOS.Informativo.modulo_sngpc = doc.SelectSingleNode("Config").ChildNodes[7].InnerText;
                POJOS.Informativo.modulo_somentenfe = doc.SelectSingleNode("Config").ChildNodes[8].InnerText;
                POJOS.Informativo.qte_frentecaixa = doc.SelectSingleNode("Config").ChildNodes[9].InnerText;
                POJOS.Informativo.qte_prevenda = doc.SelectSingleNode("Config").ChildNodes[10].InnerText;
                POJOS.Informativo.qte_nfce = doc.SelectSingleNode("Config").ChildNodes[11].InnerText;

            }
            catch (Exception)
            {
                // Any read failure, such as a missing file or too few child nodes, rewrites the
                // file from the current field values and then reads it again by recursion.
                this.criarArquivoConfig();
                this.carregaArquivoIni();
            }
        }



        /// <summary>
        /// Writes param.xml from the POJOS.Informativo fields. Errors are shown in a message box
        /// and are not thrown.
        /// </summary>
        private void criarArquivoConfig()
        {
            try
            {
                /* CRIAR ARQUIVO XML */
                XmlTextWriter textWritter = new XmlTextWriter(this.ArquivoParamXML, null);

                textWritter.WriteStartDocument();
                textWritter.WriteStartElement("Config");

                // A null modulo_nfe counts as "nothing loaded", so all twelve values are set to
                // "0" before any ToString call.
                if (POJOS.Informativo.modulo_nfe == null)
                {
                    POJOS.Informativo.modulo_nfe = "0";
                    POJOS.Informativo.modulo_nfce = "0";
                    POJOS.Informativo.modulo_recargacelular = "0";
                    POJOS.Informativo.modulo_vendaexterna = "0";
                    POJOS.Informativo.modulo_sintegra = "0";
                    POJOS.Informativo.modulo_spedfiscal = "0";
                    POJOS.Informativo.modulo_spedpiscofins = "0";
                    POJOS.Informativo.modulo_sngpc = "0";
                    POJOS.Informativo.modulo_somentenfe = "0";
                    POJOS.Informativo.qte_frentecaixa = "0";
                    POJOS.Informativo.qte_prevenda = "0"; ;
                    POJOS.Informativo.qte_nfce = "0";

                }

                // Element order here sets the indices 0 to 11 that carregaArquivoIni reads.
                textWritter.WriteElementString("Modulo_nfe", POJOS.Informativo.modulo_nfe.ToString());
                textWritter.WriteElementString("Modulo_nfce", POJOS.Informativo.modulo_nfce.ToString());
                textWritter.WriteElementString("Modulo_recargacelular", POJOS.Informativo.modulo_recargacelular.ToString());
                textWritter.WriteElementString("Modulo_vendaexterna", POJOS.Informativo.modulo_vendaexterna.ToString());
                textWritter.WriteElementString("Modulo_sintegra", POJOS.Informativo.modulo_sintegra.ToString());
                textWritter.WriteElementString("Modulo_spedfiscal ", POJOS.Informativo.modulo_spedfiscal.ToString());
                textWritter.WriteElementString("Modulo_spedpiscofins", POJOS.Informativo.modulo_spedpiscofins.ToString());
                textWritter.WriteElementString("Modulo_sngpc", POJOS.Informativo.modulo_sngpc.ToString());
                textWritter.WriteElementString("SomenteNFe", POJOS.Informativo.modulo_somentenfe.ToString());

                // qte_frentecaixa gets its own null default, which covers the case where the
                // modules were loaded but this count was not.
                if (POJOS.Informativo.qte_frentecaixa == null)
                {

                    POJOS.Informativo.qte_frentecaixa = "0";
                }
                textWritter.WriteElementString("QTE_FRENTECAIXA", POJOS.Informativo.qte_frentecaixa.ToString());
                textWritter.WriteElementString("QTE_PREVENDA", POJOS.Informativo.qte_prevenda.ToString());
                textWritter.WriteElementString("QTE_NFCE", POJOS.Informativo.qte_nfce.ToString());

                textWritter.WriteEndElement();
                // Close ends the open Config element and releases the file, so a later Load can
                // open it.
                textWritter.Close();
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Fires even when a child control has focus, because KeyPreview is enabled in
        /// InitializeComponent; Escape disposes the form.
        /// </summary>
        private void FrmInformativo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                base.Dispose();
            }

        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            base.Dispose();

        }

        /// <summary>
        /// Runs on the worker thread. Any exception is logged, and e.Cancel is set so the
        /// completion handler disposes the form.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                //Efetuando metodo que leitura arquivo retorno boleto
                UteisForms.LeRetorno();
            }
            catch (Exception ex)
            {


                UteisForms.ArquivoLog(ArquivoLogInformativo, "backgroundWorker1_DoWork) - erro: " + ex.Message.ToString());
                // If the config was never loaded, reading it here creates param.xml with zeros
                // when the file is missing or unreadable.
                if (POJOS.Informativo.modulo_nfe == null)
                {
                    carregaArquivoIni();
                }

                e.Cancel = true;
            }
        }

        /// <summary>
        /// Cancelled or faulted runs dispose the form without showing it. Only a clean run shows
        /// the form.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                base.Dispose();
                return;
            }
            if (e.Error != null)
            {
                base.Dispose();
                return;
            }

            // A non-null modulo_nfe means values are in memory, so they are written back to
            // param.xml.
            if (POJOS.Informativo.modulo_nfe != null)
            {
                criarArquivoConfig();
            }


            //Exibindo Botao Baixar Boleto
            button1.Visible = true;
            btnSair.Visible = true;

            // Shown fires only on the first display, so this Show makes the form visible after the
            // initial Hide.
            base.Show();


        }

        /// <summary>
        /// Keeps the form hidden at its first display until the worker finishes.
        /// </summary>
        private void FrmInformativo_Shown(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Fits the form to the loaded page. For example, a 900-pixel page against a 602-pixel form
        /// turns scroll bars on and resizes the form to 607×900. The comparison uses the height
        /// before the resize.
        /// </summary>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (webBrowser1.Document != null)
            {
                int scrollHeight = webBrowser1.Document.Body.ScrollRectangle.Height;

                if (scrollHeight > this.Height)
                {
                    webBrowser1.ScrollBarsEnabled = true;
                }
                this.Size = new Size(607, scrollHeight);
            }


        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            // Opens the boleto download form modally over this one.
            FrmBaixarBoleto FrmBaixarBoleto = new FrmBaixarBoleto();
            FrmBaixarBoleto.ShowDialog();
        }

        /// <summary>
        /// Disposes the designer container, which holds toolTip1, along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Fuchsia background equals TransparencyKey, so any area the page does not cover is
        /// see-through. The window has no border or control box. button1 starts hidden until the
        /// worker completes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInformativo));
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.btnSair = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(607, 602);
            this.webBrowser1.TabIndex = 57;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // btnSair
            // 
            this.btnSair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSair.Image = ((System.Drawing.Image)(resources.GetObject("btnSair.Image")));
            this.btnSair.Location = new System.Drawing.Point(551, 0);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(56, 35);
            this.btnSair.TabIndex = 56;
            this.btnSair.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(12, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(127, 32);
            this.button1.TabIndex = 58;
            this.button1.Text = "Baixar Boleto";
            this.toolTip1.SetToolTip(this.button1, "Click aqui para BAIXAR seu Boleto Atualizado !");
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // FrmInformativo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Fuchsia;
            this.ClientSize = new System.Drawing.Size(607, 602);
            this.ControlBox = false;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.webBrowser1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmInformativo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.Load += new System.EventHandler(this.FrmInformativo_Load);
            this.Shown += new System.EventHandler(this.FrmInformativo_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmInformativo_KeyDown);
            this.ResumeLayout(false);

        }
    }
}
