/*
 * Builds a PIS/COFINS sales summary for the current company over a date range, optionally narrowed
 * to one PIS/COFINS type, and opens it as a report. On load, both date fields are set and the type
 * combo is filled. btnAuditoria_Click validates the dates, resets the shared Filtro text, builds
 * an aggregate SQL query and appends the type condition from retornaFiltro. It then loads the rows
 * through CarregaDados and shows the rptVendasPisCofins report. retornaFiltro also appends to
 * Filtro, so it must run after Filtro has been reset for each report.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using POJOS;
using DB;
using DAO;
using UTEIS;
using FORMSPADRAO;
using System.Data.SqlClient;

namespace ESTOQUE
{
    public class FrmVendasPisCofins : FrmFiltroRelatorioPeriodo
    {
        private System.ComponentModel.IContainer components;

        private GroupBox gbFiltro;
        /// <summary>
        /// Readable description of the chosen filters, passed to the report as its filter text.
        /// </summary>
        private string Filtro = "";
        private Label label2;
        private Button btnLimpaTipo;
        private ComboBox ctl_tipo_pis_cofins_id;

        public FrmVendasPisCofins()
        {
            InitializeComponent();
        }

        private void btnLimpaTipo_Click(object sender, EventArgs e)
        {
            ctl_tipo_pis_cofins_id.SelectedValue = -1;
        }

    

        private void FrmVendasPisCofins_Load(object sender, EventArgs e)
        {
            // Both fields start from the server's current date rather than the local clock.
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();
            carregaCombo();
        }

        private void carregaCombo()
        {
            try
            {
                // carregaCombo returns the combo to use, with tipo_piscofins_id as the value and
                // nome_tipo as the displayed text.
                ctl_tipo_pis_cofins_id = UteisForms.carregaCombo(" SELECT tipo_piscofins_id , nome_tipo FROM tipo_piscofins (NOLOCK) ", ctl_tipo_pis_cofins_id, "tipo_piscofins_id", "nome_tipo");
                // No type is preselected, so the report is unfiltered by type until the user picks
                // one.
                ctl_tipo_pis_cofins_id.SelectedIndex = -1;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private string retornaFiltro()
        {
            string filtro = "";
            // The check uses the combo's Text, so an empty text adds no condition. The clause
            // relies on the main query joining tipo_piscofins under the alias T.
            if (ctl_tipo_pis_cofins_id.Text != "")
            {
                filtro += " AND T.tipo_piscofins_id  = " + ctl_tipo_pis_cofins_id.SelectedValue.ToString();
                Filtro += "Tipo PIS/COFINS : " + ctl_tipo_pis_cofins_id.Text + "\n";
            }

            return filtro;
        }

        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
                // The dates are placed as literal text in the BETWEEN clause, so both are checked
                // first.
                if (!UteisForms.IsDate(ctl_data_inicial.Text))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                if (!UteisForms.IsDate(ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                Filtro = "";
                // This assignment replaces any text left from a previous report before
                // retornaFiltro appends to it.
                Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";

                // Rows are grouped by type name and CST. The third column sums each item's total
                // rounded to two places, for example 2 × 12.50 − 1.00 + 0.30 = 24.30. Bases and
                // tax values are summed, while rates are averaged. Only invoices with status_sefaz
                // 100 are included, and both the invoice and the product cost row must belong to
                // the current company.
                string Sql = "SELECT  T.nome_tipo , I.cst_pis_cofins ,  sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)), " +
                                   "SUM(I.base_pis) AS base_pis, AVG(aliquota_pis) AS aliquota_pis , SUM(I.valor_pis) AS valor_pis , " +
                                   "       SUM(I.base_cofins) AS base_cofins, AVG(I.aliquota_cofins)AS aliquota_cofins, SUM(I.valor_cofins) AS valor_cofins " +
                            "   FROM nf_saida S(NOLOCK) " +
                            "   INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id) " +
                            "   INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id) " +
                            "   INNER JOIN produto_custo PC(NOLOCK) ON(PC.produto_id = I.produto_id) " +
                            "   INNER JOIN tipo_piscofins T(NOLOCK) ON(T.tipo_piscofins_id = PC.tipo_piscofins_id) " +
                            "  WHERE PC.empresa_id = " + UteisEmpresa.IdEmpresa + " AND s.empresa_id = " + UteisEmpresa.IdEmpresa + " AND S.status_sefaz = 100 AND " +
                            " s.data_emissao BETWEEN '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'";

                // The type condition goes before GROUP BY because it extends the WHERE clause.
                Sql += retornaFiltro() + " GROUP BY T.nome_tipo , I.cst_pis_cofins ORDER BY T.nome_tipo , I.cst_pis_cofins  ";

                ArrayList Lista = new ArrayList();
                Lista = CarregaDados(Sql);

                // A null list means CarregaDados failed and already showed a message. An empty
                // list still opens the report.
                if (Lista != null)
                {
                    // The rows are bound to the report's DtsVendas dataset, and Filtro is shown as
                    // its filter text.
                    RELATORIOS.RelPadrao rel = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, Lista, "rptVendasPisCofins.rdlc", "DtsVendas", Filtro, "");
                    rel.ShowDialog();
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private ArrayList CarregaDados(string Sql)
        {
            try
            {

                ConexaoSql Conn = new ConexaoSql();
                using (SqlConnection Mycon = Conn.Open())
                {

                    // The DAO runs the query on this connection and yields NfSaidaItens objects,
                    // which are copied into an ArrayList for the report.
                    NfSaidaDAO Sdao = new NfSaidaDAO(Mycon);
                    ArrayList ListaRetorno = new ArrayList();

                    foreach (NfSaidaItens s in Sdao.VendasPisCofins(Sql))
                    {
                        ListaRetorno.Add(s);
                    }
                    Conn.Close();
                    return ListaRetorno;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Null tells btnAuditoria_Click to skip the report.
                return null;
            }
        }

        private void FrmVendasPisCofins_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter moves focus forward and Shift+Enter moves it back. This works on child
                // controls because KeyPreview is set.
                this.SelectNextControl((Control)this.ActiveControl, !e.Shift, true, true, true);
            }

            if (e.KeyCode == Keys.Escape)
            {
                // Escape closes the form from any control.
                this.Close();
            }
        }



        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

      

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVendasPisCofins));
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnLimpaTipo = new System.Windows.Forms.Button();
            this.ctl_tipo_pis_cofins_id = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 176);
            this.panel1.Size = new System.Drawing.Size(435, 53);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(330, 9);
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.label2);
            this.gbFiltro.Controls.Add(this.btnLimpaTipo);
            this.gbFiltro.Controls.Add(this.ctl_tipo_pis_cofins_id);
            this.gbFiltro.Location = new System.Drawing.Point(3, 75);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(435, 80);
            this.gbFiltro.TabIndex = 28;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 149;
            this.label2.Text = "Tipo";
            // 
            // btnLimpaTipo
            // 
            this.btnLimpaTipo.Image = ((System.Drawing.Image)(resources.GetObject("btnLimpaTipo.Image")));
            this.btnLimpaTipo.Location = new System.Drawing.Point(393, 29);
            this.btnLimpaTipo.Name = "btnLimpaTipo";
            this.btnLimpaTipo.Size = new System.Drawing.Size(30, 23);
            this.btnLimpaTipo.TabIndex = 142;
            this.btnLimpaTipo.UseVisualStyleBackColor = true;
            this.btnLimpaTipo.Click += new System.EventHandler(this.btnLimpaTipo_Click);
            // 
            // ctl_tipo_pis_cofins_id
            // 
            this.ctl_tipo_pis_cofins_id.FormattingEnabled = true;
            this.ctl_tipo_pis_cofins_id.Location = new System.Drawing.Point(41, 29);
            this.ctl_tipo_pis_cofins_id.Name = "ctl_tipo_pis_cofins_id";
            this.ctl_tipo_pis_cofins_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_tipo_pis_cofins_id.TabIndex = 141;
            // 
            // FrmVendasPisCofins
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 232);
            this.Controls.Add(this.gbFiltro);
            this.KeyPreview = true;
            this.Name = "FrmVendasPisCofins";
            this.Text = "Vendas - PIS/COFINS";
            this.Load += new System.EventHandler(this.FrmVendasPisCofins_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVendasPisCofins_KeyDown);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.gbFiltro, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            this.ResumeLayout(false);

        }

      

    }
}
