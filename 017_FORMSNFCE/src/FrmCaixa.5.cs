/*
 * Prints a cancellation report for the cashier's shift and records cancelled items in the
 * database. The report reads the semicolon-separated item file at strPathFile.
 * pdRelatorios_PrintPage reopens that file for each page and uses the fields PaginaAtual,
 * UltimoItem and TotalCancelamentos to carry the page number, the last printed item and the
 * running total from one page to the next. CaixaCancelaNfceAbertaCupom loads the same file into
 * CupomCancelado, drops items that have a negative-total line, and writes one "C" row per
 * remaining item. CaixaCancelaNfceAberta writes a single "I" row from rmNfSaidaItem, which
 * PesquisaItemArray fills when it finds a match. The remaining helpers append text lines to
 * Bobina, search the cancelled and detail lists, check kit products and confirm exit.
 */
using DB;
using ESTOQUE;
using System;
using System.IO;
using System.Windows.Forms;
using DAO;
using POJOS;
using System.Collections;
using UTEIS;
using System.Drawing.Printing;
using System.Net.Mail;
using System.Drawing;
using System.Data.SqlClient;
using System.Text;

namespace FORMSNFCE
{
    public partial class FrmCaixa : Form
    {

        /// <summary>
        /// Funcoes de Impressao e Pesquisa
        /// </summary>



        private void pdRelatorios_PrintPage(object sender, PrintPageEventArgs e)
        {
            // count tracks the rows used on the current page, header rows included. It is compared
            // with linesPerPage to decide when the page is full.
            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;
            float leftMargin = 5;
            Pen blackPen = new Pen(Color.Black, 1);
            Font fonteNegrito = null, fonteNegrito2 = null, fonteGeral = null, fonteGeral2 = null;

            // Every font is Consolas, a monospaced face, so the fixed x offsets below keep columns
            // lined up.
            fonteNegrito = new Font("Consolas", 9, FontStyle.Bold); ;
            fonteNegrito2 = new Font("Consolas", 12, FontStyle.Bold);

            fonteGeral = new Font("Consolas", 8);
            fonteGeral2 = new Font("Consolas", 9);

            //set up string formats for right align
            StringFormat format1 = new StringFormat();
            // With Far on both axes, the point passed to DrawString becomes the bottom-right
            // corner of the text.
            format1.Alignment = StringAlignment.Far;
            format1.LineAlignment = StringAlignment.Far;
            //set up string formats for center align
            StringFormat format2 = new StringFormat();
            format2.Alignment = StringAlignment.Center;
            format2.LineAlignment = StringAlignment.Center;


            count = 0;  //contador da quantidade de linhas impressa
            // PaginaAtual is a form field that is only incremented here. It must be 0 before a
            // print job starts, or the header block is never printed.
            PaginaAtual++;
            if (PaginaAtual == 1)
            {
                // The header starts 15 units from the top. Each header row moves yPos down 15 and
                // adds one to count.
                yPos = 15;
                //imprimindo o cabecalho na 1a. pagina
                e.Graphics.DrawString(UteisEmpresa.NomeEmpresa, fonteNegrito2, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos += 15;
                count++;
                e.Graphics.DrawString(UteisEmpresa.Logradouro + " , " + UteisEmpresa.Numero, fonteGeral2, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos += 15;
                count++;
                e.Graphics.DrawString(UteisEmpresa.Bairro, fonteGeral2, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos += 15;
                count++;
                e.Graphics.DrawString(UteisEmpresa.Cidade, fonteGeral2, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                // The phone number shares the city's row, offset to the right, so yPos is not
                // advanced between the two calls.
                e.Graphics.DrawString(UteisEmpresa.Telefone, fonteGeral2, Brushes.Black, leftMargin + 100, yPos, new StringFormat());
                yPos += 15;
                count++;
                e.Graphics.DrawString(new string('-', 47), fonteGeral2, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos += 15;
                count++;
                // Substring keeps the first 10 and 8 characters of each value's string form. A
                // shorter string would throw ArgumentOutOfRangeException.
                e.Graphics.DrawString("DATA/HORA......: " + UteisForms.DataServidor().ToString().Substring(0, 10) + "/" + 
                    UteisForms.HoraServidor().ToString().Substring(0,8), fonteGeral2, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos += 15;
                count++;
                e.Graphics.DrawString("TURNO....... : " + lblTurno.Text, fonteGeral2, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos += 15;
                count++;
                e.Graphics.DrawString("OPERADOR..... : " + ConfigFrenteCaixa.IdOperador.ToString() + " - " +
                  ConfigFrenteCaixa.NomeOperador.ToString(), fonteGeral2, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos += 15;
                count++;
                e.Graphics.DrawString(new string('=', 47), fonteGeral2, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos += 15;
                count++;
                e.Graphics.DrawString("          CANCELAMENTO", fonteNegrito2, Brushes.Black, leftMargin + 14, yPos, new StringFormat());
                yPos += 15;
                count++;
                e.Graphics.DrawString(new string('-', 47), fonteGeral2, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos += 15;
                count++;
                //imprimindo o cabecalho das colunas
                e.Graphics.DrawString("Item", fonteNegrito, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                e.Graphics.DrawString("Codigo", fonteNegrito, Brushes.Black, leftMargin + 30, yPos, new StringFormat());
                e.Graphics.DrawString("Produto", fonteNegrito, Brushes.Black, leftMargin + 125, yPos, new StringFormat());
                yPos += 15;
                count++;
                e.Graphics.DrawString("Qtde", fonteNegrito, Brushes.Black, leftMargin + 60, yPos, new StringFormat());
                e.Graphics.DrawString("Pr.Venda", fonteNegrito, Brushes.Black, leftMargin + 150, yPos, new StringFormat());
                e.Graphics.DrawString("Total", fonteNegrito, Brushes.Black, leftMargin + 230, yPos, new StringFormat());
                yPos += 15;
                count++;
                e.Graphics.DrawString(new string('-', 47), fonteGeral2, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos += 15;
                count++;
            }
            else
            {
                // Later pages have no header, so count starts at 1 to reserve the row used by the
                // page number.
                count++;
            }

            // The line budget is the margin height divided by the line height of fonteGeral2,
            // rounded by Convert.ToInt32. For example, a 1000-unit margin and a 14.5-unit line
            // give 68.97, which becomes 69. Rows actually advance by 15, whatever the font height.
            linesPerPage = Convert.ToInt32(e.MarginBounds.Height / (fonteGeral2.GetHeight(e.Graphics)));
            if (PaginaAtual > 1)
            {
               // yPos is still 0 on later pages, so they start 30 units down.
               yPos += 30;
            }

            // The file is read from the start on every page. Rows printed on earlier pages are
            // skipped by the UltimoItem test below, and skipped rows do not add to count.
            using (var sr = new StreamReader(strPathFile, Encoding.Default))
            {

                string linha;
                // The budget is checked before each item, and an item adds two rows. With a budget
                // of 69 and count at 68, one more item is still printed, ending at 70.
                while (count < linesPerPage && ((linha = sr.ReadLine()) != null))
                {
                    // Each line needs at least ten fields. A shorter line throws
                    // IndexOutOfRangeException, which this handler does not catch.
                    string[] separarCampos = linha.Split(';');
                    string IdItem = separarCampos[0].ToString();
                    string Vazio = separarCampos[1].ToString();
                    string Quantidade =  separarCampos[2].ToString();
                    string PrecoVenda = separarCampos[3].ToString();
                    string Desconto = separarCampos[4].ToString();
                    string Acrescimo = separarCampos[5].ToString();
                    string ValorTotal = separarCampos[6].ToString();
                    string EAN = separarCampos[7].ToString();
                    string Descricao = separarCampos[8].ToString();
                    string Unidade = separarCampos[9].ToString();
                    // UltimoItem rises by one per printed item, so this skip expects item numbers
                    // 1, 2, 3… in file order. After item 5 is printed, only lines numbered 6 or
                    // higher pass.
                    if (Convert.ToInt32(IdItem) > UltimoItem)
                    {
                        e.Graphics.DrawString(IdItem, fonteGeral2, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                        e.Graphics.DrawString(EAN, fonteGeral2, Brushes.Black, leftMargin + 25, yPos, new StringFormat());
                        e.Graphics.DrawString(Descricao, fonteGeral2, Brushes.Black, leftMargin + 125, yPos, new StringFormat());
                        yPos += 15;
                        count++;
                        // Quantity and total are reparsed and shown with two decimals and
                        // thousands grouping. The sale price is printed as read from the file.
                        e.Graphics.DrawString(Convert.ToDouble(Quantidade).ToString("###,##0.00"), fonteNegrito, Brushes.Black, leftMargin + 60, yPos, new StringFormat());
                        e.Graphics.DrawString(PrecoVenda, fonteNegrito, Brushes.Black, leftMargin + 150, yPos, new StringFormat());
                        e.Graphics.DrawString(Convert.ToDouble(ValorTotal).ToString("###,##0.00"), fonteNegrito, Brushes.Black, leftMargin + 230, yPos, new StringFormat());
                        yPos += 15;
                        count++;
                        UltimoItem++;
                        // The total keeps growing across pages and is only cleared when the
                        // closing block is printed.
                        TotalCancelamentos = TotalCancelamentos + Convert.ToDecimal(ValorTotal);
                    }
                }
                e.Graphics.DrawString("Página :" + PaginaAtual.ToString(), fonteGeral2, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                count++;
                yPos += 15;

                // Fewer than two free rows means another page is requested. If the file was
                // already exhausted, that next page prints no items and only the footer and
                // totals.
                if (count + 2 > linesPerPage)
                    e.HasMorePages = true;
                else
                {
                    // When NovaImpressao is not 0, no totals are printed and HasMorePages keeps
                    // its default of false. UltimoItem and TotalCancelamentos then keep their
                    // values.
                    if (NovaImpressao == 0)
                    {
                        e.Graphics.DrawString(new string('-', 47), fonteGeral2, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                        yPos += 15;
                        count++;
                        e.Graphics.DrawString("Total Cancelamento : ", fonteNegrito, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                        yPos += 15;
                        count++;
                        // The amount is right-aligned ending at x = 195, with its bottom at yPos.
                        // This places it on the same row as the label drawn just above.
                        e.Graphics.DrawString((TotalCancelamentos).ToString("###,##0.00"), fonteNegrito, Brushes.Black, leftMargin + 190, yPos, format1);
                        yPos += 15;
                        count++;
                        e.Graphics.DrawString(new string('-', 47), fonteGeral2, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                        yPos += 40;
                        count++;
                        // format2 centres the signature line and caption horizontally and
                        // vertically on x = 130.
                        e.Graphics.DrawString("________________________________________", fonteGeral2, Brushes.Black, leftMargin + 125, yPos, format2);
                        yPos += 15;
                        count++;
                        e.Graphics.DrawString("FISCAL DO CAIXA", fonteGeral2, Brushes.Black, leftMargin + 125, yPos, format2);
                        yPos += 15;
                        count++;
                        e.HasMorePages = false;
                        // Clearing these makes the next print job start from item 1 with a zero
                        // total. PaginaAtual is not reset here.
                        UltimoItem = 0;
                        TotalCancelamentos = 0;
                    }
                }
            }
        }


        private void button1_Click(object sender, EventArgs e)
        {
            
        }

        private void CaixaCancelaNfceAbertaCupom(int IdSupervisor)
        {
            //Cria um arraylist lendo as linhas do cupom com NFCe aberto para uso posterior
            //caso esteja pronto para geração da NFCe e evitar gerar exceção de querer atualizar um 
            //objeto em uma lista
            if (File.Exists(strPathFile))
            {
                try
                {
                    using (var sr = new StreamReader(strPathFile, Encoding.Default))
                    {
                        string linha;
                        while ((linha = sr.ReadLine()) != null)
                        {
                            // The fields are read in the same ten-field layout as the report.
                            // Quantities and amounts are parsed with Convert under the current
                            // culture. A parse error is logged and shown, and the items added
                            // before it stay in CupomCancelado.
                            string[] separarCampos = linha.Split(';');
                            string IdItem = separarCampos[0].ToString();
                            string IdProd = separarCampos[1].ToString();
                            string Quantidade = separarCampos[2].ToString();
                            string PrecoVenda = separarCampos[3].ToString();
                            string Desconto = separarCampos[4].ToString();
                            string Acrescimo = separarCampos[5].ToString();
                            string ValorTotal = separarCampos[6].ToString();
                            string EAN =  separarCampos[7].ToString();
                            string Descricao =  separarCampos[8].ToString();
                            string Unidade = separarCampos[9].ToString();

                            NfSaidaItemNFCe rmNfSaidaItem = new NfSaidaItemNFCe();
                            rmNfSaidaItem.Item = Convert.ToInt32(IdItem);
                            rmNfSaidaItem.IdProduto = Convert.ToInt32(IdProd);
                            rmNfSaidaItem.Quantidade = Convert.ToDecimal(Quantidade);
                            rmNfSaidaItem.PrecoVenda = Convert.ToDecimal(PrecoVenda);
                            rmNfSaidaItem.ValorDesconto = Convert.ToDecimal(Desconto);
                            rmNfSaidaItem.ValorAcrescimo = Convert.ToDecimal(Acrescimo);
                            rmNfSaidaItem.ValorTotal = Convert.ToDecimal(ValorTotal);
                            rmNfSaidaItem.EAN = EAN;
                            rmNfSaidaItem.NomeProduto = Descricao;
                            rmNfSaidaItem.Unidade = Unidade;
                            // CupomCancelado is a form-level list. It is emptied only at the end
                            // of the second try block.
                            CupomCancelado.Add(rmNfSaidaItem);
                        }

                    }
                }
                catch (Exception ex)
                {
                    UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - CaixaCancelaNfceAbertaCupom() -- catch -" + ex.Message);
                    MessageBox.Show(ex.Message);
                }

            }
            System.DateTime DataServidor = UteisForms.DataServidor();
            try
            {
                ArrayList ItensCupom = new ArrayList();
                int inclui = 0;
                foreach (NfSaidaItemNFCe rmNfSaidaItemCupom in CupomCancelado)
                {
                    ItensCupom.Add(rmNfSaidaItemCupom);
                }
                // A negative ValorTotal marks an item as cancelled on the coupon, so every entry
                // with that item number is removed, including the negative one. For example,
                // entries item 1 (10.00), item 2 (5.00) and item 2 (-5.00) leave only item 1 to be
                // recorded.
                foreach (NfSaidaItemNFCe rmNfSaidaItemCupom2 in CupomCancelado)
                {
                    if (rmNfSaidaItemCupom2.ValorTotal < 0)
                    {
                        int j = 0;
                        foreach (NfSaidaItemNFCe rmNfSaidaItemCupom3 in CupomCancelado)
                        {
                            if (rmNfSaidaItemCupom3.Item == rmNfSaidaItemCupom2.Item)
                            {
                                // ArrayList.Remove deletes the first matching occurrence and does
                                // nothing if the entry is already gone. An item with two negative
                                // lines is therefore still removed only once.
                                ItensCupom.Remove(rmNfSaidaItemCupom3);
                                inclui++;
                            }
                            j++;
                        }
                    }
                }
                // Each remaining item opens its own connection and inserts one row of type "C",
                // with note number 0 and an empty series. All rows share the DataServidor
                // timestamp read before the loop.
                foreach (NfSaidaItemNFCe rmNfSaidaItemCupom in ItensCupom)
                {
                    try
                    {
                        ConexaoSql conex3 = new ConexaoSql();
                        using (SqlConnection con3 = conex3.Open())
                        {
                            CaixaTurnosCancelamentoNfceAbertaDAO caixa_turnos_cancel_dao = new CaixaTurnosCancelamentoNfceAbertaDAO(con3);
                            POJOS.CaixaTurnosCancelamentoNfceAberta caixa_turnos_cancel_pojo = new POJOS.CaixaTurnosCancelamentoNfceAberta();
                            caixa_turnos_cancel_pojo.produto_id = rmNfSaidaItemCupom.IdProduto;
                            caixa_turnos_cancel_pojo.quantidade = rmNfSaidaItemCupom.Quantidade;
                            caixa_turnos_cancel_pojo.valor = rmNfSaidaItemCupom.ValorTotal;
                            caixa_turnos_cancel_pojo.operador_id = ConfigFrenteCaixa.IdOperador;
                            caixa_turnos_cancel_pojo.supervisor_id = IdSupervisor;
                            caixa_turnos_cancel_pojo.tipo = "C";
                            caixa_turnos_cancel_pojo.caixa_turnos_id = ConfigFrenteCaixa.IdCaixaTurnos;
                            caixa_turnos_cancel_pojo.data_hora_cancelamento = DataServidor;
                            caixa_turnos_cancel_pojo.numero_nota = 0;
                            caixa_turnos_cancel_pojo.serie = "";
                            caixa_turnos_cancel_dao.InserirRegistro(caixa_turnos_cancel_pojo, null);
                        }
                        conex3.Close();
                    }

                    catch (Exception ex)
                    {
                        // A failed insert is logged and shown, and the loop continues with the
                        // next item, so some rows may be written and others not.
                        UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - CaixaCancelaNfceAbertaCupom_-_1() -- catch -" + ex.Message);
                        MessageBox.Show(" Erro :: " + ex.Message);
                    }

                }
                // The list is cleared only when no exception escapes to the outer catch. An error
                // while building ItensCupom leaves it filled.
                CupomCancelado.Clear();
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - CaixaCancelaNfceAbertaCupom_-_2() -- catch -" + ex.Message);
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Records one open-coupon cancellation of type "I" from the rmNfSaidaItem field. That
        /// field must already hold the chosen item, for example as set by PesquisaItemArray. Errors
        /// are logged and shown, not rethrown.
        /// </summary>
        private void CaixaCancelaNfceAberta(int IdSupervisor)
        {
            try
            {
                ConexaoSql conex3 = new ConexaoSql();
                using (SqlConnection con3 = conex3.Open())
                {
                    CaixaTurnosCancelamentoNfceAbertaDAO caixa_turnos_cancel_dao = new CaixaTurnosCancelamentoNfceAbertaDAO(con3);
                    POJOS.CaixaTurnosCancelamentoNfceAberta caixa_turnos_cancel_pojo = new POJOS.CaixaTurnosCancelamentoNfceAberta();
                    caixa_turnos_cancel_pojo.produto_id = rmNfSaidaItem.IdProduto;
                    caixa_turnos_cancel_pojo.quantidade = rmNfSaidaItem.Quantidade;
                    caixa_turnos_cancel_pojo.valor = rmNfSaidaItem.ValorTotal;
                    caixa_turnos_cancel_pojo.operador_id = ConfigFrenteCaixa.IdOperador;
                    caixa_turnos_cancel_pojo.supervisor_id = IdSupervisor;
                    caixa_turnos_cancel_pojo.tipo = "I";
                    caixa_turnos_cancel_pojo.caixa_turnos_id = ConfigFrenteCaixa.IdCaixaTurnos;
                    caixa_turnos_cancel_pojo.data_hora_cancelamento = UteisForms.DataServidor();
                    caixa_turnos_cancel_pojo.numero_nota = 0;
                    caixa_turnos_cancel_pojo.serie = "";
                    caixa_turnos_cancel_dao.InserirRegistro(caixa_turnos_cancel_pojo, null);

                }
            }

            catch (Exception ex)
            {
                UteisForms.ArquivoLog(ArquivoMensagem1, "[FrmCaixa] - CaixaCancelaNfceAberta() -- catch -" + ex.Message);
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Appends a four-line block marking an item as cancelled on the on-screen receipt.
        /// </summary>
        private void ImprimeCancelamentoItemBobina(int Item, string DescricaoProduto, string Ean)
        {
            Bobina.Items.Add(new string('*', 48));
            // The item number is zero-padded to 4 digits and the EAN space-padded to 14
            // characters. For example, item 7 with EAN "12345" gives "0007  12345" plus 9 spaces.
            // An item above 9999 or an EAN over 14 characters makes a negative count and throws
            // ArgumentOutOfRangeException.
            Bobina.Items.Add(new string('0', 4 - Convert.ToString(Item).Length) + Convert.ToString(Item) + "  " + Ean + new string(' ', 14 - Ean.Length) + " " + DescricaoProduto);
            Bobina.Items.Add("ITEM CANCELADO");
            Bobina.Items.Add(new string('*', 48));
        }
        //1.3.059 17-05-2022 Inclusão de Cupom Fiscal para itens de desconto e acréscimos
        private void ImprimeItemDesconto(int ItemCupom, decimal ValorDesconto)
        {
            // Writes the item number and discount amount with two decimals, then a 48-character
            // separator.
            Bobina.Items.Add("ITEM COM DESCONTO : " + ItemCupom.ToString() + "   Valor Desconto :" + ValorDesconto.ToString("###,##0.00"));
            Bobina.Items.Add(new string('-', 48));
        }
        //1.3.059 17-05-2022 Inclusão de Cupom Fiscal para itens de desconto e acréscimos
        private void ImprimeItemAcrescimo(int ItemCupom, decimal ValorAcrescimo)
        {
            Bobina.Items.Add("ITEM COM ACRESCIMO: " + ItemCupom.ToString() + "   Valor Acrescimo :" + ValorAcrescimo.ToString("###,##0.00"));
            Bobina.Items.Add(new string('-', 48));
        }
        /// <summary>
        /// Writes a centred promotion banner and a separator below the current receipt line.
        /// </summary>
        private void ImprimeProdutoPromocao()
        {
            Bobina.Items.Add("            ****PRODUTO EM PROMOÇÃO****           ");
            Bobina.Items.Add(new string('-', 48));
        }

        /// <summary>
        /// The result is inverted: false means the item number is in ItensCancelados, true means it
        /// is not. Entries are cast to string, so a non-string entry throws InvalidCastException.
        /// </summary>
        private Boolean PesquisaItemCancelado(int Item)
        {

            foreach (Object itemencontrado in ItensCancelados)
            {
                if (((string)itemencontrado).ToString() == Item.ToString())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true for the first BobinaDetalhe entry with the given item number.
        /// </summary>
        private Boolean PesquisaItemArray(int Item)
        {

            foreach (NfSaidaItemNFCe rmnfSaidaItemLista in BobinaDetalhe)
            {
                if (rmnfSaidaItemLista.Item == Item)
                {
                    this.rmNfSaidaItem = new NfSaidaItemNFCe();
                    // The matching entry replaces the object created on the line above, so
                    // rmNfSaidaItem refers to the list entry itself. When nothing matches,
                    // rmNfSaidaItem keeps its previous value.
                    this.rmNfSaidaItem = rmnfSaidaItemLista;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Answering No leaves the form open with no other effect. On Yes, the local backup runs
        /// first and only when HabilitarLocalDB is exactly "S".
        /// </summary>
        public void FormCloseQuery()
        {
            if (MessageBox.Show("Tem Certeza Que Deseja Sair do Sistema?", "Sair do Sistema",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                /// Faz o Backup dos Dados Locais
                if (ConfigFrenteCaixa.HabilitarLocalDB == "S")
                {
                    BackupLocalDB();
                }
                Application.Exit();
            }
        }
        /// <summary>
        /// 1.0.0.33
        /// Verificar se o produto é kit ou se é um produto que faz parte do kit
        /// </summary>
        private int VerificaProdutoKit(String IdProduto, String Tipo)
        {
            // Tipo "C" looks the product up by produto_id and "E" by ean_principal. The parent id
            // is returned only for a kit whose insumos flag is "N", otherwise 0. ProdutoKit is set
            // to true for any kit but never set to false here, so callers must reset it.
            // produto_kit_insumos is copied whenever a product is found. The catch only rethrows,
            // so database errors reach the caller.
            int IdProdutoPai = 0;
            try
            {
                ConexaoSql conex3 = new ConexaoSql();
                using (SqlConnection con3 = conex3.Open())
                {
                    ProdutoDAO produto_dao = new ProdutoDAO(con3);
                    POJOS.Produto produto_pojo = new POJOS.Produto();
                    if (Tipo == "C")
                        produto_pojo = produto_dao.LocalizarRegistro(IdProduto, "produto_id", null, UteisEmpresa.IdEmpresa, true);
                    if (Tipo == "E")
                        produto_pojo = produto_dao.LocalizarRegistro(IdProduto, "ean_principal", null, UteisEmpresa.IdEmpresa, true);
                    if (produto_pojo != null)
                    {
                        this.produto_kit_insumos = produto_pojo.produto_kit_insumos;
                        if (produto_pojo.produto_kit == "S" && produto_pojo.produto_kit_insumos == "N")
                        {
                            IdProdutoPai = produto_pojo.produto_id;
                            ProdutoKit = true;
                        }
                        else if (produto_pojo.produto_kit == "S")
                        {
                            ProdutoKit = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return IdProdutoPai;
        }
    }
}
