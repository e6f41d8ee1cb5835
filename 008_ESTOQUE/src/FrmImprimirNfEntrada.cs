// Printing of one entry note (FrmNfEntradaDetalhe.btnImprimir_Click): its items in a grid and the report
// through RELATORIOS.RelPadrao, headed by the note number, series, supplier and dates.
using DAO;
using DB;
using POJOS;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public class FrmImprimirNfEntrada : Form
    {
        /// <summary>
        /// The same list feeds the item grid and the report data source.
        /// </summary>
        private readonly ArrayList listaItens = new ArrayList();
        /// <summary>
        /// Header text for the label and the report. It stays "" when the note is not found.
        /// </summary>
        private string filtro = "";
        private DataGridView gridItensNota;
        private Label lblNota;
        private Button btnImprimir;
        private Button btnSair;

        public FrmImprimirNfEntrada(int IdNfEntrada)
        {
            InitializeComponent();
            // One connection reads both the note and its items.
            using (SqlConnection con = new ConexaoSql().Open())
            {
                NfEntrada nf = new NfEntradaDAO(con).LocalizarRegistro(IdNfEntrada);
                // If the note is missing, there is no header, but its items are still loaded.
                if (nf != null)
                    filtro = "Nota : " + nf.numero_nota + " Série : " + nf.serie + " Modelo : " + nf.modelo + "\n" +
                             "Fornecedor : " + nf.fornecedor_id + " - " + nf.Pessoa + "\n" +
                             "Emissão : " + (nf.data_emissao.HasValue ? nf.data_emissao.Value.ToShortDateString() : "") +
                             " Entrada : " + (nf.data_entrada.HasValue ? nf.data_entrada.Value.ToShortDateString() : "") +
                             " Total : " + nf.valor_nf.ToString("N2");
                foreach (NfEntradaItens item in new NfEntradaItensDAO(con).TodosRegistros(IdNfEntrada))
                    listaItens.Add(item);
            }
            lblNota.Text = filtro;
            gridItensNota.DataSource = listaItens;
        }

        private void InitializeComponent()
        {
            this.lblNota = new Label();
            this.gridItensNota = new DataGridView();
            this.btnImprimir = new Button();
            this.btnSair = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridItensNota)).BeginInit();
            this.SuspendLayout();
            this.lblNota.Dock = DockStyle.Top;
            this.lblNota.Height = 52;
            this.lblNota.Name = "lblNota";
            this.gridItensNota.AllowUserToAddRows = false;
            this.gridItensNota.ReadOnly = true;
            this.gridItensNota.Dock = DockStyle.Fill;
            this.gridItensNota.Name = "gridItensNota";
            this.btnImprimir.Dock = DockStyle.Bottom;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.Click += new EventHandler(this.btnImprimir_Click);
            this.btnSair.Dock = DockStyle.Bottom;
            this.btnSair.Text = "Sair";
            this.btnSair.Click += new EventHandler(this.btnSair_Click);
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.gridItensNota);
            this.Controls.Add(this.lblNota);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.btnSair);
            this.Name = "FrmImprimirNfEntrada";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Impressão da Nota de Entrada";
            ((System.ComponentModel.ISupportInitialize)(this.gridItensNota)).EndInit();
            this.ResumeLayout(false);
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // A note with no items never reaches the report.
            if (listaItens.Count == 0)
            {
                MessageBox.Show("Nota sem itens!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Set before RelPadrao is created, which the report uses as its title.
            UteisForms.TituloRelatorio = "Nota Fiscal de Entrada";
            // Opens modally, passing the company data, the items, the rdlc file and dataset names,
            // and the header text.
            new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, listaItens, "rptNfEntradaItens.rdlc", "DtsNfEntradaItens", filtro, "Nota Fiscal de Entrada").ShowDialog();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
