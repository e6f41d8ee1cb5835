/*
 * A report filter form that totals PIS/COFINS bases and amounts from finalized purchase invoice
 * items over a date range, optionally for one PIS/COFINS type, and shows them in a report. Load
 * puts the server date into both date fields and fills the type combo. The report button validates
 * the dates, resets the Filtro caption, builds the SQL, and appends the optional type condition
 * through retornaFiltro. It then loads the rows through CarregaDados and opens RelPadrao. Filtro
 * carries the readable summary of the chosen filters from these steps to the report header.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using POJOS;
using DB;
using DAO;
using UTEIS;
using RELATORIOS;

namespace ESTOQUE
{
    public class FrmComprasPisCofins : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbFiltro;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnLimpaTipo;
        private System.Windows.Forms.ComboBox ctl_tipo_pis_cofins_id;
        private string Filtro = "";

        public FrmComprasPisCofins()
        {
            InitializeComponent();
        }

        private void FrmComprasPisCofins_Load(object sender, EventArgs e)
        {
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();
            carregaCombo(); 
        }

        private void carregaCombo()
        {
            try
            {
                // The combo is replaced by what UteisForms.carregaCombo returns, with
                // tipo_piscofins_id as the value and nome_tipo as the shown text.
                ctl_tipo_pis_cofins_id = UteisForms.carregaCombo(" SELECT tipo_piscofins_id , nome_tipo FROM tipo_piscofins (NOLOCK) ", ctl_tipo_pis_cofins_id, "tipo_piscofins_id", "nome_tipo");
                // Leaving no item selected makes the combo text empty, so by default retornaFiltro
                // adds no type condition.
                ctl_tipo_pis_cofins_id.SelectedIndex = -1;
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private string retornaFiltro()
        { 
            string fil = "";
           
            // The check is on Text, while the SQL uses SelectedValue, so a type is filtered only
            // when the combo shows a non-empty text.
            if (ctl_tipo_pis_cofins_id.Text != "")
            {
                fil = fil + " AND T.tipo_piscofins_id  = " + ctl_tipo_pis_cofins_id.SelectedValue.ToString();
                // This appends to Filtro rather than setting it, so it relies on
                // btnAuditoria_Click having reset Filtro to the period line just before.
                Filtro = Filtro + "Tipo PIS/COFINS : " + ctl_tipo_pis_cofins_id.Text + "\n";
            }

            return fil;
        }

        private void btnLimpaTipo_Click(object sender, EventArgs e)
        {
            ctl_tipo_pis_cofins_id.SelectedIndex = -1;
        }

        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {

                if (!UteisForms.IsDate(ctl_data_inicial.Text))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!UteisForms.IsDate(ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Both dates are rewritten as yyyyMMdd HH:mm:ss for the literals in BETWEEN. A
                // date typed without a time becomes 00:00:00 and is used as that exact bound.
                string dataInicial = Convert.ToDateTime(ctl_data_inicial.Text).ToString("yyyyMMdd HH:mm:ss");
                string dataFinal = Convert.ToDateTime(ctl_data_final.Text).ToString("yyyyMMdd HH:mm:ss");

                Filtro = "";
                // Filtro starts with the period line; retornaFiltro may add a type line after it.
                Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";
                // Only invoices with status 'F' count. Items reach their type through the product.
                // Bases and amounts are summed and rates averaged for each type and CST pair.
                string Sql = "SELECT " +
                                " T.nome_tipo , I.cst_pis_cofins , SUM(I.base_pis) AS base_pis,  AVG(aliquota_pis) AS aliquota_pis ,  SUM(I.valor_pis) AS valor_pis , " +
                                " SUM(I.base_cofins) AS base_cofins, AVG(I.aliquota_cofins)AS aliquota_cofins, SUM(I.valor_cofins) AS valor_cofins  " +
                                " FROM nf_entrada S(NOLOCK) " +
                                " INNER JOIN nf_entrada_itens I(NOLOCK) ON(I.nf_entrada_id = S.nf_entrada_id) " +
                                " INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id) " +
                                " INNER JOIN tipo_piscofins T(NOLOCK) ON(T.tipo_piscofins_id = P.tipo_piscofins_id) " +
                                " WHERE S.status_nf_entrada = 'F' AND  s.data_entrada BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'";

                // The type condition starts with AND, so it must come after the WHERE clause and
                // before GROUP BY.
                Sql = Sql + retornaFiltro() + " GROUP BY T.nome_tipo , I.cst_pis_cofins ORDER BY T.nome_tipo , I.cst_pis_cofins  "; 

                ArrayList lista = null;
                lista = CarregaDados(Sql);

                // A null list means CarregaDados already showed an error, so no report opens. An
                // empty list still opens it.
                if (lista != null)
                {
                    RelPadrao Rel = new RelPadrao(UteisEmpresa.DadosEmpresa, lista, "rptComprasPisCofins.rdlc", "DtsCompras", Filtro, "");
                    Rel.ShowDialog();
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the query through NfEntradaDAO.CompraPisCofins on a new connection and copies each
        /// NfEntradaItens row into an ArrayList. On any exception it shows the message and returns
        /// null, which the caller treats as "no report".
        /// </summary>
        private ArrayList CarregaDados(string Sql)
        {
            try
            {
                ConexaoSql bd = new ConexaoSql();
                using (SqlConnection Cn = bd.Open())
                {
                    NfEntradaDAO NEDao = new NfEntradaDAO(Cn);
                    ArrayList lista = new ArrayList();
                    foreach (NfEntradaItens nei in NEDao.CompraPisCofins(Sql))
                    {
                        lista.Add(nei);
                    }
                    // Closes through the ConexaoSql wrapper before returning; the using block
                    // disposes Cn afterwards as well.
                    bd.Close();
                    return lista;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
                return null;
            }
        }

        /// <summary>
        /// KeyPreview is set, so these keys reach the form from any control: Enter moves focus
        /// forward, Shift+Enter backward, and Escape closes the form.
        /// </summary>
        private void FrmComprasPisCofins_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.Escape)
            {
                Close();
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmComprasPisCofins));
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
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.label2);
            this.gbFiltro.Controls.Add(this.btnLimpaTipo);
            this.gbFiltro.Controls.Add(this.ctl_tipo_pis_cofins_id);
            this.gbFiltro.Location = new System.Drawing.Point(3, 75);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(435, 80);
            this.gbFiltro.TabIndex = 29;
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
            // FrmComprasPisCofins
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 232);
            this.Controls.Add(this.gbFiltro);
            this.KeyPreview = true;
            this.Name = "FrmComprasPisCofins";
            this.Text = "Compras - PIS/COFINS";
            this.Load += new System.EventHandler(this.FrmComprasPisCofins_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmComprasPisCofins_KeyDown);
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
