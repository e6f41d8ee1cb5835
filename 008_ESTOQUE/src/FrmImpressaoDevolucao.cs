/*
 * Prints one record, looked up by id through DevolucaoDAO, either as an A4 report or as a slip
 * sent straight to a receipt printer. On load the form picks the default mode from system
 * configuration. It also loads the header record into rmPreVenda and the item rows into a
 * DataTable. The Imprimir button resets the paging counters, then either builds ArrayLists for a
 * master-detail report viewer, or attaches a PrintPage handler that draws the slip. The slip
 * handler may run once per page, so registro_atual and PaginaAtual carry progress between calls.
 * TotalPreVenda is shared: CarregaDadosPreVenda sets it and the payment list and slip totals read
 * it.
 */
using System; 
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ESTOQUE
{
    /*************************************************************
	 * OBJETIVO  : FORM PARA IMPRIMIR DEVOLUCAO
	 * ***********************************************************/
    public class FrmImpressaoDevolucao : Form
    {
        /// <summary>
        /// Stored from the constructor argument; nothing else in the class reads it.
        /// </summary>
        String Tipo = "";

        /// <summary>
        /// Index of the next row of LeitorPreVendaItens to draw on the slip. It keeps its value
        /// between PrintPage calls so a new page resumes where the last one stopped.
        /// </summary>
        int registro_atual;

        int Id;

        /// <summary>
        /// Page counter for the slip. PrintPage increments it on entry, so the first call sees 1
        /// and draws the header.
        /// </summary>
        int PaginaAtual;

        /// <summary>
        /// The slip prints its totals and footer only while this is zero.
        /// </summary>
        int NovaImpressao;
        
        /// <summary>
        /// Header record loaded on form load. The slip reads data_devolucao, nome_cliente and valor
        /// from it.
        /// </summary>
        POJOS.Devolucao rmPreVenda;

        /// <summary>
        /// Set from the record's valor by CarregaDadosPreVenda and by the slip's totals block, and
        /// zeroed before and after a slip print. CarregaDadosPreVendaPagamentos copies it into the
        /// single payment line.
        /// </summary>
        Decimal TotalPreVenda;

        /// <summary>
        /// Subtracted from TotalPreVenda for the slip total. This class only ever sets it to zero.
        /// </summary>
        Decimal TotalDesconto;

        /// <summary>
        /// A single PrintDocument kept for the form's lifetime; ImprimeBobinaPreVenda configures
        /// and prints it.
        /// </summary>
        System.Drawing.Printing.PrintDocument oPrintDocument = new System.Drawing.Printing.PrintDocument();
                
        /// <summary>
        /// Item rows (code, name, quantity, price, total, discount) that the slip's item loop reads
        /// by column name.
        /// </summary>
        DataTable LeitorPreVendaItens;

        /// <summary>
        /// Payment rows for the slip. While this is null the payment section of the slip is
        /// skipped.
        /// </summary>
        DataTable LeitorPreVendaPagamentos;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox1;

        private System.Windows.Forms.Button btnImprimir;

        private System.Windows.Forms.Button btnSair;

        private System.Windows.Forms.RadioButton ctl_bobina;

        private System.Windows.Forms.RadioButton ctl_A4;

        /// <summary>
        /// The id selects the record and its items. InitializeComponent runs last, so Load, which
        /// needs Id, fires after it is set.
        /// </summary>
        public FrmImpressaoDevolucao(int _id, String _Tipo)
        {
            Id = _id;
            Tipo = _Tipo;
            this.InitializeComponent();
        }

        /// <summary>
        /// Disposing the form closes it and releases its components.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// TipoImpressao must run after InitializeComponent to override the designer's default
        /// radio choice. The header record is loaded before the items; an exception from
        /// DadosPreVenda propagates out of the Load handler.
        /// </summary>
        private void FrmImpressaoOrcamentoPreVenda_Load(object sender, EventArgs e)
        {            
            TipoImpressao();

            registro_atual = 0;

            DadosPreVenda(Id);  

            DadosPreVendaItens(Id); 
        }

        /// <summary>
        /// Fills rmPreVenda inside a using block, so the connection is closed even if
        /// LocalizarRegistro throws. Any exception is rethrown to the caller instead of being shown
        /// here.
        /// </summary>
        private void DadosPreVenda(int IdPreVenda)
        {
            try
            {
                DB.ConexaoSql conexaoSql = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection Conn = conexaoSql.Open())
                {

                    DAO.DevolucaoDAO dtbPreVenda = new DAO.DevolucaoDAO(Conn);

                    rmPreVenda = dtbPreVenda.LocalizarRegistro(IdPreVenda);
                     
                }

                conexaoSql.Close();
                  
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a one-element list for the report's payment dataset: a single PreVendaPagamento
        /// labelled "DEVOLUÇÃO", whose id comes from configuration and whose value is
        /// TotalPreVenda. It must run after CarregaDadosPreVenda, or the value is whatever
        /// TotalPreVenda last held, for example zero after a slip print.
        /// </summary>
        private System.Collections.ArrayList CarregaDadosPreVendaPagamentos()
        {

            System.Collections.ArrayList listas = new System.Collections.ArrayList();
            POJOS.PreVendaPagamento ptp = new POJOS.PreVendaPagamento();
            ptp.pre_venda_pagamentos_id = Convert.ToInt32(POJOS.ConfiguracaoSistema.FormaPagamentoDevolucao);
            ptp.FormaPagamento = "DEVOLUÇÃO";
            ptp.valor = TotalPreVenda;
            listas.Add(ptp);
            return listas;
        }

        /// <summary>
        /// Joins the item rows to produto to get each product's name. On failure it shows the
        /// message and LeitorPreVendaItens keeps its previous value, which is null on first load.
        /// </summary>
        private void DadosPreVendaItens(int IdPreVenda)
        {
            string strSql = " SELECT P.produto_id , P.nome_produto , I.quantidade , I.preco_venda , I.valor_total , i.valor_desconto " +
                            "   FROM devolucao_itens I(NOLOCK) " +
                            " INNER JOIN produto P (NOLOCK)ON(P.produto_id = I.produto_id) " +
                            " WHERE I.devolucao_id =  " + IdPreVenda.ToString();
            try
            {
                this.LeitorPreVendaItens = UTEIS.UteisForms.getDataTable( strSql );
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }
     
        /// <summary>
        /// Maps the configured mode to a radio button: "0" selects A4, "1" selects Bobina, and any
        /// other value falls back to A4. Both buttons sit in the same group box, so checking one
        /// unchecks the other.
        /// </summary>
        private void TipoImpressao()
        {
            if (POJOS.ConfiguracaoSistema.TipoImpressaoOrcamentoPreVenda == "0")
            {
                ctl_A4.Checked = true;
                return;
            }
            if (POJOS.ConfiguracaoSistema.TipoImpressaoOrcamentoPreVenda == "1")
            {
                ctl_bobina.Checked = true;
                return;
            }
            ctl_A4.Checked = true;
        }     

        /// <summary>
        /// Both counters restart at zero so each click prints from the first item with the header.
        /// If neither branch below runs, nothing is printed.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            this.registro_atual = 0;

            this.PaginaAtual = 0;    
            
            if (ctl_A4.Checked)
            {
                this. ImpressaoPreVenda();
            }
            if (ctl_bobina.Checked)
            {
                // Totals are cleared here; the slip handler later reloads TotalPreVenda from the
                // record. TotalDesconto stays zero, so the printed total equals the record's
                // valor.
                TotalPreVenda = 0;

                TotalDesconto = 0;

                // Without a configured printer name the slip is not sent, and a warning is shown
                // instead.
                if( POJOS.ConfigFrenteCaixa.ImpressoraPadrao == "")
                { 
                    MessageBox.Show("Impressora Padrão não definida no Cadastro de Terminal ! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                ImprimeBobinaPreVenda();
            }
        }
     
       /// <summary>
       /// Gathers the four datasets and opens the RDLC report modally. The header list must be
       /// built first because it sets TotalPreVenda, which the payment list reads.
       /// </summary>
       private void ImpressaoPreVenda()
        {
            try
            {
                System.Collections.ArrayList listaEmpresa = null;
                System.Collections.ArrayList listaPreVenda = null;
                System.Collections.ArrayList listaPreVendaItens = null;
                System.Collections.ArrayList listaPreVendaFaturas = null;  
                System.Collections.ArrayList listaPreVendaPagamentos = null;

                listaEmpresa = this.CarregaDadosPreVenda();

                listaPreVendaItens = this.CarregaDadosPreVendaItem();

                listaPreVendaFaturas = this.CarregaDadosPreVendaFaturas(); 

                listaPreVendaPagamentos = this.CarregaDadosPreVendaPagamentos();

                String nomeRelatorio = "";

                // The loaders return null after showing their own error. A missing header or item
                // list skips the report; the invoice and payment lists are passed as they are.
                if (listaEmpresa != null && listaPreVendaItens != null)
                {
                    string Titulo = "";

                    // The title combines the fixed label with the id formatted by
                    // UteisForms.getCodigo, using a width argument of 7.
                    Titulo = "DEVOLUÇÃO Nº : " + UTEIS.UteisForms.getCodigo(Convert.ToInt64(this.Id), 7);

                    if (this.ctl_A4.Checked)
                    {
                        // This method is only called when A4 is checked, so the report name is
                        // always set on this path.
                        nomeRelatorio = "rptDevolucao.rdlc";
                    }
                    // The four dataset names must match the datasets defined in rptDevolucao.rdlc,
                    // paired in order with the header, item, payment and invoice lists.
                    RELATORIOS.RelPadraoMestreDetalhe relPadraoMestreDetalhe = new RELATORIOS.RelPadraoMestreDetalhe(
                                                                                  UTEIS.UteisEmpresa.DadosEmpresa, 
                                                                                  listaEmpresa,
                                                                                  listaPreVendaItens,
                                                                                  listaPreVendaPagamentos,
                                                                                  listaPreVendaFaturas,
                                                                                  nomeRelatorio,
                                                                                 "DtsPreVenda",
                                                                                 "DtsPreVendaItem",
                                                                                 "DtsPreVendaPagamentos",
                                                                                 "DtsFaturaPreVenda",  
                                                                                 Titulo, "");

                        relPadraoMestreDetalhe.ShowDialog();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }     

        /// <summary>
        /// Wraps the record in a one-element list for the report's header dataset. As a side effect
        /// it stores the record's valor in TotalPreVenda. On error it shows the message and returns
        /// null, which stops the report.
        /// </summary>
        private System.Collections.ArrayList CarregaDadosPreVenda()
        {
            try
            {
                DB.ConexaoSql conSql = new DB.ConexaoSql();

                using (System.Data.SqlClient.SqlConnection conn = conSql.Open())
                {
                    DAO.DevolucaoDAO dtbPreVenda = new DAO.DevolucaoDAO(conn);
                    System.Collections.ArrayList lista = new System.Collections.ArrayList();
                    POJOS.Devolucao rmEmpresa = dtbPreVenda.LocalizarRegistro(Id);
                    TotalPreVenda = rmEmpresa.valor;
                    lista.Add(rmEmpresa);
                    return lista;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                return null;
            }
        }

        /// <summary>
        /// Reads due date and amount of each conta_pagar_receber entry linked to this id through
        /// devolucao_fatura. PreVendaDAO turns the query result into PreVendaFatura objects.
        /// Returns an empty list when none exist, and null after an error.
        /// </summary>
        private System.Collections.ArrayList CarregaDadosPreVendaFaturas()
        {
            System.Collections.ArrayList lista = new System.Collections.ArrayList();
                        
            string sql = " SELECT b.data_vencimento,  b.valor " +
                         "      FROM devolucao_fatura a (NOLOCK) " +
                         "       INNER JOIN conta_pagar_receber b (NOLOCK) on a.conta_pagar_receber_id  = b.conta_pagar_receber_id " +
                         "   WHERE a.devolucao_id =  " + this.Id.ToString();
  
            try
            {
                DB.ConexaoSql conSql = new DB.ConexaoSql();

                using (System.Data.SqlClient.SqlConnection conn = conSql.Open())
                {
                    DAO.PreVendaDAO daoPreVenda = new DAO.PreVendaDAO(conn);                     

                    foreach (POJOS.PreVendaFatura pojoItem in daoPreVenda.PreVendaFatura(sql) )
                    {
                        lista.Add(pojoItem);
                    }  

                    conSql.Close();

                    return lista;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                return null;
            }
        }

        /// <summary>
        /// Copies the DAO's item objects for this id into an ArrayList for the report's item
        /// dataset. Returns null after showing an error, which skips the report.
        /// </summary>
        private System.Collections.ArrayList CarregaDadosPreVendaItem()
        {
            try
            {
                      DB.ConexaoSql conSql = new DB.ConexaoSql();

                      using (System.Data.SqlClient.SqlConnection conn = conSql.Open())
                      {
                          DAO.DevolucaoDAO dtbPreVendaPagamentos = new DAO.DevolucaoDAO(conn);
                          System.Collections.ArrayList lista = new System.Collections.ArrayList();

                          foreach (POJOS.DevolucaoItens Pagamentos in dtbPreVendaPagamentos.Listar_itens(this.Id))
                          {
                              lista.Add(Pagamentos);
                          }

                          conSql.Close();

                          return lista;
                      }
            }            
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
                return null;
            }
        }
    
        /// <summary>
        /// Print() raises PrintPage once per page until a handler call sets HasMorePages to false.
        /// The printer name comes from the terminal configuration checked by the caller.
        /// </summary>
        private void ImprimeBobinaPreVenda()
        {
            try
            {
                this.oPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pdRelatorios_pre_venda_PrintPage);
                this.oPrintDocument.PrinterSettings.PrinterName = POJOS.ConfigFrenteCaixa.ImpressoraPadrao;
                oPrintDocument.Print();
                oPrintDocument.Dispose();
            }
            catch (Exception er)
            {
                System.Windows.Forms.MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// Draws one slip page per call. All positions are in the Graphics page units, stepping 15
        /// per text line. MaxLinha counts the lines used against alturaPagina, the number of
        /// font-height lines that fit in the margins. Progress between calls lives in
        /// registro_atual and PaginaAtual.
        /// </summary>
        private void pdRelatorios_pre_venda_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            float alturaPagina = 0;

            float PosicaoY = 0;

            Int32 MaxLinha = 0;

            float PosicaoEspaçoY = 5;

            System.Drawing.Font oFontRelat1 = null;

            System.Drawing.Font oFontRelat1Ne = null;

            System.Drawing.Font oFontRelat2 = null;

            System.Drawing.Font oFontRelat3 = null;

            // Fonts: size 9 bold for labels and values, 13 bold for the title, 12 bold for the
            // company name, and 9 regular for rules, address and item text.
            oFontRelat1 = new System.Drawing.Font("Consolas", 9, System.Drawing.FontStyle.Bold);

            oFontRelat1Ne = new System.Drawing.Font("Consolas", 13, System.Drawing.FontStyle.Bold);

            oFontRelat2 = new System.Drawing.Font("Consolas", 12, System.Drawing.FontStyle.Bold);

            oFontRelat3 = new System.Drawing.Font("Consolas", 9);

            System.Drawing.StringFormat CentralizaAlinhadoDireita;

            // Far alignment on both axes makes the point passed to DrawString the bottom-right
            // corner of the text, which right-aligns the total.
            CentralizaAlinhadoDireita = new System.Drawing.StringFormat();

            CentralizaAlinhadoDireita.Alignment = StringAlignment.Far;
            CentralizaAlinhadoDireita.LineAlignment = StringAlignment.Far;

            System.Drawing.StringFormat CentralizaCenter;

            // Center alignment on both axes makes the point the middle of the text, used for the
            // title.
            CentralizaCenter = new System.Drawing.StringFormat();
            CentralizaCenter.Alignment = StringAlignment.Center;
            CentralizaCenter.LineAlignment = StringAlignment.Center;

            string TituloImpressao = "";

            TituloImpressao = "DEVOLUÇÃO";

            MaxLinha = 0;

            this.PaginaAtual++;

            // Only the first page gets the company, record and column headers. They add 15 to
            // MaxLinha, so a first page holds fewer item lines than later pages.
            if (this.PaginaAtual == 1)
            {
                PosicaoY = 15;

                // A 47-dash rule spans the slip width. The same rule separates each section below.
                e.Graphics.DrawString(
                              new string('-', 47),
                              oFontRelat3,
                              Brushes.Black,
                              PosicaoEspaçoY + 4,
                              PosicaoY,
                              new StringFormat()
                             );

                PosicaoY = PosicaoY + 30;
                MaxLinha++;

                // With CentralizaCenter the title is centred around x = 130 (5 + 125) at the
                // current Y.
                e.Graphics.DrawString(
                             TituloImpressao.ToString(),
                             oFontRelat1Ne,
                             Brushes.Black,
                             PosicaoEspaçoY +125,
                             PosicaoY,
                             CentralizaCenter
                              );

                PosicaoY = PosicaoY + 15;
                MaxLinha++;

                e.Graphics.DrawString(
                              new string('-', 47),
                              oFontRelat3,
                              Brushes.Black,
                              PosicaoEspaçoY + 4,
                              PosicaoY,
                              new StringFormat()
                             );

                PosicaoY = PosicaoY + 15;
                MaxLinha++;

                e.Graphics.DrawString(
                              UTEIS.UteisEmpresa.NomeEmpresa,
                              oFontRelat2,
                              Brushes.Black,
                              PosicaoEspaçoY + 4,
                              PosicaoY,
                              new StringFormat()
                             );

                PosicaoY = PosicaoY + 15;
                MaxLinha++;

                e.Graphics.DrawString(
                              UTEIS.UteisEmpresa.Logradouro + " , " + UTEIS.UteisEmpresa.Numero,
                              oFontRelat3,
                              Brushes.Black,
                              PosicaoEspaçoY + 4,
                              PosicaoY,
                              new StringFormat()
                             );

                PosicaoY = PosicaoY + 15;
                MaxLinha++;

                e.Graphics.DrawString(
                              UTEIS.UteisEmpresa.Bairro,
                              oFontRelat3,
                              Brushes.Black,
                              PosicaoEspaçoY + 4,
                              PosicaoY,
                              new StringFormat()
                             );

                PosicaoY = PosicaoY + 15;
                MaxLinha++;

                e.Graphics.DrawString(
                              UTEIS.UteisEmpresa.Cidade,
                              oFontRelat3,
                              Brushes.Black,
                              PosicaoEspaçoY + 4,
                              PosicaoY,
                              new StringFormat()
                             );

                // The phone shares the city's Y, drawn further right at x = 105.
                e.Graphics.DrawString(UTEIS.UteisEmpresa.Telefone,
                              oFontRelat3,
                              Brushes.Black,
                              PosicaoEspaçoY + 100,
                              PosicaoY,
                              new StringFormat()
                             );


                PosicaoY = PosicaoY + 15;
                MaxLinha++;
                e.Graphics.DrawString(
                              new string('-', 47),
                              oFontRelat3,
                              Brushes.Black,
                              PosicaoEspaçoY + 4,
                              PosicaoY,
                              new StringFormat()
                             );

                PosicaoY = PosicaoY + 15;
                MaxLinha++;

                // rmPreVenda was filled during Load. This line and the client line depend on that
                // load having succeeded.
                e.Graphics.DrawString(
                              "Emissão....... : " + rmPreVenda.data_devolucao.ToString(),
                              oFontRelat3,
                              Brushes.Black,
                              PosicaoEspaçoY + 4,
                              PosicaoY,
                              new StringFormat()
                             );

                PosicaoY = PosicaoY + 15;
                MaxLinha++;

                e.Graphics.DrawString(
                              "Nº " + TituloImpressao + "..... : " + this.Id.ToString(),
                              oFontRelat1,
                              Brushes.Black,
                              PosicaoEspaçoY + 4,
                              PosicaoY,
                              new StringFormat()
                             );


                PosicaoY = PosicaoY + 15;
                MaxLinha++;

                e.Graphics.DrawString(
                              "Cliente:" + rmPreVenda.nome_cliente.ToString(),
                              oFontRelat1,
                              Brushes.Black,
                              PosicaoEspaçoY + 4,
                              PosicaoY,
                              new StringFormat()
                             );

                PosicaoY = PosicaoY + 15;
                MaxLinha++;

                e.Graphics.DrawString(
                              new string('-', 47),
                              oFontRelat3,
                              Brushes.Black,
                              PosicaoEspaçoY + 4,
                              PosicaoY,
                              new StringFormat()
                             );

                PosicaoY = PosicaoY + 15;
                MaxLinha++;

                // Column headers use two lines, like each item: code and name on the first, then
                // quantity, price and total on the second at x = 55, 145 and 225.
                e.Graphics.DrawString(
                                "Codigo",
                                oFontRelat1,
                                Brushes.Black,
                                PosicaoEspaçoY + 4,
                                PosicaoY,
                                new StringFormat()
                               );

                e.Graphics.DrawString(
                               "Produto",
                               oFontRelat1,
                               Brushes.Black,
                               PosicaoEspaçoY + 60,
                               PosicaoY,
                               new StringFormat()
                              );

                PosicaoY = PosicaoY + 15;
                MaxLinha++;

                e.Graphics.DrawString(
                              "Qtde",
                              oFontRelat1,
                              Brushes.Black,
                              PosicaoEspaçoY + 50,
                              PosicaoY,
                              new StringFormat()
                             );

                e.Graphics.DrawString(
                              "Pr.Venda",
                              oFontRelat1,
                              Brushes.Black,
                              PosicaoEspaçoY + 140,
                              PosicaoY,
                              new StringFormat()
                             );

                e.Graphics.DrawString(
                              "Total",
                              oFontRelat1,
                              Brushes.Black,
                              PosicaoEspaçoY + 220,
                              PosicaoY,
                              new StringFormat()
                             );

                PosicaoY = PosicaoY + 15;
                MaxLinha++;

                e.Graphics.DrawString(
                              new string('-', 47),
                              oFontRelat3,
                              Brushes.Black,
                              PosicaoEspaçoY + 4,
                              PosicaoY,
                              new StringFormat()
                             );

                PosicaoY = PosicaoY + 15;
                MaxLinha++;
            }
            else
            {
                // A later page starts its line count at 1 instead of after the 15 header lines.
                MaxLinha++;
            }

            // Lines per page is the margin height divided by the regular font's line height,
            // rounded to an integer. For example, 900 / 15 gives 60.
            alturaPagina = Convert.ToInt32(e.MarginBounds.Height / oFontRelat3.GetHeight(e.Graphics));

            // OBTEM O TAMANHA MAXIMO DE LINHA POR PÁGINA DE IMPRESSÃO.

            if (this.PaginaAtual > 1)
            {
                // Later pages start with a 30-unit top gap before the first item.
                PosicaoY = PosicaoY + 30;
            }

            // Tells the totals block whether this call drew any item. The totals are printed only
            // by a call that printed items.
            bool ImprimiuItens = false;
            /**********************************
             * INICIO DA IMPRESSÃO DOS ITENS  *
             * ********************************/
            while (MaxLinha < alturaPagina && LeitorPreVendaItens.Rows.Count > registro_atual)
            {

                // Each item takes two lines: code and name, then the formatted numbers. The loop
                // stops when the page is full or all rows are drawn. With alturaPagina 60, a first
                // page goes 15, 17, …, 61, which is 23 items.
                Int32 Produto_id = Convert.ToInt32(this.LeitorPreVendaItens.Rows[registro_atual]["produto_id"].ToString());

                string Nome_produto = LeitorPreVendaItens.Rows[registro_atual]["nome_produto"].ToString();

                decimal quantidade = Convert.ToDecimal(this.LeitorPreVendaItens.Rows[registro_atual]["quantidade"].ToString());
                decimal Preco_venda = Convert.ToDecimal(this.LeitorPreVendaItens.Rows[registro_atual]["preco_venda"].ToString());

                // Total and discount are rounded to two decimals before use.
                decimal total = decimal.Round((Convert.ToDecimal(this.LeitorPreVendaItens.Rows[this.registro_atual]["valor_total"].ToString())), 2);
                decimal valor_desconto = decimal.Round((Convert.ToDecimal(this.LeitorPreVendaItens.Rows[this.registro_atual]["valor_desconto"].ToString())), 2);

                e.Graphics.DrawString(
                             Produto_id.ToString(),
                             oFontRelat3,
                             Brushes.Black,
                             PosicaoEspaçoY + 4,
                             PosicaoY,
                             new StringFormat()
                             );

                e.Graphics.DrawString(
                              Nome_produto,
                              oFontRelat3,
                              Brushes.Black,
                              PosicaoEspaçoY + 60,
                              PosicaoY,
                              new StringFormat()
                              );

                PosicaoY = PosicaoY + 15;
                MaxLinha++;

                // "###,##0.00" always prints two decimals with grouping from the current culture:
                // 1234.5 prints as 1,234.50 in en-US and 1.234,50 in pt-BR.
                e.Graphics.DrawString(
                              Convert.ToDouble(quantidade).ToString("###,##0.00"),
                              oFontRelat1,
                              Brushes.Black,
                              PosicaoEspaçoY + 50,
                              PosicaoY,
                              new StringFormat()
                             );

                e.Graphics.DrawString(
                              Convert.ToDouble(Preco_venda).ToString("###,##0.00"),
                              oFontRelat1,
                              Brushes.Black,
                              PosicaoEspaçoY + 140,
                              PosicaoY,
                              new StringFormat()
                             );

                e.Graphics.DrawString(
                               Convert.ToDouble(total).ToString("###,##0.00"),
                               oFontRelat1,
                               Brushes.Black,
                               PosicaoEspaçoY + 220,
                               PosicaoY,
                               new StringFormat()
                              );

                PosicaoY = PosicaoY + 15;
                MaxLinha++;

                // Advancing the shared index lets the next PrintPage call continue from the first
                // item not yet printed.
                registro_atual++;

                ImprimiuItens = true;
            }
            /**********************************
            * FIM                            *
            * ********************************/
            if (MaxLinha + 2 > alturaPagina)
            {
                // When fewer than two lines remain (MaxLinha + 2 > alturaPagina, such as 61 + 2 >
                // 60), another page is requested and the totals wait. The extra increment leaves
                // PaginaAtual above 1 on the next call as well, so the header is not repeated.
                e.HasMorePages = true;
                this.PaginaAtual++;
                return;
            }

            // The totals, payments and footer are drawn only on the page that finishes the items
            // and still has two free lines.
            if (this.NovaImpressao == 0)
            {

                if (ImprimiuItens)
                {
                    // TotalPreVenda is reloaded from the record here, replacing the zero set by
                    // the click handler.
                    TotalPreVenda = rmPreVenda.valor;

                    e.Graphics.DrawString(
                                 new string('-', 47),
                                 oFontRelat3,
                                 Brushes.Black,
                                 PosicaoEspaçoY + 4,
                                 PosicaoY,
                                 new StringFormat()
                                );

                    PosicaoY = PosicaoY + 15;
                    MaxLinha++;

                    // The printed total is the record value minus the discount total. For example,
                    // 150.00 - 0 gives 150.00.
                    Decimal pvds = TotalPreVenda - TotalDesconto;

                    e.Graphics.DrawString(
                               "Total : ",
                               oFontRelat1,
                               Brushes.Black,
                               PosicaoEspaçoY + 4,
                               PosicaoY,
                               new StringFormat()
                                );

                    PosicaoY = PosicaoY + 15;
                    MaxLinha++;

                    // Drawn after the 15-unit step but bottom-aligned at the new Y, so the
                    // right-aligned amount ending at x = 195 lands on roughly the same row as
                    // "Total : ".
                    e.Graphics.DrawString(
                                   pvds.ToString("###,##0.00"),
                                   oFontRelat1,
                                   Brushes.Black,
                                   PosicaoEspaçoY + 190,
                                   PosicaoY,
                                   CentralizaAlinhadoDireita
                                   );


                    PosicaoY = PosicaoY + 15;
                    MaxLinha++;


                    // The payment heading and rows are drawn only when a payment table is present.
                    if (this.LeitorPreVendaPagamentos != null)
                    {
                        e.Graphics.DrawString(
                                 new string('-', 47),
                                 oFontRelat3,
                                 Brushes.Black,
                                 PosicaoEspaçoY + 4,
                                 PosicaoY,
                                 new StringFormat()
                                );

                        PosicaoY = PosicaoY + 15;
                        MaxLinha++;

                        e.Graphics.DrawString(
                                       "*****  FORMA DE PAGAMENTO  *****",
                                       oFontRelat1,
                                       Brushes.Black,
                                       PosicaoEspaçoY + 4,
                                       PosicaoY,
                                       new StringFormat()
                                       );

                        PosicaoY = PosicaoY + 15;
                        MaxLinha++;


                        for (int k = 0; this.LeitorPreVendaPagamentos.Rows.Count > k; k++)
                        {
                            // Padding the name to 25 characters and adding three spaces starts
                            // each amount at the same column in the monospaced font. A name longer
                            // than 25 pushes its amount right.
                            string VvForPg = this.LeitorPreVendaPagamentos.Rows[k]["nome_forma_pagamento"].ToString();
                            decimal vvalrPg = Convert.ToDecimal(this.LeitorPreVendaPagamentos.Rows[k]["valor"].ToString());

                            e.Graphics.DrawString(
                                            VvForPg.PadRight(25, ' ') + "   " + vvalrPg.ToString("###,##0.00"),
                                            oFontRelat1,
                                            Brushes.Black,
                                            PosicaoEspaçoY + 4,
                                            PosicaoY,
                                            new StringFormat()
                                           );

                            PosicaoY = PosicaoY + 15;
                            MaxLinha++;
                        }
                    }


                    e.Graphics.DrawString(
                                new string('-', 47),
                                oFontRelat3,
                                Brushes.Black,
                                PosicaoEspaçoY + 4,
                                PosicaoY,
                                new StringFormat()
                               );

                    // A 40-unit gap separates the last rule from the footer note.
                    PosicaoY = PosicaoY + 40;
                    MaxLinha++;

                    e.Graphics.DrawString(
                            "****  NÃO E VALIDO COMO DOC FISCAL  *****",
                            oFontRelat3,
                            Brushes.Black,
                            PosicaoEspaçoY + 4,
                            PosicaoY,
                            new StringFormat()
                           );

                    e.HasMorePages = false;

                    // The totals are cleared after being drawn, so a later print starts from zero.
                    TotalPreVenda = 0;

                    TotalDesconto = 0;

                    pvds = 0;
                }
            }


            // Any path that reaches here ends the job: either the totals are done, or no items
            // were left to draw on this call.
            e.HasMorePages = false;
        }

        /// <summary>
        /// The designer container is disposed with the form. The PrintDocument field is not part of
        /// it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two-option group and the two buttons, and wires their Click handlers and the
        /// form's Load handler. Bobina starts checked here, but Load overrides it through
        /// TipoImpressao.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_bobina = new System.Windows.Forms.RadioButton();
            this.ctl_A4 = new System.Windows.Forms.RadioButton();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnSair = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_bobina);
            this.groupBox1.Controls.Add(this.ctl_A4);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 92);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tipo de Impressão";
            // 
            // ctl_bobina
            // 
            this.ctl_bobina.AutoSize = true;
            this.ctl_bobina.Checked = true;
            this.ctl_bobina.Location = new System.Drawing.Point(6, 55);
            this.ctl_bobina.Name = "ctl_bobina";
            this.ctl_bobina.Size = new System.Drawing.Size(58, 17);
            this.ctl_bobina.TabIndex = 4;
            this.ctl_bobina.TabStop = true;
            this.ctl_bobina.Text = "Bobina";
            this.ctl_bobina.UseVisualStyleBackColor = true;
            // 
            // ctl_A4
            // 
            this.ctl_A4.AutoSize = true;
            this.ctl_A4.Location = new System.Drawing.Point(6, 32);
            this.ctl_A4.Name = "ctl_A4";
            this.ctl_A4.Size = new System.Drawing.Size(38, 17);
            this.ctl_A4.TabIndex = 3;
            this.ctl_A4.Text = "A4";
            this.ctl_A4.UseVisualStyleBackColor = true;
            // 
            // btnImprimir
            // 
            this.btnImprimir.Location = new System.Drawing.Point(12, 125);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(75, 23);
            this.btnImprimir.TabIndex = 1;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(129, 125);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(75, 23);
            this.btnSair.TabIndex = 2;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // FrmImpressaoDevolucao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(216, 165);
            this.Controls.Add(this.btnSair);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.groupBox1);
            this.Name = "FrmImpressaoDevolucao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Impressão";
            this.Load += new System.EventHandler(this.FrmImpressaoOrcamentoPreVenda_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
