/*
 * Prints a delivery receipt or a delivery check slip for one pre-sale on a roll printer. The
 * constructor keeps the pre-sale id, outgoing invoice id, driver, notes and the caller's item
 * grid. Load puts the server date in the date box and loads the pre-sale record through
 * PreVendaDAO. The Print button checks that a default printer is configured, runs one of two item
 * queries into a DataTable, and then prints through a PrintDocument. Its PrintPage handler draws a
 * header from company and pre-sale data, two lines per grid row, and a signature footer, so the
 * pre-sale record must be loaded before printing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using DB;
using DAO;
using POJOS;
using UTEIS;
using BLL;

namespace ESTOQUE
{
    public partial class FrmImpressaoEntrega : Form
    {
              
        /// <summary>
        /// Counts item rows drawn. It is reset to zero on Load and on every print.
        /// </summary>
        private int registro_atual = 0;
        private int idPreVenda = 0;
        private int idNFSaida = 0;
        /// <summary>
        /// Page counter advanced by PrintPage. A value of 1 after the increment is what makes the
        /// handler draw the header block, so btnImprimir resets it before each print.
        /// </summary>
        private int PaginaAtual =0;
        /// <summary>
        /// Fixed at zero, so the footer check in PrintPage always takes the signature-block branch.
        /// </summary>
        private readonly int NovaImpressao = 0;

        /// <summary>
        /// Filled by DadosPreVenda during Load. PrintPage reads the customer name and delivery
        /// address fields from it, so a failed lookup leaves it null and the header drawing would
        /// throw.
        /// </summary>
        private PreVenda rmPreVenda = null ;
        /// <summary>
        /// Grid passed in by the caller. PrintPage reads the produto_id, nome_produto,
        /// nome_unidade_medida and quantidade cells of every row, so these columns must exist.
        /// </summary>
        private DataGridView _dg = null;
        private string _motorista = "";
        private string _obs = "";

        /// <summary>
        /// Holds the result of whichever item query btnImprimir ran last. If the query fails, a
        /// message is shown and the previous value is kept.
        /// </summary>
        private System.Data.DataTable LeitorPreVendaItens ;

        /// <summary>
        /// Replaced on each print click, so the PrintPage handler added in ImprimeBobinaPreVenda is
        /// attached only once per document.
        /// </summary>
        PrintDocument oPrintDocument = new PrintDocument();

        /// <summary>
        /// The arguments are stored before InitializeComponent. Load runs later and DadosPreVenda
        /// reads idPreVenda there.
        /// </summary>
        public FrmImpressaoEntrega(int _id , int _idNfSaida , String motorista , String obs , DataGridView dg)
        {
            this.idPreVenda = _id;
            this.idNFSaida = _idNfSaida;
            this._motorista = motorista;
            this._obs = obs;
            this._dg = dg;
            InitializeComponent();       
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            // Disposing the form closes it and releases its controls and designer components.
            this.Dispose();
        }

        private void FrmImpressaoOrcamentoPreVenda_Load(object sender, EventArgs e)
        {
            registro_atual = 0;
            // The server date text goes through the 00/00/0000 mask. This value later filters the
            // receipt query and is printed as the emission date.
            this.ctl_data_entrega.Text = UteisForms.DataServidor().ToString();

              DadosPreVenda(idPreVenda);

        }

        private void CarregaItemEntrega(DataGridView dg)
        {
        }

        private void DadosPreVenda(int IdPreVenda)
        {
            try
            {
                // The connection is opened through ConexaoSql and disposed by the using block. The
                // DAO looks the record up by a one-element key array holding the pre-sale id.
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection conn = conexao.Open())
                {
                    PreVendaDAO preVendaDAO = new PreVendaDAO(conn);
                    rmPreVenda = preVendaDAO.LocalizarRegistro(new object[] { IdPreVenda });
                }
                conexao.Close();
            }
            catch (Exception ex)
            {
                // Any lookup failure propagates out of the Load handler rather than being shown
                // here.
                throw ex;
            }
        }

        private void DadosPreVendaItens(int _idNfSaida )
        {
            string Comando;

            // Receipt query: the delivery items of this invoice whose registration date equals the
            // date box text. The text is placed in the SQL as a date literal, so its format must
            // be one SQL Server can parse. NOLOCK reads without taking shared locks.
            Comando = " SELECT I.quantidade , U.sigla_saida , P.produto_id , P.nome_produto   " +
                      "      FROM entrega_item I (NOLOCK)  " +
                      "  INNER JOIN entrega E(NOLOCK) ON(I.entrega_id = E.entrega_id)  " +
                      "  INNER JOIN nf_saida NS(NOLOCK) ON(NS.nf_saida_id = E.nf_saida_id) " +
                      "  INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id) " +
                      "  INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id) " +
                      " WHERE NS.nf_saida_id =  " +_idNfSaida.ToString() +
                      " and cast(I.data_cadastro as date) = '" + ctl_data_entrega.Text  + "'";

            try
            {
                // On failure only the message is shown. The caller goes on to print anyway.
                this.LeitorPreVendaItens = UteisForms.getDataTable(Comando);
               
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void DadosPreVendaItens2(int _idNfSaida)
        {
            string Comando;

            string TipoEntrega = "";

            // Maps the configured delivery type to the SQL value. "1" stays 1, and anything else,
            // for example "" or "3", becomes 2.
            if (ConfigRetaguarda.TipoEntrega == "1")
            {
                TipoEntrega = "1";
            }
            else
            {
                TipoEntrega = "2";
            }

            // Check-slip query: the quantity still to deliver per product, for example 10 ordered
            // minus 4 delivered gives 6, from delivery rows of the chosen type for this invoice.
            Comando = " SELECT I.quantidade - I.quantidade_entregue as quantidade, U.sigla_saida , P.produto_id , P.nome_produto   " +
                      "      FROM entrega I (NOLOCK)  " +
                      "  INNER JOIN nf_saida NS(NOLOCK) ON(NS.nf_saida_id = I.nf_saida_id) " +
                      "  INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id) " +
                      "  INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id) " +
                      " WHERE  i.tipo_entrega = " + TipoEntrega.ToString() +
                      " AND NS.nf_saida_id =  " + _idNfSaida.ToString();
            try
            {
                this.LeitorPreVendaItens = UteisForms.getDataTable(Comando);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // A new PrintDocument for each click, so handlers never pile up on a reused instance.
            oPrintDocument = new PrintDocument();

            // Both counters must start at zero so the first PrintPage call draws the header.
            registro_atual = 0;
            PaginaAtual = 0;

            // The designer hides the A4 option and checks Bobina by default, so the roll path
            // below is the one normally reached.
            if (ctl_A4.Checked == true)
            {

            }
            else if (ctl_bobina.Checked == true)
            {
                // Without a configured printer the handler stops before running any query.
                if (ConfigFrenteCaixa.ImpressoraPadrao == "")
                {
                    MessageBox.Show("Impressora Padrão não definida no Cadastro de Terminal ! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // The choice of query follows the selected slip type, and PrintPage uses the same
                // radio buttons to pick the title.
                if (this.ctl_recibo_entrega.Checked)
                {
                    DadosPreVendaItens(this.idNFSaida);
                }
                else
                {
                    DadosPreVendaItens2(this.idNFSaida);
                }

                 

                ImprimeBobinaPreVenda();
            }

        }

        private void ImprimeBobinaPreVenda()
        {
             
            
            try
            {

              

                // Imprimir Bobina
                oPrintDocument.PrintPage += new PrintPageEventHandler(this.pdRelatorios_pre_venda_PrintPage);
                // Print() raises PrintPage once per page until a handler call leaves HasMorePages
                // false, and only then is the document disposed.
                oPrintDocument.PrinterSettings.PrinterName = ConfigFrenteCaixa.ImpressoraPadrao;
                oPrintDocument.Print();
                oPrintDocument.Dispose();
            }
            catch (System.Exception ex)
            {
                // Printing errors, such as an unknown printer name, are shown as a message instead
                // of being thrown.
                MessageBox.Show(ex.Message);
            }
        }

        private void pdRelatorios_pre_venda_PrintPage(Object sender, PrintPageEventArgs e)
        {

            float LinesPerPage = 0;

            float YPosition = 0;

            int Count = 0;


            // All text is drawn at fixed x offsets from this margin: 4 for code and labels, 50 for
            // quantity, 60 for product name, 100 for phone and 140 for unit.
            float LeftMargin = 5;

            Pen p = new Pen(Color.Black, 1);

            Font printFont = null;
            Font printFontBold = null;
            Font printFontBold2 = null;
            Font printFont2 = null;

            printFont = new Font("Consolas", 9, FontStyle.Bold);
            printFontBold = new Font("Consolas", 13, FontStyle.Bold);
            printFontBold2 = new Font("Consolas", 12, FontStyle.Bold);
            printFont2 = new Font("Consolas", 8);
            Font printFont3 = new Font("Consolas", 9);

            StringFormat FormatoDireita = new StringFormat();
            FormatoDireita.Alignment = StringAlignment.Far;
            FormatoDireita.LineAlignment = StringAlignment.Far;

            // Used for the title lines drawn at x = 130 (LeftMargin + 125), which centers them
            // around that point both horizontally and vertically.
            StringFormat FormatoCentro = new StringFormat();
            FormatoCentro.Alignment = StringAlignment.Center;
            FormatoCentro.LineAlignment = StringAlignment.Center;


            string TituloRelatorio = "";

            if (this.ctl_recibo_entrega.Checked == true)
            {
               TituloRelatorio = "NOTA DE ENTREGA";
            }
            else
            {
                TituloRelatorio = "CONFERENCIA ENTREGA";
            }

            Count = 0;

            // Incremented before the check, so the first call of a print sees page 1.
            PaginaAtual++;

            if (PaginaAtual == 1)
            {
                YPosition = 15;

                // A 47-dash separator line, reused between header sections and before the footer.
                e.Graphics.DrawString("".PadLeft(47, '-'), printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());

                YPosition += 30;
                Count++;

                e.Graphics.DrawString(TituloRelatorio, printFontBold, Brushes.Black, LeftMargin + 125, YPosition, FormatoCentro);

                YPosition += 15;
                Count++;

                // The check slip also states the delivery type, worked out from the same setting
                // that DadosPreVendaItens2 turned into its SQL filter.
                if (this.ctl_conferencia.Checked == true )
                {
                    if (ConfigRetaguarda.TipoEntrega == "1")
                    {
                        e.Graphics.DrawString("TIPO=RETIRAR", printFontBold, Brushes.Black, LeftMargin + 125, YPosition, FormatoCentro);
                        YPosition += 15;
                        Count++;
                    }
                    else
                    {
                        e.Graphics.DrawString("TIPO=DOMICILIO", printFontBold, Brushes.Black, LeftMargin + 125, YPosition, FormatoCentro );
                        YPosition += 15;
                        Count++;
                    }
                }

                e.Graphics.DrawString("".PadLeft(47, '-'), printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());

                YPosition += 15;
                Count++;

                e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, printFontBold2, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());

                YPosition += 15;
                Count++;
                e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());

                YPosition += 15;
                Count++;
                e.Graphics.DrawString(UteisEmpresa.Bairro, printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());

                YPosition += 15;
                Count++;
                e.Graphics.DrawString(UteisEmpresa.Cidade, printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());

                // The phone shares the city's line, drawn 100 units further right.
                e.Graphics.DrawString(UteisEmpresa.Telefone, printFont3, Brushes.Black, LeftMargin + 100, YPosition, new StringFormat());

                YPosition += 15;
                Count++;

                e.Graphics.DrawString("".PadLeft(47, '-'), printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());

                YPosition += 15;
                Count++;
                e.Graphics.DrawString("Emissão....... : " + this.ctl_data_entrega.Text.ToString(), printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());

                YPosition += 15;
                Count++;

                // These fields come from rmPreVenda, loaded on Load.
                e.Graphics.DrawString("Cliente.: " + rmPreVenda.nome_cliente, printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());

                YPosition += 15;
                Count++;

                e.Graphics.DrawString("Endereço: " + rmPreVenda.entrega_logradouro + " , " + rmPreVenda.entrega_numero, printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());

                YPosition += 15;
                Count++;

                e.Graphics.DrawString("Bairro..: " + rmPreVenda.entrega_bairro, printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());

                YPosition += 15;
                Count++;

                e.Graphics.DrawString("Cidade..: " + rmPreVenda.Cidade, printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());

                YPosition += 15;
                Count++;

                e.Graphics.DrawString("Telefone: " + rmPreVenda.entrega_telefone, printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());

                YPosition += 15;
                Count++;

                e.Graphics.DrawString("Motorista:" + this._motorista , printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());

                YPosition +=15;
                Count++;

                e.Graphics.DrawString("OBS:" + this._obs, printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());

                YPosition += 15;
                Count++;

                e.Graphics.DrawString("".PadLeft(47, '-'), printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());

                YPosition += 15;
                Count++;

                // The column headings use the same two-line layout as each item: code and name
                // first, then quantity and unit.
                e.Graphics.DrawString("Codigo", printFont, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                e.Graphics.DrawString("Produto", printFont, Brushes.Black, LeftMargin + 60, YPosition, new StringFormat());

                YPosition += 15;
                Count++;

                e.Graphics.DrawString("Qtde", printFont, Brushes.Black, LeftMargin + 50, YPosition, new StringFormat());
                e.Graphics.DrawString("UN", printFont, Brushes.Black, LeftMargin + 140, YPosition, new StringFormat());

                YPosition += 15;
                Count++;

                e.Graphics.DrawString("".PadLeft(47, '-'), printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());

                YPosition += 15;
                Count++;
            }
            else
            {
                // Pages after the first skip the header but still count one line.
                Count++;
            }

            // Usable lines = margin height / line height of the 9-point font, rounded by
            // Convert.ToInt32. For example, a height of 900 with 15 per line gives 60.
            LinesPerPage = Convert.ToInt32(e.MarginBounds.Height / printFont3.GetHeight(e.Graphics));

            if (PaginaAtual > 1)
            {
                // On later pages YPosition is still 0 here, so the items start 30 units from the
                // top.
                YPosition += 30;
            }

            bool Reg = false;

            // Every grid row is drawn as two lines. Each cell is converted through ToString, so an
            // empty cell throws and ends the print with the error message from
            // ImprimeBobinaPreVenda.
            foreach (DataGridViewRow row in _dg.Rows)
            {
                var produto_id = row.Cells["produto_id"].Value;
                var nome_produto = row.Cells["nome_produto"].Value;
                var UN = row.Cells["nome_unidade_medida"].Value;
                var Quantidade = row.Cells["quantidade"].Value;


                int PRODUTO_ID = 0;
                string NOME_PRODUTO = "";
                decimal QUANTIDADE = 0;
                string UNIDADE = "";

                PRODUTO_ID = Convert.ToInt32(produto_id.ToString());
                NOME_PRODUTO = nome_produto.ToString();
                QUANTIDADE = Convert.ToDecimal(Quantidade.ToString());
                UNIDADE = UN.ToString();

               

                e.Graphics.DrawString(PRODUTO_ID.ToString(),printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                e.Graphics.DrawString(NOME_PRODUTO, printFont3, Brushes.Black, LeftMargin + 60, YPosition, new StringFormat());
                YPosition += 15;
                Count++;

                // The quantity is formatted with the current culture. For example, 1234.5 becomes
                // 1,234.50 under an en-US culture or 1.234,50 under pt-BR.
                e.Graphics.DrawString(Convert.ToDouble(QUANTIDADE).ToString("###,##0.00"), printFont, Brushes.Black, LeftMargin +50, YPosition, new StringFormat());
                e.Graphics.DrawString(UNIDADE, printFont, Brushes.Black, LeftMargin + 140, YPosition, new StringFormat());

                YPosition += 15;
                Count++;

                registro_atual = registro_atual + 1;

                // Marks that at least one item was drawn. The footer below depends on it.
                Reg = true;


            }

             // Count holds the lines drawn so far, header included. When two more would exceed
             // LinesPerPage, the handler requests another page and returns before the footer.
             // Otherwise this page is the last.
             if (Count + 2 > LinesPerPage)
             {
                 e.HasMorePages = true;
                 PaginaAtual ++;
                 return;
             }
             else
             {
                 e.HasMorePages = false;
             }

             // With an empty grid Reg stays false and no signature block is printed.
             if (NovaImpressao == 0)
             {
                 if (Reg == true)
                 {

                     e.Graphics.DrawString("".PadLeft(47, '-'), printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                     // The larger gaps of 40 and 30 leave room to write signatures between the
                     // lines.
                     YPosition += 40;

                     Count++;

                     e.Graphics.DrawString("Assinatura .:___________________________________ ", printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                     YPosition += 30;

                     Count++;

                     e.Graphics.DrawString("Engregue por:___________________________________", printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                     YPosition += 30;

                     Count++;

                     e.Graphics.DrawString("Assinatura. :___________________________________ ", printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                     YPosition += 30;

                     Count++;

                     e.Graphics.DrawString("Recebido por:___________________________________", printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                     YPosition += 15;

                     Count++;

                     e.Graphics.DrawString("***NÃO É VALIDO COMO DOCUMENTO FISCAL****", printFont3, Brushes.Black, LeftMargin + 4, YPosition, new StringFormat());
                     YPosition += 15;

                     Count++;

                     e.HasMorePages = false;
                 }
             }
             else
             {
                 e.HasMorePages = false;

             }
           
        }



        /// <summary>
        /// Empty handler, wired to the hidden groupBox1's Enter event in the designer.
        /// </summary>
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
  
    }
}
