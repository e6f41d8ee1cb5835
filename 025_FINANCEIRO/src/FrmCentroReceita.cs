/*
 * Shows the CentroReceita records as a tree, rebuilt through CentroReceitaBll each time the form
 * is activated. A context menu on the tree works on the selected node, taking the node's code as
 * the text before its first hyphen. "Selecionar" turns that code into an id and opens
 * FrmCentroReceitaDetalhe with it. "Incluir" stores the code in the detail form's static CodPai
 * and then opens the detail form. The report button checks the "R" permission, loads every record
 * through CentroReceitaDAO into an ArrayList and shows it in RelPadrao.
 */
using POJOS;
using BLL;
using DAO;
using UTEIS;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using DB;
using RELATORIOS;
using FORMSPADRAO;

namespace FINANCEIRO
{
    public class FrmCentroReceita : FrmPadraoArvore
    {
   
        private System.ComponentModel.IContainer components;
        private CentroReceitaBll bll = new CentroReceitaBll();

        public FrmCentroReceita()
        {
            InitializeComponent();
        
        }

        public ContextMenuStrip contextMenuStrip1;
        public ToolStripMenuItem incluirToolStripMenuItem;
        public ToolStripMenuItem SelecionarToolStripMenuItem;

        private void CarregaArvore()
        {
            try
            {

                // The current tree is handed to the BLL and the returned reference replaces
                // tvArvore, so the BLL may fill the same control or return another one.
                tvArvore = bll.CarregaArvore(tvArvore);

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Activated fires every time the form regains focus, not only on first show, so the tree
        /// is rebuilt after returning from the detail form.
        /// </summary>
        private void FrmCentroReceitaTeste_Activated(object sender, EventArgs e)
        {
            CarregaArvore();
        }

        private void SelecionarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both checks are needed: a node can remain SelectedNode without being shown as
            // selected, and the menu then does nothing.
            if (tvArvore.SelectedNode != null && tvArvore.SelectedNode.IsSelected)
            {
                int CenttroReceitaId = 0;
                try
                {
                    // Node text is expected as "code-description": for "01.002-VENDAS", IndexOf
                    // gives 6 and Substring(0, 6) yields "01.002". A text with no hyphen makes
                    // IndexOf return -1, so Substring throws and the catch below shows the
                    // message.
                    CenttroReceitaId = CentroReceitaBll.CentroReceitaId(tvArvore.SelectedNode.Text.ToString().Substring(0, tvArvore.SelectedNode.Text.ToString().IndexOf("-")));
                    MenuSistema.menuPrincipal("FINANCEIRO.FrmCentroReceitaDetalhe", CenttroReceitaId.ToString(),"RETAGUARDA");
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void incluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tvArvore.SelectedNode != null && tvArvore.SelectedNode.IsSelected)
            {
                try
                {
                    // CodPai is static, so this value is seen by every FrmCentroReceitaDetalhe
                    // instance. If extraction throws, the message is shown but the form still
                    // opens, and CodPai keeps whatever value it already had.
                    FrmCentroReceitaDetalhe.CodPai = tvArvore.SelectedNode.Text.ToString().Substring(0, tvArvore.SelectedNode.Text.ToString().IndexOf("-"));
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // The instance supplies the Name used to build the qualified form name
                // "FINANCEIRO.FrmCentroReceitaDetalhe" passed to menuPrincipal.
                FrmCentroReceitaDetalhe frmCentroReceitaDetalhe = new FrmCentroReceitaDetalhe();
                this.Formulario = frmCentroReceitaDetalhe;
                MenuSistema.menuPrincipal("FINANCEIRO." + this.Formulario.Name, "","RETAGUARDA");

           
            }

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmCentroReceitaDetalhe","","RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
    

            try
            {
                // When the permission check fails, the method returns before any data is loaded.
                if (!UteisForms.Permissoes("R",this.Name, ConfigRetaguarda.IdLogin ,"R"))
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                relatorio();
      
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void relatorio()
        {
            System.Collections.ArrayList alRelatorio = null;
            alRelatorio = CarregaDados();
            RelPadrao oReport = new RelPadrao(UteisEmpresa.DadosEmpresa, alRelatorio, "rptCentroReceita.rdlc", "DtsCentroReceita", "", "");
            oReport.ShowDialog();


        }

        /// <summary>
        /// Returns null when loading fails, after showing the error. The connection is closed
        /// explicitly and is also disposed when the using block ends.
        /// </summary>
        private System.Collections.ArrayList CarregaDados()
        {
            try
            {

                ConexaoSql conexaoSql = new ConexaoSql();
                using (System.Data.SqlClient.SqlConnection objConn = conexaoSql.Open())
                {
                    CentroReceitaDAO centroReceitaDAO = new CentroReceitaDAO(objConn);
                    System.Collections.ArrayList alDados = new System.Collections.ArrayList();
                    foreach (CentroReceita centroReceita in centroReceitaDAO.TodosRegistros(""))
                    {
                        alDados.Add(centroReceita);
                    }
                    conexaoSql.Close();
                    return alDados;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
                return null;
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
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.incluirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SelecionarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRelatorio
            // 
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // tvArvore
            // 
            this.tvArvore.ContextMenuStrip = this.contextMenuStrip1;
            this.tvArvore.LineColor = System.Drawing.Color.Black;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.incluirToolStripMenuItem,
            this.SelecionarToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(129, 48);
            // 
            // incluirToolStripMenuItem
            // 
            this.incluirToolStripMenuItem.Name = "incluirToolStripMenuItem";
            this.incluirToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.incluirToolStripMenuItem.Text = "Incluir";
            this.incluirToolStripMenuItem.Click += new System.EventHandler(this.incluirToolStripMenuItem_Click);
            // 
            // SelecionarToolStripMenuItem
            // 
            this.SelecionarToolStripMenuItem.Name = "SelecionarToolStripMenuItem";
            this.SelecionarToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.SelecionarToolStripMenuItem.Text = "Selecionar";
            this.SelecionarToolStripMenuItem.Click += new System.EventHandler(this.SelecionarToolStripMenuItem_Click);
            // 
            // FrmCentroReceita
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmCentroReceita";
            this.Text = "FrmCentroReceitaTeste";
            this.Activated += new System.EventHandler(this.FrmCentroReceitaTeste_Activated);
            this.Controls.SetChildIndex(this.tvArvore, 0);
            this.Controls.SetChildIndex(this.btnNovo, 0);
            this.Controls.SetChildIndex(this.btnRelatorio, 0);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        
    }
}
