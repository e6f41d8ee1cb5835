/*
 * Lists products whose validity date falls between two typed dates for the current company, with
 * each product's available stock summed. Loading the form puts the server date in both date
 * fields. The report button checks both dates, builds the query, passes it to CarregaDados and
 * opens the shared report viewer with a filter caption. CarregaDados reads the rows through the
 * product DAO and sets each row's day count against the server date. Errors surface as message
 * boxes and stop the report.
 */
using FORMSPADRAO;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ESTOQUE
{
    public class FrmRelatorioProdutoValidade : FrmFiltroRelatorioPeriodo
    {
        System.ComponentModel.IContainer components = null;
        string Filtro = "";


        public FrmRelatorioProdutoValidade()
        {
            InitializeComponent();
        }

        private void FrmRelatorioProdutoValidade_Load(object sender, EventArgs e)
        {
            // Both ends start at the same server value, so the user has to widen the range to
            // cover more than that moment.
            ctl_data_inicial.Text = UTEIS.UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UTEIS.UteisForms.DataServidor().ToString();
        }

        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
                // Each date is checked before conversion, and the method returns after its
                // warning, so no query runs on bad input.
                if (!UTEIS.UteisForms.IsDate(ctl_data_inicial.Text))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!UTEIS.UteisForms.IsDate(ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                DateTime dataInicial = Convert.ToDateTime(ctl_data_inicial.Text);
                DateTime dataFinal = Convert.ToDateTime(ctl_data_final.Text);

                Filtro = "";
                // Filtro is rebuilt on every click and becomes the caption passed to the report.
                Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";
                                                
                // Available stock is quantity minus reserved, summed over every stock record in
                // the company's locations. Rows are grouped by EAN, name and validity date and
                // sorted with the soonest date first. The range uses DateTime.ToString(), so its
                // text follows the client culture.
                string Sql = "SELECT   p.ean_principal, p.nome_produto, p.data_validade,       SUM(E.quantidade - E.quantidade_reservada) AS quantidade " +
                             " FROM produto P(NOLOCK) " +
                                 "   INNER JOIN produto_estoque E (NOLOCK) ON(P.produto_id = E.produto_id) " + 
                                 "  INNER JOIN local_estoque L(NOLOCK)ON(L.local_estoque_id = E.local_estoqueid)" +
                            "  WHERE L.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() +
                            " AND  P.data_validade BETWEEN '" + dataInicial.ToString() + "' AND '" + dataFinal.ToString() + "' " +
                            "  GROUP by p.ean_principal, p.nome_produto, p.data_validade " +
                            "  order by p.data_validade ";

                ArrayList dados = null;

                dados = CarregaDados(Sql);

                // Null means CarregaDados has already shown its error. An empty list still opens
                // the report.
                if (dados != null)
                {
                    RELATORIOS.RelPadrao tela = new RELATORIOS.RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, dados, "rptProdutoValidade.rdlc", "DtsProduto", Filtro, "");
                    tela.ShowDialog();
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            
        }

        /// <summary>
        /// Uses one connection for the DAO call and returns the rows with qte_dias filled. On any
        /// exception it shows the message and returns null.
        /// </summary>
        private ArrayList CarregaDados(string Sql)
        {
            try
            {

                DB.ConexaoSql cone = new DB.ConexaoSql();
                using (SqlConnection myConnection = cone.Open())
                {
                    DAO.ProdutoDAO dao = new DAO.ProdutoDAO(myConnection);
                    ArrayList dados = new ArrayList();

                    foreach (POJOS.ProdutoValidade p in dao.RelatorioValidades(Sql))
                    {
                        // The day count is server time minus validity, so past dates give positive
                        // counts and future dates negative ones. For example, validity three days
                        // ago gives 3, and five days ahead gives -5. Convert.ToInt32 rounds any
                        // fraction of a day left by the time of day.
                        TimeSpan ts = UTEIS.UteisForms.DataServidor().Subtract(Convert.ToDateTime(p.data_validade));
                        p.qte_dias = Convert.ToInt32(ts.TotalDays); 
                        dados.Add(p);
                    }

                    cone.Close();

                    return dados;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }

        }

        /// <summary>
        /// Enter moves focus to the next control and Shift+Enter to the previous one. Escape closes
        /// the form.
        /// </summary>
        private void FrmRelatorioProdutoValidade_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Moves the inherited panel and button and wires the click, load and key handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 76);
            this.panel1.Size = new System.Drawing.Size(435, 53);
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(330, 9);
            // 
            // FrmRelatorioProdutoValidade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 132);
            this.Name = "FrmRelatorioProdutoValidade";
            this.Text = "Validade de Produtos";
            this.Load += new System.EventHandler(this.FrmRelatorioProdutoValidade_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmRelatorioProdutoValidade_KeyDown);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
