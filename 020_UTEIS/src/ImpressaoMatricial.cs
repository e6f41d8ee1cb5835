/*
 * Builds fixed-layout text documents for a matrix printer through ImprimeTexto: a sample page, a
 * pre-sale or quotation sheet, a service-order sheet and duplicate bills. The three report methods
 * write into a temporary file in the application startup folder, call Fim, then copy the file to
 * the destination the caller gives and delete it. The pre-sale and service-order methods keep a
 * line counter that starts after the header. That counter drives page breaks, where the header is
 * repeated, and the blank-line padding before the totals footer. Company data comes from static
 * UteisEmpresa members, and the code column switches on ConfiguracaoSistema.imprimir_ean_bobina.
 */
using System;
using System.Windows.Forms;
using POJOS;
using DAO;
using System.Data;

namespace UTEIS
{
   /// <summary>
   /// Holds only static print routines. Each method creates its own ImprimeTexto, so the only data
   /// the calls share is the static configuration and company data they read.
   /// </summary>
   public class ImpressaoMatricial
    {
        /// <summary>
        /// Prints a fixed sample page and takes no data. It exercises plain lines, a loop of
        /// numbered lines, the bold, expanded and compressed codes, column placement and raw escape
        /// strings.
        /// </summary>
        public static void ImprimeImpressora()
        {
            ImprimeTexto imp = new ImprimeTexto();

            // This method opens LPT1 itself rather than a temporary file, so nothing is copied or
            // deleted after Fim.
            imp.Inicio("LPT1");

            imp.ImpLF("Fulano de Tal - MVP C#");
            imp.ImpLF("Empresa Modelo S.A.");
            imp.ImpLF("-------------------------------------");
            imp.ImpLF("Componente de impressao em modo texto");
            // Prints five lines, numbered 0 to 4.
            for (int i=0; i<5; i += 1)
            {
                imp.ImpLF("Linha impressa " + i.ToString());
            }    
            // Each mode code is closed on the same line with NegritoOff or Normal, so the mode
            // does not carry over into the next line.
            imp.ImpLF(imp.NegritoOn + "Negrito ligado" + imp.NegritoOff);
            imp.ImpLF(imp.Expandido + "Expandido" + imp.Normal);
            imp.ImpLF(imp.Comprimido + "Comprimido" + imp.Normal);
            imp.Pula(2);
            // There is no Pula between these two ImpCol calls, so, as in the report rows, both
            // texts share one line before Pula(2).
            imp.ImpCol(10, "Coluna 10");
            imp.ImpCol(40, "Coluna 40");        
            imp.Pula(2);
            // Imp writes the string with no line feed. The escape strings here and at the "\x1B2"
            // call are sent as they are, and the three lines after each one are the lines printed
            // under that setting.
            imp.Imp("\x1B0");
            imp.ImpLF("8 linha ppp");
            imp.ImpLF("8 linha ppp");
            imp.ImpLF("8 linha ppp");
            imp.Imp("\x1B2");
            imp.ImpLF("6 linha ppp");
            imp.ImpLF("6 linha ppp");
            imp.ImpLF("6 linha ppp");
            imp.Pula(2);
            // Fim is the closing call. In the report methods the temporary file is copied only
            // after this call.
            imp.Fim();
        }
        /// <summary>
        /// Prints a pre-sale, transfer or quotation sheet. The header comes from
        /// ImprimeCabecalhoPreVenda, then one row is printed per row of Itens, with page breaks
        /// that repeat the header, blank padding and finally a totals footer taken from
        /// CabPreVenda. TipoFolha "P" selects the shorter page layout; any other value uses the
        /// longer one and ejects pages. Tipo is only passed on to the header. Itens must contain
        /// every column read below.
        /// </summary>
        public static void ImprimeEmArquivo(int Tipo, string _PortaImpressao, POJOS.PreVenda CabPreVenda, DataTable Itens
         , DataTable LeitorPreVendaPagamentos, string TipoFolha)
        {
            try
            {
                // TotalLista is the index of the next row of Itens. NumeroLinha counts the lines
                // printed on the current page.
                int TotalLista = 0;
                int NumeroLinha = 0;
                Random random = new Random();
                int Numero = random.Next();
                // Temporary file path: a random value of 12345 gives "<startup
                // folder>\arq12345.txt". Random.Next returns a non-negative int.
                string Porta = System.Windows.Forms.Application.StartupPath + @"\" + "arq" + Numero.ToString() + ".txt";
                // The caller's destination is used only by File.Copy at the end, so nothing
                // reaches it until the whole document is built.
                string PortaImpressao = _PortaImpressao;

                ImprimeTexto imp = new ImprimeTexto();

                imp.Inicio(Porta);

                // The header is printed before the first row and again at each page break below,
                // with the same arguments.
                ImprimeCabecalhoPreVenda(imp, CabPreVenda, LeitorPreVendaPagamentos, Tipo);

                // Item lines are counted from 11 once the header has been printed.
                NumeroLinha = 11;
                while (Itens.Rows.Count > TotalLista)
                {
                    // Each cell is read through ToString and then Convert. A DBNull cell becomes
                    // "", so Convert.ToInt32 or Convert.ToDecimal throws FormatException and the
                    // whole print fails.
                    int produto_id = Convert.ToInt32(Itens.Rows[TotalLista]["produto_id"].ToString());
                    string nome_produto = Itens.Rows[TotalLista]["nome_produto"].ToString();
                    string referencia = Itens.Rows[TotalLista]["referencia"].ToString();
                    string ean_principal = Itens.Rows[TotalLista]["ean_principal"].ToString();
                    decimal quantidade = Convert.ToDecimal(Itens.Rows[TotalLista]["quantidade"].ToString());
                    decimal preco_vendido = Convert.ToDecimal(Itens.Rows[TotalLista]["preco_vendido"].ToString());
                    decimal total_item = Convert.ToDecimal(Itens.Rows[TotalLista]["total_item"].ToString());
                    decimal descontos = Convert.ToDecimal(Itens.Rows[TotalLista]["descontos"].ToString());
                    string observacao = Itens.Rows[TotalLista]["observacao"].ToString();
                    string sigla_saida = Itens.Rows[TotalLista]["sigla_saida"].ToString();

                    // When the setting is exactly "S", each row starts with a 13-character EAN.
                    // The columns after it then sit 3 places to the right of the product-id
                    // layout: 14, 23, 27 and 77 instead of 11, 20, 24 and 74.
                    if (POJOS.ConfiguracaoSistema.imprimir_ean_bobina == "S")
                    {
                        // Substring(1, 13) skips the first character and takes the next 13.
                        // ean_principal must therefore have at least 14 characters, or
                        // ArgumentOutOfRangeException is thrown.
                        imp.ImpCol(0, ean_principal.Substring(1, 13));
                        // Whole quantities print without decimals and others print with three,
                        // both right-aligned in 8 characters. For example, 3 gives "       3" and
                        // 2.5 gives "   2.500". Separators follow the current culture.
                        if (UTEIS.UteisForms.IsInteiro(quantidade.ToString()))
                        {
                            imp.ImpCol(14, quantidade.ToString("###,##0").PadLeft(8));
                        }
                        else
                        {
                            imp.ImpCol(14, quantidade.ToString("###0.000").PadLeft(8));
                        }
                        imp.ImpCol(23, sigla_saida);
                        imp.ImpCol(27, nome_produto.ToString());
                        imp.ImpCol(77, referencia.ToString());
                    }
                    else
                    {
                        imp.ImpCol(0, produto_id.ToString());
                        if (UTEIS.UteisForms.IsInteiro(quantidade.ToString()))
                        {
                            imp.ImpCol(11, quantidade.ToString("###,##0").PadLeft(8));
                        }
                        else
                        {
                            imp.ImpCol(11, quantidade.ToString("###0.000").PadLeft(8));
                        }
                        imp.ImpCol(20, sigla_saida);
                        imp.ImpCol(24, nome_produto.ToString());
                        imp.ImpCol(74, referencia.ToString());
                    }
                    // Both layouts share the money columns: unit price (width 8) at 88, then item
                    // total, discount and net (each width 10) at 100, 110 and 120. Net is
                    // total_item minus descontos, so a total of 100.00 with a discount of 5.00
                    // prints 95.00.
                    imp.ImpCol(88, preco_vendido.ToString("##,##0.00").PadLeft(8));
                    imp.ImpCol(100, total_item.ToString("##,##0.00").PadLeft(10));
                    imp.ImpCol(110, descontos.ToString("##,##0.00").PadLeft(10));
                    imp.ImpCol(120,  (total_item - descontos).ToString("##,##0.00").PadLeft(10));

                    imp.Pula(1);

                    // A non-empty observation gets its own line under the description column. It
                    // counts as an extra line for pagination.
                    if (observacao.ToString() != "")
                    {
                        imp.ImpCol(25, observacao.ToString());
                        imp.Pula(1);
                        NumeroLinha++;
                    }

                    // Move to the next row and count the item line just printed.
                    TotalLista = TotalLista + 1;
                    NumeroLinha = NumeroLinha + 1;
                    if (TipoFolha == "P")
                    {
                        // The "P" break needs more than 15 items and the counter at exactly 25;
                        // for example, 14 rows without observations take it from 11 to 25. It
                        // prints a continuation marker and three blank lines, repeats the header
                        // and restarts the counter at 11. No Eject is issued.
                        if ((Itens.Rows.Count > 15) && (NumeroLinha == 25))
                        {
                            NumeroLinha = 11;

                            imp.ImpLF(imp.NegritoOn + imp.Normal + "------------------------------------------------------// continua na prox. pag.");

                            imp.Pula(3);

                            ImprimeCabecalhoPreVenda(imp, CabPreVenda, LeitorPreVendaPagamentos, Tipo);
                        }
                    }
                    else
                    {
                        // Other sheet types break when there are more than 45 items and the
                        // counter reaches exactly 55, which is 44 single-line rows. The page is
                        // ejected before the header is repeated.
                        if ((Itens.Rows.Count > 45) && (NumeroLinha == 55))
                        {
                            imp.Eject();

                            NumeroLinha = 11;

                            ImprimeCabecalhoPreVenda(imp, CabPreVenda, LeitorPreVendaPagamentos, Tipo);
                        }
                    }
                }
                // Pads with blank lines so the footer starts at a fixed line: 25 for "P" and 51
                // otherwise. For example, 3 single-line items leave the counter at 14, so 11 blank
                // lines are added. If the counter is already at or past the limit, nothing is
                // added.
                if (TipoFolha == "P")
                {
                    while ((NumeroLinha < 25))
                    {
                        NumeroLinha = NumeroLinha + 1;
                        imp.Pula(1);
                    }
                }
                else
                {
                    while (NumeroLinha < 51)
                    {
                        NumeroLinha = NumeroLinha + 1;
                        imp.Pula(1);
                    }
                }
                // The footer's subtotal, discount and total come from CabPreVenda and are not
                // summed from the rows. The item count is Itens.Rows.Count.
                imp.ImpLF(imp.NegritoOn + imp.Normal + "--------------------------------------------------------------------------------");
                imp.ImpCol(0, "Tot.Itens: " + Itens.Rows.Count.ToString());
                imp.ImpCol(17, "Sub-Total: " + CabPreVenda.subtotal.ToString("##,##0.00"));
                imp.ImpCol(38, "Desc.: " + CabPreVenda.descontos.ToString("##,##0.00"));
                imp.ImpCol(57, "T O T A L: ");
                imp.ImpCol(70, CabPreVenda.total_pre_venda.ToString("##,##0.00"));
                imp.Pula(2);
                NumeroLinha++;
                // The NegritoOff and Normal prefix ends the bold mode set on the rule line above.
                imp.ImpCol(0, imp.NegritoOff + imp.Normal + "Ass.: _________________________________  * NAO E VALIDO COMO DOCUMENTO FISCAL ! *");

                NumeroLinha++;
                
                // Only non-"P" sheets get a final Eject.
                if (TipoFolha != "P")
                {
                    imp.Eject();
                }
                // Fim comes before the copy, so the file is complete when it is sent.
                imp.Fim();

                // The finished file is copied to the destination, and then the temporary file is
                // deleted.
                System.IO.File.Copy(Porta, PortaImpressao);
                System.IO.File.Delete(Porta);
            }
            catch (Exception err)
            {
                // Any failure goes back to the caller. When a step before File.Copy fails, nothing
                // has been written to the destination.
                throw err;
            }
        }
        /// <summary>
        /// Prints a service-order sheet with the same temporary-file, header, row and page-break
        /// flow as ImprimeEmArquivo. It uses its own column layout, reads the discount from
        /// "valor_desconto", prints no observation lines and has no payment block.
        /// </summary>
        public static void ImprimeEmArquivoOrdemServico(int Tipo, string _PortaImpressao,POJOS.OrdemServico CabOrdemServico, DataTable Itens
          , string TipoFolha)
        {
            try
            {
                int TotalLista = 0;
                int NumeroLinha = 0;
                Random random = new Random();
                int Numero = random.Next();
                string Porta = System.Windows.Forms.Application.StartupPath + @"\" + "arq" + Numero.ToString() + ".txt";
                string PortaImpressao = _PortaImpressao;

                ImprimeTexto imp = new ImprimeTexto();

                imp.Inicio(Porta);

                ImprimeCabecalhoOrdemServico(imp, CabOrdemServico);

                NumeroLinha = 11;
                while (Itens.Rows.Count > TotalLista)
                {
                    int produto_id = Convert.ToInt32(Itens.Rows[TotalLista]["produto_id"].ToString());
                    string ean_principal = Itens.Rows[TotalLista]["ean_principal"].ToString();
                    string nome_produto = Itens.Rows[TotalLista]["nome_produto"].ToString();
                    // This value is not read from Itens; the REF. column receives this empty
                    // string.
                    string referencia = "";
                    decimal quantidade = Convert.ToDecimal(Itens.Rows[TotalLista]["quantidade"].ToString());
                    decimal preco_vendido = Convert.ToDecimal(Itens.Rows[TotalLista]["preco_vendido"].ToString());
                    decimal total_item = Convert.ToDecimal(Itens.Rows[TotalLista]["total_item"].ToString());
                    decimal descontos = Convert.ToDecimal(Itens.Rows[TotalLista]["valor_desconto"].ToString());
                    string observacao = Itens.Rows[TotalLista]["observacao"].ToString();
                    string sigla_saida = Itens.Rows[TotalLista]["sigla_saida"].ToString();

                    // The same EAN switch applies, but only the first two columns move.
                    // ean_principal again needs at least 14 characters.
                    if (POJOS.ConfiguracaoSistema.imprimir_ean_bobina == "S")
                    {
                        imp.ImpCol(0, ean_principal.Substring(1, 13));
                        imp.ImpCol(14, referencia.ToString());
                    }
                    else
                    {
                        imp.ImpCol(0, produto_id.ToString());
                        imp.ImpCol(11, referencia.ToString());
                    }
                    imp.ImpCol(25, nome_produto.ToString());
                    imp.ImpCol(76, sigla_saida);
                    imp.ImpCol(80, preco_vendido.ToString("##,##0.00").PadLeft(10));
                    // Quantity uses the default ToString with no fixed format, right-aligned in 10
                    // characters.
                    imp.ImpCol(90, quantidade.ToString().PadLeft(10));
                    imp.ImpCol(100, total_item.ToString("##,##0.00").PadLeft(10));
                    imp.ImpCol(110, descontos.ToString("##,##0.00").PadLeft(10));
                    imp.ImpCol(120, (total_item - descontos).ToString("##,##0.00").PadLeft(10));

                    imp.Pula(1);

                    TotalLista = TotalLista + 1;
                    NumeroLinha = NumeroLinha + 1;
                    if (TipoFolha == "P")
                    {
                        // The "P" break needs more than 17 items and the counter at exactly 27,
                        // which is 16 rows from 11. Four blank lines and the header follow, with
                        // no continuation marker and no Eject.
                        if ((Itens.Rows.Count > 17) && (NumeroLinha == 27))
                        {
                            NumeroLinha = 11;

                            imp.Pula(4);

                            ImprimeCabecalhoOrdemServico(imp, CabOrdemServico);
                        }
                    }
                    else
                    {
                        // Other sheet types break at exactly 55 lines when there are more than 45
                        // items, ejecting before the header repeats.
                        if ((Itens.Rows.Count > 45) && (NumeroLinha == 55))
                        {
                            imp.Eject();

                            NumeroLinha = 11;

                            ImprimeCabecalhoOrdemServico(imp, CabOrdemServico);
                        }
                    }
                }
                // Here the footer follows the rows directly, and the padding comes after it,
                // unlike in ImprimeEmArquivo.
                imp.ImpLF(imp.NegritoOn + imp.Normal + "--------------------------------------------------------------------------------");
                imp.ImpCol(0, "Tot.Itens: " + Itens.Rows.Count.ToString());
                imp.ImpCol(17, "Sub-Total: " + CabOrdemServico.subtotal.ToString("##,##0.00"));
                imp.ImpCol(38, "Desc.: " + CabOrdemServico.descontos.ToString("##,##0.00"));
                imp.ImpCol(57, "T O T A L: ");
                imp.ImpCol(70, CabOrdemServico.total.ToString("##,##0.00"));
                imp.Pula(2);
                NumeroLinha++ ;

                imp.ImpCol(0, imp.NegritoOff + imp.Normal + "Ass.: _________________________________  * NAO E VALIDO COMO DOCUMENTO FISCAL ! *");

                NumeroLinha++;

                while (NumeroLinha < 32)
                {
                    NumeroLinha = NumeroLinha + 1;
                    imp.Pula(1);
                }

                // Only non-"P" sheets end with an Eject.
                if (TipoFolha != "P")
                {
                    imp.Eject();
                }
                imp.Fim();

                // As in ImprimeEmArquivo, the file is copied to the destination only after Fim,
                // and the temporary file is then deleted.
                System.IO.File.Copy(Porta, PortaImpressao);
                System.IO.File.Delete(Porta);
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        /// <summary>
        /// Prints one duplicate-bill block for each row of Itens. Each block has the company header
        /// from UteisEmpresa, a table of invoice and bill values, numbers and dates, the debtor's
        /// data, the amount in words and the acceptance text, followed by blank lines. There is no
        /// page counting or Eject; the blocks follow one another. An empty table still creates the
        /// temporary file and copies it to the destination.
        /// </summary>
        public static void ImprimeDuplicata(string _PortaImpressao, DataTable Itens)
        {
            try
            {
                int TotalLista = 0;
                int NumeroLinha = 0;
                Random random = new Random();
                int Numero = random.Next();
                string Porta = System.Windows.Forms.Application.StartupPath + @"\" + "arq" + Numero.ToString() + ".txt";
                string PortaImpressao = _PortaImpressao;

                ImprimeTexto imp = new ImprimeTexto();

                imp.Inicio(Porta);

                NumeroLinha = 0;

                while (Itens.Rows.Count > TotalLista)
                {
                    // pessoa_id, valor_nota and valor go through ToString and Convert, so an empty
                    // or non-numeric cell throws FormatException.
                    int pessoa_id = Convert.ToInt32(Itens.Rows[TotalLista]["pessoa_id"].ToString());
                    string nome_pessoa = Itens.Rows[TotalLista]["nome_pessoa"].ToString();
                    string logradouro = Itens.Rows[TotalLista]["logradouro"].ToString();
                    string numero = Itens.Rows[TotalLista]["numero"].ToString();
                    string bairro = Itens.Rows[TotalLista]["bairro"].ToString();
                    string cep = Itens.Rows[TotalLista]["cep"].ToString();
                    string nome_cidade = Itens.Rows[TotalLista]["nome_cidade"].ToString();
                    string estado = Itens.Rows[TotalLista]["estado"].ToString();
                    string cpfcnpj = Itens.Rows[TotalLista]["cpfcnpj"].ToString();
                    string numero_nota = Itens.Rows[TotalLista]["numero_nota"].ToString();
                    decimal valor_nota = Convert.ToDecimal(Itens.Rows[TotalLista]["valor_nota"].ToString());
                    decimal valor = Convert.ToDecimal(Itens.Rows[TotalLista]["valor"].ToString());
                    string numero_documento = Itens.Rows[TotalLista]["numero_documento"].ToString();
                    string data_emissao = Itens.Rows[TotalLista]["data_emissao"].ToString();
                    string data_vencimento = Itens.Rows[TotalLista]["data_vencimento"].ToString();

                    // The company name is printed bold and expanded, and both modes are switched
                    // off on the same line.
                    imp.ImpCol(0, imp.NegritoOn + imp.Expandido + UTEIS.UteisEmpresa.NomeEmpresa + imp.Normal + imp.NegritoOff);
                    imp.Pula(1);
                    imp.ImpCol(0, imp.NegritoOff + imp.Normal + "C.N.P.J.: " + UTEIS.UteisEmpresa.Cnpj);
                    imp.ImpCol(45, imp.NegritoOff + imp.Normal + "Inscricao Estadual:" + UTEIS.UteisEmpresa.Ie);
                    imp.Pula(1);
                    imp.ImpCol(0, imp.Normal + UTEIS.UteisEmpresa.Logradouro + " " + UTEIS.UteisEmpresa.Numero + " " + UTEIS.UteisEmpresa.Cidade + " " + UTEIS.UteisEmpresa.Estado + " Tel.:" + UTEIS.UteisEmpresa.Telefone);
                    imp.Pula(1);
                    imp.Pula(1);
                    imp.ImpCol(2, imp.NegritoOn + imp.Normal + "---------------------------------------------------------------------------");
                    imp.Pula(1);
                    imp.ImpCol(2, imp.NegritoOn + imp.Normal + "|    F A T U R A         |    D U P L I C A T A     |  VENCIMENTO| EMISSAO |");
                    imp.Pula(1);
                    imp.ImpCol(2, imp.NegritoOn + imp.Normal + "|   Valor R$  | Numero   |  Valor R$  | N. de Ordem |            |         |");
                    imp.Pula(1);
                    imp.ImpCol(2, imp.NegritoOn + imp.Normal + "---------------------------------------------------------------------------");
                    imp.Pula(1);

                    // These values sit under the table headings above. Each is prefixed with
                    // NegritoOff and Normal so that the bold headings do not carry over.
                    imp.ImpCol(7, imp.NegritoOff + imp.Normal + valor_nota.ToString("##,##0.00"));
                    imp.ImpCol(22, imp.NegritoOff + imp.Normal + numero_nota);
                    imp.ImpCol(33, imp.NegritoOff + imp.Normal + valor.ToString("##,##0.00"));
                    imp.ImpCol(45, imp.NegritoOff + imp.Normal + numero_documento);
                    // The dates are passed to formataData as the cells' ToString text.
                    imp.ImpCol(55, imp.NegritoOff + imp.Normal + UTEIS.UteisForms.formataData(data_vencimento));
                    imp.ImpCol(68, imp.NegritoOff + imp.Normal + UTEIS.UteisForms.formataData(data_emissao));
                    imp.Pula(1);
                    imp.ImpCol(2, imp.NegritoOn + imp.Normal + "---------------------------------------------------------------------------");
                    imp.Pula(1);
                    // The debtor's id, a hyphen, the name and the CPF/CNPJ share one line.
                    imp.ImpCol(0, imp.NegritoOff + imp.Normal + "Nome do Sacado : " + pessoa_id.ToString() + "-" + nome_pessoa + " CPF/CNPJ: " + cpfcnpj);
                    imp.Pula(1);
                    imp.ImpCol(0, imp.NegritoOff + imp.Normal + "Endereco ..... : " + logradouro.ToString() + " , " + numero + " - " + bairro);
                    imp.Pula(1);
                    imp.ImpCol(0, imp.NegritoOff + imp.Normal + "Municipio .... : " + nome_cidade.ToString() + "-" + estado + " Cep:" + cep);
                    imp.Pula(1);
                    imp.ImpCol(0, imp.NegritoOn + imp.Normal + "-------------------------------------------------------------------------------");
                    imp.Pula(1);
                    // The amount in words is the text UteisForms.toExtenso(valor) returns, printed
                    // in compressed mode after the label.
                    imp.ImpCol(0, imp.NegritoOn + imp.Comprimido + "| VALOR POR EXTENSO | " + UTEIS.UteisForms.toExtenso(valor));
                    imp.Pula(1);
                    imp.ImpCol(0, imp.NegritoOn + imp.Normal + "--------------------------------------------------------------------------------");
                    imp.Pula(1);
                    imp.ImpCol(0, imp.NegritoOn + imp.Normal + "Reconheco(emos) a, exatidao desta Duplicata de  Venda  Mercantil  com ");
                    imp.Pula(1);
                    imp.ImpCol(0, imp.NegritoOn + imp.Normal + "Pagamento  parcelado  na  Importancia   acima   que   pagarei(emos) a ");
                    imp.Pula(1);
                    // The acceptance text names the company's RazaoSocial.
                    imp.ImpCol(0, imp.NegritoOn + imp.Normal + UTEIS.UteisEmpresa.RazaoSocial + " , ou a sua Ordem na praca e vencimentos ");
                    imp.Pula(1);
                    imp.ImpCol(0, imp.NegritoOn + imp.Normal + "acima indicados. ");
                    imp.Pula(3);
                    imp.ImpCol(0, imp.NegritoOn + imp.Normal + "Em ____/___/____    ___________________________   __________________________ ");
                    imp.Pula(1);
                    imp.ImpCol(0, imp.NegritoOn + imp.Normal + "  Data do Aceite    Ass. do Avalista              Ass. do Sacado ");
                    imp.Pula(1);
                    // Together with the Pula(1) above, this leaves 11 line feeds before the next
                    // bill starts.
                    imp.Pula(10);

                    TotalLista = TotalLista + 1;
                    NumeroLinha++;
                }
                NumeroLinha++;

                imp.Fim();

                System.IO.File.Copy(Porta, PortaImpressao);
                System.IO.File.Delete(Porta);
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        /// <summary>
        /// Prints the pre-sale header and the item column titles. Up to four payment rows are first
        /// turned into text lines: the name padded to 25 characters, three spaces, then the value.
        /// For example, "DINHEIRO" with 50 becomes "DINHEIRO", 17 spaces, 3 spaces and "50.00".
        /// Rows beyond the fourth are read but not printed. The lines then appear beside the client
        /// lines, the first three at column 93 and the fourth at column 90.
        /// </summary>
        private static void ImprimeCabecalhoPreVenda(ImprimeTexto imp, POJOS.PreVenda CabPreVenda,DataTable LeitorPreVendaPagamentos ,int Tipo)
        {
          string observacao1 = "";
          string observacao2 = "";
          string observacao3 = "";
          string observacao4 = "";
          try
          {
             // With a null table, observacao1 to observacao4 stay "", and both the payment titles
             // and the payment lines are left out.
             if (LeitorPreVendaPagamentos != null)
             {
                int ContaLinha = 0;
                string nome_forma_pagamento = "";
                decimal valor = 0;

                while (LeitorPreVendaPagamentos.Rows.Count > ContaLinha) 
                {
                    nome_forma_pagamento = LeitorPreVendaPagamentos.Rows[ContaLinha]["nome_forma_pagamento"].ToString();
                    valor = Convert.ToDecimal(LeitorPreVendaPagamentos.Rows[ContaLinha]["valor"].ToString());
                    // ContaLinha is incremented before the checks, so the row at index 0 fills
                    // observacao1.
                    ContaLinha++;

                    if (ContaLinha == 1)
                    {
                        observacao1 = nome_forma_pagamento.PadRight(25, ' ') + "   " + valor.ToString("###,##0.00");
                    }
                    if (ContaLinha == 2)
                    {
                        observacao2 = nome_forma_pagamento.PadRight(25, ' ') + "   " + valor.ToString("###,##0.00");
                    }
                    if (ContaLinha == 3)
                    {
                        observacao3 = nome_forma_pagamento.PadRight(25, ' ') + "   " + valor.ToString("###,##0.00");
                    }
                    if (ContaLinha == 4)
                    {
                        observacao4 = nome_forma_pagamento.PadRight(25, ' ') + "   " + valor.ToString("###,##0.00");
                    }
                }
            }

             imp.ImpCol(0, imp.NegritoOn + imp.Expandido + UTEIS.UteisEmpresa.NomeEmpresa + imp.Normal + imp.NegritoOff);
             imp.Pula(1);
             // Tipo 1 prints a pre-sale or transfer label, and any other value prints the
             // ORCAMENTO label. When natureza_operacao_id is 13, PRE-VENDA goes at column 40, with
             // model/series-number added only when numero_nota is not 0. Any other value prints
             // TRANSFERENCIA at column 60.
             if (Tipo == 1)
             {
                // The address parts after Bairro are joined without separators.
                imp.ImpCol(0, imp.Comprimido + UTEIS.UteisEmpresa.Logradouro + " " + UTEIS.UteisEmpresa.Bairro + UTEIS.UteisEmpresa.Cidade + UTEIS.UteisEmpresa.Telefone + imp.Normal);
                if (CabPreVenda.natureza_operacao_id == 13) 
                {
                   if (CabPreVenda.numero_nota != 0)
                   {
                      imp.ImpCol(40, imp.Normal + "PRE-VENDA :" + CabPreVenda.pre_venda_id.ToString() + "     N.NOTA:" + CabPreVenda.modelo_nota + "/" + CabPreVenda.serie_nota + "-" + CabPreVenda.numero_nota.ToString() + imp.Normal);
                   }
                   else
                   {
                     imp.ImpCol(40, imp.Normal + "PRE-VENDA :" + CabPreVenda.pre_venda_id.ToString() + imp.Normal);
                   }
                }
                else
                {
                    imp.ImpCol(60, imp.Normal + "TRANSFERENCIA:" + CabPreVenda.pre_venda_id.ToString() + imp.Normal);
                }                       
             }
             else
             {
                imp.ImpCol(0, imp.Comprimido + UTEIS.UteisEmpresa.Logradouro + " " + UTEIS.UteisEmpresa.Bairro + UTEIS.UteisEmpresa.Cidade + UTEIS.UteisEmpresa.Telefone + imp.Normal);
                imp.ImpCol(60, imp.Normal + "ORCAMENTO :" + CabPreVenda.pre_venda_id.ToString() + imp.Normal);
             }
             imp.Pula(1);

             imp.ImpLF("--------------------------------------------------------------------------------");
             // Seller, emission date and time, print time and operator share one compressed line.
             imp.ImpCol(0, imp.Comprimido + "VENDEDOR:" + CabPreVenda.vendedor_id.ToString() + " - " +  CabPreVenda.NomeVendedor);
             imp.ImpCol(45, "EMISSAO:" + UTEIS.UteisForms.formataData(CabPreVenda.data_emissao.ToString()) + "-" + UTEIS.UteisForms.formataHora(CabPreVenda.data_cadastro.ToString()));
             // The print time is whatever UteisForms.DataServidor() returns.
             imp.ImpCol(75, "IMPRESSO:" + UTEIS.UteisForms.DataServidor().ToString());
             imp.ImpCol(110, imp.Comprimido + "OPERADOR:" + POJOS.ConfigRetaguarda.NomeUsuario);
             imp.Pula(1);   

             imp.ImpCol(0, "CLIENTE:" + CabPreVenda.pessoa_id.ToString() + "-" + CabPreVenda.nome_cliente + " / " + CabPreVenda.RazaoSocial);
             // The payment titles print only when observacao1 is set, which happens as soon as the
             // table has one row. The padding to 25 characters keeps it non-empty even for a blank
             // name.
             if (observacao1 != "")
             {
                 imp.ImpCol(93, "FORMA PAGTO");
                 imp.ImpCol(120, "VALOR R$");
             } 
             imp.Pula(1);

             imp.ImpCol(0, "ENDERECO:" + CabPreVenda.entrega_logradouro + " " + CabPreVenda.entrega_numero + " " + CabPreVenda.entrega_bairro + " " + CabPreVenda.entrega_complemento + " " + CabPreVenda.entrega_referencia);
             if (observacao1 != "")
             {
                imp.ImpCol(93, observacao1);
             } 
             imp.Pula(1);

             imp.ImpCol(0, "CIDADE  :" + CabPreVenda.Cidade);
             imp.ImpCol(60, "TELEFONE:" + CabPreVenda.entrega_telefone);
             if (observacao2 != "")
             {
               imp.ImpCol(93, observacao2);
             } 
             imp.Pula(1);

             imp.ImpCol(0, "CPF/CNPJ :" + CabPreVenda.cpfcnpj);
             imp.ImpCol(60, "I.E:" + CabPreVenda.IE);
             if (observacao3 != "")
             {
               imp.ImpCol(93, observacao3);
             } 
             imp.Pula(1);

             imp.ImpCol(0, "OBS...  :" + CabPreVenda.observacao);
             if (observacao4 != "")
             {
               imp.ImpCol(90, observacao4);
             }
             imp.Pula(1);

             // The rule is printed in Normal and then switches to Comprimido. That leaves
             // compressed mode on for the titles and for the item rows printed after this method
             // returns.
             imp.ImpLF(imp.Normal + "--------------------------------------------------------------------------------" + imp.Comprimido);

             // The titles follow the same EAN switch as the rows in ImprimeEmArquivo, so both
             // layouts line up.
             if (POJOS.ConfiguracaoSistema.imprimir_ean_bobina == "S")
             {
                imp.ImpCol(0, "COD.EAN");
                imp.ImpCol(14, "QUANT.");
                imp.ImpCol(24, "UN");
                imp.ImpCol(28, "DESCRICAO");
                imp.ImpCol(78, "REF.");
             }
             else
             {
                imp.ImpCol(0, "CODPROD");
                imp.ImpCol(11, "QUANT.");
                imp.ImpCol(20, "UN");
                imp.ImpCol(24, "DESCRICAO");
                imp.ImpCol(74, "REF.");
             }
             imp.ImpCol(88, "PR.VENDA");
             imp.ImpCol(100, "SUBTOTAL");
             imp.ImpCol(110, "DESC.");
             imp.ImpCol(120, "TOTAL");
             // ImpLF("") ends the title line started by the ImpCol calls.
             imp.ImpLF("");
             imp.ImpLF(imp.Normal + "--------------------------------------------------------------------------------" + imp.Comprimido);
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        /// <summary>
        /// Prints the service-order header: company name and address, order number, then seller,
        /// emission date, operator and print time. Client, brand, model, serial number, plate, km,
        /// reported defect and notes follow, then fixed column titles that match the row columns in
        /// ImprimeEmArquivoOrdemServico. The titles do not switch with the EAN setting, and the
        /// header ends in compressed mode like the pre-sale header.
        /// </summary>
        private static void ImprimeCabecalhoOrdemServico(ImprimeTexto imp, POJOS.OrdemServico CabOrdemServico)
        {
            try
            {
                imp.ImpCol(0, imp.NegritoOn + imp.Expandido + UTEIS.UteisEmpresa.NomeEmpresa + imp.Normal + imp.NegritoOff);
                imp.Pula(1);
                imp.ImpCol(0, imp.Comprimido + UTEIS.UteisEmpresa.Logradouro + " " + UTEIS.UteisEmpresa.Bairro + UTEIS.UteisEmpresa.Cidade + UTEIS.UteisEmpresa.Telefone + imp.Normal);
                // The order number sits at column 60 on the same line as the compressed address.
                imp.ImpCol(60, imp.Normal + "ORDEM SERVICO:" + CabOrdemServico.ordem_servico_id.ToString() + imp.Normal);               
                imp.Pula(1);

                imp.ImpLF("--------------------------------------------------------------------------------");
                imp.ImpCol(0, imp.Comprimido + "VENDEDOR:" +  CabOrdemServico.vendedor_id.ToString() + " - " + CabOrdemServico.nome_vendedor);
                imp.ImpCol(50, "EMISSAO:" + UTEIS.UteisForms.formataData(CabOrdemServico.data_emissao.ToString()));
                imp.ImpCol(70, imp.Comprimido + "OPERADOR:" + POJOS.ConfigRetaguarda.NomeUsuario);
                imp.ImpCol(95, "IMPRESSO:" + UTEIS.UteisForms.DataServidor().ToString());
                imp.Pula(1);                

                imp.ImpCol(0, "CLIENTE:" + CabOrdemServico.nome_cliente);
                imp.Pula(1);
                imp.ImpCol(0, "Marca :" + CabOrdemServico.nome_marca);
                imp.ImpCol(60, "Modelo:" + CabOrdemServico.modelo);
                imp.ImpCol(90, "Num.Serie :" + CabOrdemServico.numero_serie);
                imp.Pula(1);
                imp.ImpCol(0, "Placa :" + CabOrdemServico.placa);
                imp.ImpCol(60, "Km:" + CabOrdemServico.kilometragem.ToString());
                imp.Pula(1);                
                imp.ImpCol(0, "Defeito:" + CabOrdemServico.defeito_reclamado);
                imp.Pula(1);
                imp.ImpCol(0, "OBS...:" + CabOrdemServico.observacao);
                imp.Pula(1);

                imp.ImpLF(imp.Normal + "--------------------------------------------------------------------------------" + imp.Comprimido);
                imp.ImpCol(0, "CODPROD");
                imp.ImpCol(11, "REF.");
                imp.ImpCol(25, "DESCRICAO");
                imp.ImpCol(76, "UN");
                imp.ImpCol(80, "PR.VENDA");
                imp.ImpCol(90, "QUANT.");
                imp.ImpCol(100, "SUBTOTAL");
                imp.ImpCol(110, "DESC.");
                imp.ImpCol(120, "TOTAL");
                imp.ImpLF("");
                // The final rule turns compressed mode back on for the rows printed after this
                // returns.
                imp.ImpLF(imp.Normal + "--------------------------------------------------------------------------------" + imp.Comprimido);
            }
            catch (Exception err)
            {
                // Errors go back to the calling print method, which rethrows them before anything
                // is copied.
                throw err;
            }
        }
    }

}
