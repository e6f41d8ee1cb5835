/*
 * Reuses the inherited list screen, hides its four register buttons and places Confirmar and Sair
 * in the inherited panel1. The result travels through the static
 * ContaPagarReceberDAO.listaChequesTerceiros rather than a return value, so it is cleared on
 * construction and set only by Confirmar.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DAO;
using POJOS;

namespace FORMSPADRAO
{
    /// <summary>
    /// Base of the pick-from-list dialogs: the list screen (query, layout, search) without its
    /// register buttons; the rows ticked in the "X" column are handed back on Confirmar, in
    /// ContaPagarReceberDAO.listaChequesTerceiros as cheques (id, number, issuer, value, due date:
    /// the first five columns of the select). Closing without confirming hands back null.
    /// </summary>
    public class FrmPesqPadrao : FrmCadPadrao
    {
        public Button btnConfirmar;
        public Button btnSair;

        public FrmPesqPadrao()
        {
            InitializeComponent();
            // Cleared here so that a list left by an earlier dialog is not read as this one's
            // result when the user leaves with Sair or closes the window.
            ContaPagarReceberDAO.listaChequesTerceiros = null;
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            ArrayList lista = new ArrayList();
            foreach (DataGridViewRow linha in linhasSelecionadas())
            {
                // Cell 0 is skipped. An empty value cell becomes 0 and an empty due date becomes
                // null.
                lista.Add(new ChequeTerceiro
                {
                    IdCheque = Convert.ToInt32(linha.Cells[1].Value),
                    Numero = Convert.ToString(linha.Cells[2].Value),
                    Emitente = Convert.ToString(linha.Cells[3].Value),
                    Valor = linha.Cells[4].Value == DBNull.Value ? 0 : Convert.ToDecimal(linha.Cells[4].Value),
                    Vencimento = linha.Cells[5].Value == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(linha.Cells[5].Value)
                });
            }
            // Confirming with no ticked rows also yields null, the same as leaving without
            // confirming.
            ContaPagarReceberDAO.listaChequesTerceiros = lista.Count > 0 ? lista : null;
            Close();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.btnConfirmar = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnConfirmar);
            this.panel1.Controls.Add(this.btnSair);
            // 
            // btnNovo, btnRelatorio, btnAlteracaoGrupo, btnBaixarSelecionados
            // 
            this.btnNovo.Visible = false;
            this.btnRelatorio.Visible = false;
            this.btnAlteracaoGrupo.Visible = false;
            this.btnBaixarSelecionados.Visible = false;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Location = new System.Drawing.Point(7, 6);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new System.Drawing.Size(93, 39);
            this.btnConfirmar.TabIndex = 4;
            this.btnConfirmar.Text = "&Confirmar";
            this.btnConfirmar.UseVisualStyleBackColor = true;
            this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(107, 6);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(93, 39);
            this.btnSair.TabIndex = 5;
            this.btnSair.Text = "Sai&r";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // FrmPesqPadrao
            // 
            this.Name = "FrmPesqPadrao";
            this.Text = "Pesquisa";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
