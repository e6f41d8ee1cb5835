/*
 * Lays out the tree and its two buttons in code. The tree is anchored on all four sides so it
 * grows with the window, the buttons stay bottom-left, and no events are wired here.
 */
using System.Windows.Forms;

namespace FORMSPADRAO
{
    /// <summary>
    /// Base of the tree registers (plan of accounts, cost centres, PIS/COFINS types...): the tree
    /// tvArvore the derived form fills and handles, btnNovo and btnRelatorio under it, and
    /// Formulario, the detail form the derived form opens for a node.
    /// </summary>
    public class FrmPadraoArvore : Form
    {
        public TreeView tvArvore;
        public Button btnNovo;
        public Button btnRelatorio;
        public Form Formulario;

        public FrmPadraoArvore()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.tvArvore = new System.Windows.Forms.TreeView();
            this.btnNovo = new System.Windows.Forms.Button();
            this.btnRelatorio = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tvArvore
            // 
            this.tvArvore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvArvore.HideSelection = false;
            this.tvArvore.Location = new System.Drawing.Point(12, 12);
            this.tvArvore.Name = "tvArvore";
            this.tvArvore.Size = new System.Drawing.Size(970, 524);
            this.tvArvore.TabIndex = 0;
            // 
            // btnNovo
            // 
            this.btnNovo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNovo.Location = new System.Drawing.Point(12, 542);
            this.btnNovo.Name = "btnNovo";
            this.btnNovo.Size = new System.Drawing.Size(94, 39);
            this.btnNovo.TabIndex = 1;
            this.btnNovo.Text = "&Novo";
            this.btnNovo.UseVisualStyleBackColor = true;
            // 
            // btnRelatorio
            // 
            this.btnRelatorio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRelatorio.Location = new System.Drawing.Point(112, 542);
            this.btnRelatorio.Name = "btnRelatorio";
            this.btnRelatorio.Size = new System.Drawing.Size(94, 39);
            this.btnRelatorio.TabIndex = 2;
            this.btnRelatorio.Text = "&Relatório";
            this.btnRelatorio.UseVisualStyleBackColor = true;
            // 
            // FrmPadraoArvore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Controls.Add(this.tvArvore);
            this.Controls.Add(this.btnNovo);
            this.Controls.Add(this.btnRelatorio);
            this.Name = "FrmPadraoArvore";
            this.Text = "FrmPadraoArvore";
            this.ResumeLayout(false);
        }
    }
}
