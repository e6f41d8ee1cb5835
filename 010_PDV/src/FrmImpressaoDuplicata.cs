/*
 * Loads the receivable rows of one sale into a DataTable and lets the user print them as a
 * duplicate on the dot-matrix printer. The id passed to the constructor is stored before the form
 * loads. On Load, TipoImpressao first selects the A4 or Matricial radio button from system
 * configuration, and then CarregaDados fills LeitorDados. The print button reads LeitorDados, so
 * whatever the query returned at load time is what gets printed.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using PDV.FormsMDI;


namespace PDV
{
    public partial class FrmImpressaoDuplicata : Form
    {
        PrintDocument oPrintDocument = new PrintDocument();
        /// <summary>
        /// Filter value for the query in CarregaDados; it is set by the constructor and read once
        /// during Load.
        /// </summary>
        int Id = 0;
        /// <summary>
        /// Filled during Load and read by btnImprimir_Click; stays null if the query throws on the
        /// first load.
        /// </summary>
        DataTable LeitorDados;

        public FrmImpressaoDuplicata(int _id)
        {
            Id = _id;
            InitializeComponent();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        private void FrmImpressaoOrcamentoPreVenda_Load(object sender, EventArgs e)
        {
            // The layout choice is made before the data load, so the radio buttons are set even
            // when the query fails.
            TipoImpressao();
            CarregaDados(Id);
        }

        private void CarregaDados(int IdPreVenda)
        {


            // Joins person, receivable, address, city and document rows, plus the outgoing
            // invoice, keeping only invoices whose pre_venda_id equals the given id; a person with
            // two address rows yields two rows per receivable.
            string sql = @" select a.pessoa_id, a.nome_pessoa, 
                              b.numero_documento, b.valor_nota, c.numero_nota,
                              b.valor, b.data_emissao, 
                              b.data_vencimento , pe.logradouro, pe.numero, pe.bairro, pe.cep, ci.nome_cidade, ci.estado, pd.cpfcnpj 
                                 from pessoa a(nolock) 
                                 INNER JOIN conta_pagar_receber b(nolock) ON a.pessoa_id = b.pessoa_id
                                 INNER JOIN pessoa_endereco pe(nolock) ON a.pessoa_id = pe.pessoa_id
                                 INNER JOIN cidade ci(nolock) ON pe.codibge = ci.cod_cidade
                                 INNER JOIN pessoa_documento pd(nolock) ON a.pessoa_id = pd.pessoa_id
                                 left JOIN nf_saida c (nolock) ON b.nf_saida_id = c.nf_saida_id
                                 WHERE c.pre_venda_id = " + IdPreVenda ;
            try
            {
                LeitorDados = UTEIS.UteisForms.getDataTable(sql);

            }
            catch (Exception x)
            {
                // Only the message is shown; LeitorDados keeps its previous value.
                MessageBox.Show(x.Message);
            }
        }

        private void TipoImpressao()
        {
            // "0" selects A4, "1" selects Matricial, and any other value (for example "2" or an
            // empty string) also falls back to A4.
            if (POJOS.ConfiguracaoSistema.TipoImpressaoOrcamentoPreVenda == "0") //a4
            {
                this.ctl_A4.Checked = true;
            }
            else if (POJOS.ConfiguracaoSistema.TipoImpressaoOrcamentoPreVenda == "1") //matricial
            {
                this.ctl_matricial.Checked = true;
            }
            else //impressora padrao windows
            {
                this.ctl_A4.Checked = true;
            }
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            System.Drawing.Printing.PrintDocument produto = new System.Drawing.Printing.PrintDocument();

            if (this.ctl_A4.Checked == true)
            {

            }
            else if (this.ctl_matricial.Checked == true)
            {
                // The check is on ImpressoraPadrao, but the port actually used below is
                // porta_impressora_matricial.
                if (POJOS.ConfigFrenteCaixa.ImpressoraPadrao == "")
                {
                    MessageBox.Show("Impressora Padrão não definida no Cadastro de Terminal ! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                try
                {
                    
                     // Prints the table loaded at form load; any exception from the printing
                     // helper is shown to the user and the form stays open.
                     UTEIS.ImpressaoMatricial.ImprimeDuplicata(POJOS.ConfigFrenteCaixa.porta_impressora_matricial,LeitorDados);

                }
                catch (Exception x)
                {
                    MessageBox.Show(x.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
