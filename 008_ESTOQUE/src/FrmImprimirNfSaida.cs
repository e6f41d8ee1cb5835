/*
 * Prints a conference copy of one outgoing invoice (nf_saida), either as an A4 report or on the
 * Bobina layout. The A4 path builds four SQL queries for header, items, payments and installments,
 * loads each into an ArrayList through NfSaidaDAO, and passes them to RelPadraoMestreDetalhe,
 * which renders an RDLC file. The Bobina path loads items and totals into two DataTables and
 * prints them through a PrintDocument whose PrintPage handler draws the text line by line.
 * Progress fields such as the current page and current row persist across PrintPage calls, so each
 * new page resumes where the previous one stopped.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using BLL;
using DAO;
using POJOS;
using DB;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmImprimirNfSaida : Form
    {
        /// <summary>
        /// Print document for the Bobina path. button1_Click replaces it with a new instance before
        /// each print, so the handler attached in ImprimeNota is registered only once per document.
        /// </summary>
        private System.Drawing.Printing.PrintDocument oPrintDocument = new System.Drawing.Printing.PrintDocument();
        /// <summary>
        /// Index of the next LeitorItens row to print. It survives between PrintPage calls, so a
        /// new page resumes at the first unprinted item. It is set back to 0 only when the totals
        /// block is drawn, which lets the next print start again at the first item.
        /// </summary>
        private int registro_atual;
        /// <summary>
        /// Items of the invoice for the Bobina print, filled by DadosItens. Each row prints as two
        /// lines.
        /// </summary>
        private DataTable LeitorItens;
        /// <summary>
        /// Invoice totals for the Bobina print, filled by DadosNota. Only row 0 is read.
        /// </summary>
        private DataTable LeitorNfSaida;
        /// <summary>
        /// Counts the items printed in the current job. It goes up by one per row and is set back
        /// to 0 when the totals block ends the job.
        /// </summary>
        private int UltimoItem;
        /// <summary>
        /// Page counter, incremented at the start of every PrintPage call. Page 1 gets the full
        /// header; later pages get only a top gap.
        /// </summary>
        private int PaginaAtual;
        /// <summary>
        /// The totals block is drawn only while this is 0, and button1_Click sets it to 0 before
        /// printing.
        /// </summary>
        private int NovaImpressao;
        /// <summary>
        /// Key of the nf_saida row that every query in this form filters on. It is also the number
        /// printed after NOTA FISCAL Nº.
        /// </summary>
        private readonly int IdNfEntrada;
        /// <summary>
        /// Loading mode passed to CarregaItens; only the value 1 loads any rows.
        /// </summary>
        private int TipoRel;
        /// <summary>
        /// Nature code of the operation. Codes 4 and 17 hide the Bobina option and select the
        /// transfer RDLC layout.
        /// </summary>
        private int idNatureza;

        /// <summary>
        /// Hiding the Bobina option for natures 4 and 17 leaves A4 as the only choice, since it is
        /// checked by default in the designer. Those invoices therefore always go through the
        /// transfer report.
        /// </summary>
        public FrmImprimirNfSaida(int _IdNfEntrada, int _idNatureza)
        {
            InitializeComponent();
            IdNfEntrada = _IdNfEntrada;
            idNatureza = _idNatureza;
            if (idNatureza == 4 || idNatureza == 17)
            {
                ctl_analitico.Visible = false;
            }

        }
        /// <summary>
        /// Runs the chosen print path. Both radio buttons sit in one group box, so only one of the
        /// two blocks runs per click.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (ctl_analitico.Checked)
            {
                // Resets page state before loading data, because pdRelatorios_nota draws the
                // header only when PaginaAtual becomes 1. registro_atual is not reset here; it
                // relies on the previous job having ended at its totals block.
                UltimoItem = 0;
                PaginaAtual = 0;
                NovaImpressao = 0;
                DadosItens(IdNfEntrada);
                DadosNota(IdNfEntrada);
                // A fresh document keeps handlers attached during earlier prints from firing
                // again.
                oPrintDocument = new System.Drawing.Printing.PrintDocument();
                ImprimeNota();
            }

            if (ctl_sintetico.Checked)
            {
                // TipoRel 1 makes CarregaItens fill the items list; any other value would yield an
                // empty list.
                TipoRel = 1;
                // Cabeçalho
                string CabSql = " SELECT  E.numero_nota , e.nome_pessoa , E.base_icms , E.valor_icms ,  E.base_icms_st , E.valor_icms_st ,  E.valor_frete , E.valor_despesas , E.valor_produtos ,  E.valor_nf , E.valor_desconto , E.valor_ipi , E.data_emissao , E.data_saida, E.pre_venda_id, E.vendedor_id, P2.Nome_pessoa, E.pessoa_id,  PV.entrega_logradouro + ',' + PV.entrega_numero + ' ' + PV.entrega_bairro + ' ' + PV.entrega_complemento + ' ' + PV.entrega_referencia AS end_entrega ,  PC.telefone_residencial , PC.telefone_celular, P.razao_social   FROM nf_saida E (NOLOCK)  INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = E.pessoa_id)  INNER JOIN pessoa P2(NOLOCK) ON(P2.pessoa_id = E.vendedor_id)  LEFT JOIN PRE_VENDA PV(NOLOCK) ON(PV.pre_venda_id = E.pre_venda_id)  LEFT JOIN pessoa_contato PC(NOLOCK) ON(PC.pessoa_id = E.pessoa_id)  WHERE E.nf_saida_id = " + IdNfEntrada.ToString();
                // Itens
                string ItemSql = " SELECT P.ean_principal , P.nome_produto , U.sigla_saida , I.quantidade , I.preco_venda , I.valor_desconto , I.valor_despesas,   (((I.quantidade * I.preco_venda) + I.valor_despesas) - I.valor_desconto) AS valortotal, I.preco_venda_padrao     FROM nf_saida_itens I  (NOLOCK)  INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)  INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = I.unidademedida_id)  WHERE I.nf_saida_id = " + IdNfEntrada.ToString();
                // Pagamento
                string PagamentoSql = " SELECT F.nome_forma_pagamento , P.valor - P.TROCO AS Valor  FROM NF_SAIDA S(NOLOCK)  INNER JOIN nf_saida_pagamentos P (NOLOCK)ON(P.nf_saida_id = S.nf_saida_id)  INNER JOIN forma_pagamento F(NOLOCK) ON(F.forma_pagamento_id = P.forma_pagamento_id)  WHERE S.nf_saida_id = " + IdNfEntrada.ToString();
                // Faturas
                string FaturasSql = " SELECT data_vencimento , valor  FROM conta_pagar_receber (NOLOCK)  WHERE nf_saida_id = " + IdNfEntrada.ToString();

                ArrayList ArquivoRetornoCabecalho = null;
                // Each Carrega method opens its own connection. On a database error it shows the
                // message and returns null; when the query finds nothing it returns an empty list.
                ArquivoRetornoCabecalho = CarregaCabecalho(CabSql);
                ArrayList ArquivoRetornoItens = null;
                ArquivoRetornoItens = CarregaItens(ItemSql, TipoRel);
                ArrayList ArquivoNfSaidaPagamentos = null;
                ArquivoNfSaidaPagamentos = CarregaPagamentos(PagamentoSql);
                ArrayList ArquivoNfSaidaFaturas = null;
                ArquivoNfSaidaFaturas = CarregaFaturas(FaturasSql);
                // The report opens only when the header and items loaded; an empty items list
                // still passes this check. Payments and installments may be null and are passed on
                // as they are.
                if (ArquivoRetornoCabecalho != null && ArquivoRetornoItens != null)
                {
                    string titulo = "NOTA DE CONFERÊNCIA";
                    string nomeRel = "rptEspelhoNotaSaida.rdlc";
                    if (idNatureza == 4 || idNatureza == 17)
                    {
                        nomeRel = "rptEspelhoNotaSaidaTransferencia.rdlc";
                    }
                    // The four lists are paired, in order, with the dataset names DtsSaida,
                    // DtsSaidaItens, DtsNfSaidaPagamentos and DtsNfSaidaFaturas used by the RDLC
                    // file. The company data and the title are passed alongside them.
                    RELATORIOS.RelPadraoMestreDetalhe RelNome_fantasia = new RELATORIOS.RelPadraoMestreDetalhe(UteisEmpresa.DadosEmpresa, ArquivoRetornoCabecalho, ArquivoRetornoItens, ArquivoNfSaidaPagamentos, ArquivoNfSaidaFaturas, nomeRel, "DtsSaida", "DtsSaidaItens", "DtsNfSaidaPagamentos", "DtsNfSaidaFaturas", titulo, "");
                    RelNome_fantasia.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Runs the header query through NfSaidaDAO.Cabecalho and copies each NfSaida into an
        /// ArrayList for the report. The using block closes the connection even when the DAO
        /// throws. On any exception the message is shown and null is returned, which makes
        /// button1_Click skip the report.
        /// </summary>
        private ArrayList CarregaCabecalho(string Sql)
        {
            try
            {
                ConexaoSql Conector = new ConexaoSql();
                using (SqlConnection cn = Conector.Open())
                {
                    NfSaidaDAO Cabecalho = new NfSaidaDAO(cn);
                    ArrayList CarregarLista = new ArrayList();
                    foreach (NfSaida E in Cabecalho.Cabecalho(Sql))
                    { CarregarLista.Add(E); }
                    Conector.Close();
                    return CarregarLista;
                }
            }
            catch (Exception e)
            { MessageBox.Show(e.Message); return null; }
            finally
            { }
        }
        /// <summary>
        /// Follows the same pattern as CarregaCabecalho for the payments query, yielding
        /// NfSaidaPagamento objects. A null result here still lets the report open.
        /// </summary>
        private ArrayList CarregaPagamentos(string Sql)
        {
            try
            {
                ConexaoSql Conector = new ConexaoSql();
                using (SqlConnection cn = Conector.Open())
                {
                    NfSaidaDAO Pagamentos = new NfSaidaDAO(cn);
                    ArrayList CarregarLista = new ArrayList();
                    foreach (NfSaidaPagamento E in Pagamentos.pagamentos_Espelho_sintetico(Sql))
                    { CarregarLista.Add(E); }
                    Conector.Close();
                    return CarregarLista;
                }
            }
            catch (Exception e)
            { MessageBox.Show(e.Message); return null; }
            finally
            { }
        }

        /// <summary>
        /// Follows the same pattern for the installments query on conta_pagar_receber, yielding
        /// NfSaidaFaturas objects.
        /// </summary>
        private ArrayList CarregaFaturas(string Sql)
        {
            try
            {
                ConexaoSql Conector = new ConexaoSql();
                using (SqlConnection cn = Conector.Open())
                {
                    NfSaidaDAO Faturas = new NfSaidaDAO(cn);
                    ArrayList CarregarLista = new ArrayList();
                    foreach (NfSaidaFaturas E in Faturas.faturas_Espelho_sintetico(Sql))
                    { CarregarLista.Add(E); }
                    Conector.Close();
                    return CarregarLista;
                }
            }
            catch (Exception e)
            { MessageBox.Show(e.Message); return null; }
            finally
            { }
        }
        /// <summary>
        /// Loads item rows only when Tipo is 1. For any other Tipo the connection is still opened,
        /// and an empty list is returned.
        /// </summary>
        private ArrayList CarregaItens(string Sql, int Tipo)
        {
            try
            {
                ConexaoSql Conector = new ConexaoSql();
                using (SqlConnection cn = Conector.Open())
                {
                    NfSaidaDAO Itens = new NfSaidaDAO(cn);
                    ArrayList CarregarLista = new ArrayList();
                    if (Tipo == 1)
                    { foreach (NfSaidaItens E in Itens.Itens_Espelho_sintetico(Sql))
                        { CarregarLista.Add(E); }
                    }
                    Conector.Close();
                    return CarregarLista;
                }
            }
            catch (Exception e)
            { MessageBox.Show(e.Message); return null; }
            finally
            { }
        }
        /// <summary>
        /// KeyPreview is on, so the form sees keys before the focused control does. Enter moves
        /// focus forward and Shift+Enter backward, wrapping around at the ends; Escape closes the
        /// form.
        /// </summary>
        private void FrmImprimirNfEntrada_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.SelectNextControl(ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        /// <summary>
        /// Disposes the form directly, which also closes it.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            Dispose();
        }
        /// <summary>
        /// Loads the items for the Bobina print into LeitorItens. On failure the message is shown
        /// and LeitorItens keeps whatever value it held before.
        /// </summary>
        private void DadosItens(int IdNota)
        {
            string sql = " SELECT I.numero_item , I.produto_id, I.quantidade , I.preco_venda , I.valor_total , i.valor_desconto, i.valor_despesas, P.EAN_PRINCIPAL, P.nome_produto, U.sigla_saida     FROM nf_saida_itens I(NOLOCK)  INNER JOIN produto P (NOLOCK)ON(P.produto_id = I.produto_id)  INNER JOIN unidade_medida U (NOLOCK)ON(U.unidade_medida_id = I.unidademedida_id)  WHERE I.nf_saida_id =  " + IdNota.ToString();

            try
            {
                LeitorItens = UteisForms.getDataTable(sql);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// Loads the four totals shown at the end of the Bobina print into LeitorNfSaida; the
        /// totals block reads only its row 0.
        /// </summary>
        private void DadosNota(int IdNota)
        {
            string sql = "SELECT valor_produtos , valor_desconto, valor_despesas, valor_nf from nf_saida (NOLOCK)  WHERE nf_saida_id =  " + IdNota.ToString();

            try
            {
                LeitorNfSaida = UteisForms.getDataTable(sql);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// Print() raises PrintPage once per page until the handler sets HasMorePages to false. Any
        /// exception thrown by the handler lands in this catch, which logs it and shows the
        /// message.
        /// </summary>
        private void ImprimeNota()
        {
            try
            {
                oPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pdRelatorios_nota);
                oPrintDocument.Print();
                oPrintDocument.Dispose();
            }
            catch (Exception exx)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "ImprimeCancelamento", exx.Message);
                MessageBox.Show(exx.Message);
            }
        }
        /// <summary>
        /// Draws one page of the Bobina print. ContLinha counts the lines on this page against
        /// LinhasPorPagina, and PosicaoLinha is the vertical position, advancing 15 units per line.
        /// The fields registro_atual and PaginaAtual carry progress from one call to the next.
        /// </summary>
        private void pdRelatorios_nota(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            float PosicaoLinha = 0;
            float LinhasPorPagina = 0;
            int ContLinha = 0;
            float PosicaoParaColuna = 5;
            Pen pn = new Pen(Color.Black, 1);
            System.Drawing.Font Fonte1 = null;
            System.Drawing.Font Fonte2 = null;
            System.Drawing.Font Fonte3 = null;
            Fonte1 = new System.Drawing.Font("Consolas", 9, System.Drawing.FontStyle.Bold);
            Fonte2 = new System.Drawing.Font("Consolas", 13, System.Drawing.FontStyle.Bold);
            Fonte3 = new System.Drawing.Font("Consolas", 12, System.Drawing.FontStyle.Bold);
            Font Font8 = new System.Drawing.Font("Consolas", 8);
            Font Font9 = new System.Drawing.Font("Consolas", 9);
            StringFormat formato1 = new StringFormat();
            formato1.Alignment = StringAlignment.Far;
            formato1.LineAlignment = StringAlignment.Far;
            StringFormat formato2 = new StringFormat();
            formato2.Alignment = StringAlignment.Center;
            formato2.LineAlignment = StringAlignment.Center;
            ContLinha = 0;
            // Trace: the first call makes this 1 and draws the header; the second call makes it 2
            // and skips the header.
            PaginaAtual = PaginaAtual + 1;
            if (PaginaAtual == 1)
            {
                // The header takes 13 lines. It leaves ContLinha at 13 and PosicaoLinha at 15 + 13
                // × 15 = 210, where the first item starts.
                PosicaoLinha = 15;
                e.Graphics.DrawString("***NÃO É VALIDO COMO DOCUMENTO FISCAL****", Font9, Brushes.Black, PosicaoParaColuna + 4, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, Fonte3, Brushes.Black, PosicaoParaColuna + 4, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, Font9, Brushes.Black, PosicaoParaColuna + 4, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                e.Graphics.DrawString(UteisEmpresa.Bairro, Font9, Brushes.Black, PosicaoParaColuna + 4, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                e.Graphics.DrawString(UteisEmpresa.Cidade + " Tel.:" + UteisEmpresa.Telefone, Font9, Brushes.Black, PosicaoParaColuna + 4, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                e.Graphics.DrawString(new string('-', 47), Font9, Brushes.Black, PosicaoParaColuna + 4, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                // Keeps the first 10 characters of the server date string and the first 8 of the
                // time string. A shorter string would make Substring throw.
                e.Graphics.DrawString("DATA/HORA......: " + UteisForms.DataServidor().ToString().Substring(0, 10) + "/" + UteisForms.HoraServidor().ToString().Substring(0, 8), Font9, Brushes.Black, PosicaoParaColuna + 4, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                e.Graphics.DrawString(new string('=', 47), Font9, Brushes.Black, PosicaoParaColuna + 4, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                e.Graphics.DrawString("  NOTA FISCAL Nº :" + IdNfEntrada, Fonte3, Brushes.Black, PosicaoParaColuna + 14, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                e.Graphics.DrawString(new string('-', 47), Font9, Brushes.Black, PosicaoParaColuna + 4, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                e.Graphics.DrawString("Item", Fonte1, Brushes.Black, PosicaoParaColuna + 4, PosicaoLinha, new StringFormat());
                e.Graphics.DrawString("Codigo", Fonte1, Brushes.Black, PosicaoParaColuna + 35, PosicaoLinha, new StringFormat());
                e.Graphics.DrawString("Produto", Fonte1, Brushes.Black, PosicaoParaColuna + 125, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                e.Graphics.DrawString("Qtde", Fonte1, Brushes.Black, PosicaoParaColuna + 60, PosicaoLinha, new StringFormat());
                e.Graphics.DrawString("Pr.Venda", Fonte1, Brushes.Black, PosicaoParaColuna + 150, PosicaoLinha, new StringFormat());
                e.Graphics.DrawString("Total", Fonte1, Brushes.Black, PosicaoParaColuna + 230, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                e.Graphics.DrawString(new string('-', 47), Font9, Brushes.Black, PosicaoParaColuna + 4, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
            }
            else
            {
                // Continuation pages count one line for the top gap added below.
                ContLinha = ContLinha + 1;
            }
            // Página
            Rectangle pagearea = e.MarginBounds;
            // Number of lines that fit the margin area at Font9's height, rounded by
            // Convert.ToInt32. For example, a margin height of 900 with a font height of 15 gives
            // 60.
            LinhasPorPagina = Convert.ToInt32(pagearea.Height / Font9.GetHeight(e.Graphics));
            if (PaginaAtual > 1)
            {
                // Leaves a 30-unit gap at the top of continuation pages, since PosicaoLinha starts
                // at 0 there.
                PosicaoLinha = PosicaoLinha + 30;
            }
            // Prints items while the page has room and rows remain. Each item uses two lines, so
            // the count can pass the limit by one: with 60 lines and ContLinha at 59, one more
            // item brings it to 61.
            while (ContLinha < LinhasPorPagina && LeitorItens.Rows.Count > registro_atual)
            {
                int item;
                int produto;
                string ean;
                string nome;
                decimal qtde;
                decimal preco;
                decimal total;
                decimal desconto;
                // Each value is converted from the column's text. A null column becomes an empty
                // string, which makes Convert throw and ends the print through ImprimeNota's
                // catch.
                item = Convert.ToInt32(LeitorItens.Rows[registro_atual]["numero_item"].ToString());
                produto = Convert.ToInt32(LeitorItens.Rows[registro_atual]["produto_id"].ToString());
                ean = LeitorItens.Rows[registro_atual]["EAN_PRINCIPAL"].ToString();
                nome = LeitorItens.Rows[registro_atual]["nome_produto"].ToString();
                qtde = Convert.ToDecimal(LeitorItens.Rows[registro_atual]["quantidade"].ToString());
                preco = Convert.ToDecimal(LeitorItens.Rows[registro_atual]["preco_venda"].ToString());
                total = Convert.ToDecimal(LeitorItens.Rows[registro_atual]["valor_total"].ToString());
                desconto = Convert.ToDecimal(LeitorItens.Rows[registro_atual]["valor_desconto"].ToString());
                // First line of the item: the item number padded to three digits (7 prints as
                // 007), then the code and the name.
                e.Graphics.DrawString(item.ToString().PadLeft(3, '0'), Font9, Brushes.Black, PosicaoParaColuna + 4, PosicaoLinha, new StringFormat());
                e.Graphics.DrawString(ean, Font9, Brushes.Black, PosicaoParaColuna + 28, PosicaoLinha, new StringFormat());
                e.Graphics.DrawString(nome, Font9, Brushes.Black, PosicaoParaColuna + 132, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                // Second line of the item: quantity, price and total in the ###,##0.00 pattern
                // with the current culture's separators. Under en-US, 1234.5 prints as 1,234.50.
                e.Graphics.DrawString(Convert.ToDouble(qtde).ToString("###,##0.00"), Fonte1, Brushes.Black, PosicaoParaColuna + 60, PosicaoLinha, new StringFormat());
                e.Graphics.DrawString(preco.ToString("###,##0.00"), Fonte1, Brushes.Black, PosicaoParaColuna + 150, PosicaoLinha, new StringFormat());
                e.Graphics.DrawString(Convert.ToDouble(total).ToString("###,##0.00"), Fonte1, Brushes.Black, PosicaoParaColuna + 230, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                UltimoItem = UltimoItem + 1;
                registro_atual++;
            }
            // When fewer than two lines remain, another page is requested even if every item has
            // already printed. That page then prints no items and draws only the totals, since
            // ContLinha starts at 1 there.
            if (ContLinha + 2 > LinhasPorPagina)
            {
                e.HasMorePages = true;
            }
            else if (NovaImpressao == 0)
            {
                // registro_atual is reused as the row index into LeitorNfSaida, so row 0 is read.
                // Leaving it at 0 also lets the next print start at the first item.
                registro_atual = 0;
                decimal totalitens;
                decimal despesas;
                decimal totalnota;
                decimal desconto;
                // The totals are read from the nf_saida row, not summed from the printed items.
                totalitens = Convert.ToDecimal(LeitorNfSaida.Rows[registro_atual]["valor_produtos"].ToString());
                despesas = Convert.ToDecimal(LeitorNfSaida.Rows[registro_atual]["valor_despesas"].ToString());
                totalnota = Convert.ToDecimal(LeitorNfSaida.Rows[registro_atual]["valor_nf"].ToString());
                desconto = Convert.ToDecimal(LeitorNfSaida.Rows[registro_atual]["valor_desconto"].ToString());
                e.Graphics.DrawString(new string('-', 47), Font9, Brushes.Black, PosicaoParaColuna + 4, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                e.Graphics.DrawString("SUB-TOTAL : ", Fonte1, Brushes.Black, PosicaoParaColuna + 4, PosicaoLinha, new StringFormat());
                e.Graphics.DrawString(totalitens.ToString("###,##0.00"), Fonte1, Brushes.Black, PosicaoParaColuna + 190, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                e.Graphics.DrawString("Desconto  : ", Fonte1, Brushes.Black, PosicaoParaColuna + 4, PosicaoLinha, new StringFormat());
                e.Graphics.DrawString(desconto.ToString("###,##0.00"), Fonte1, Brushes.Black, PosicaoParaColuna + 190, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                e.Graphics.DrawString("Acrescimo : ", Fonte1, Brushes.Black, PosicaoParaColuna + 4, PosicaoLinha, new StringFormat());
                e.Graphics.DrawString(despesas.ToString("###,##0.00"), Fonte1, Brushes.Black, PosicaoParaColuna + 190, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                e.Graphics.DrawString("TOTAL R$: ", Fonte1, Brushes.Black, PosicaoParaColuna + 4, PosicaoLinha, new StringFormat());
                e.Graphics.DrawString(totalnota.ToString("###,##0.00"), Fonte1, Brushes.Black, PosicaoParaColuna + 190, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                e.Graphics.DrawString(new string('-', 47), Font9, Brushes.Black, PosicaoParaColuna + 4, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                e.Graphics.DrawString("*** NÃO É VALIDO COMO DOCUMENTO FISCAL *** ", Font9, Brushes.Black, PosicaoParaColuna + 4, PosicaoLinha, new StringFormat());
                PosicaoLinha = PosicaoLinha + 15;
                ContLinha = ContLinha + 1;
                // Ends the job, so Print() returns after this page.
                e.HasMorePages = false;
                UltimoItem = 0;
            }
        }
    }
}
