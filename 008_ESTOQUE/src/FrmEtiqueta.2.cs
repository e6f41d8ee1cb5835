/*
 * Turns the rows of gridEtiquetas into price labels by three routes, each chosen from form
 * controls. ImprimePersonaliza fills the ctl_observacao template with each row's values, and
 * GerarTXT_EZPL builds a fixed command text per row for the model named in ctl_modelo_etiqueta.
 * Both hand the text to ArquivoGondola with ArquivoTXT and then call ImprimeArquivo, once per grid
 * row. ImpressaoA4_MOD01 instead packs labels into EtiquetaPersonalizada objects, three or five
 * per object, through CarregaDados or CarregaDados2, and shows them in a RelEtiqueta report. Every
 * route reads grid cells by column name and parses them with Convert, so a null or non-numeric
 * cell raises an exception, which only the CarregaDados methods catch.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using BLL;
using DAO;
using POJOS;
using UTEIS;
using RELATORIOS;

namespace ESTOQUE
{
    public partial class FrmEtiqueta : Form
    {

        #region Personaliza Etiqueta
        /// <summary>
        /// Builds one label text per grid row from the ctl_observacao template and sends it before
        /// moving to the next row, so a grid of three rows gives three
        /// ArquivoGondola/ImprimeArquivo pairs. The linguagem argument only decides which quantity
        /// suffix is appended. Any value other than "PPLB" or "PPLA" sends the filled template with
        /// no suffix.
        /// </summary>
        private void ImprimePersonaliza(string linguagem)
        {

            int cont = 0;
            foreach (DataGridViewRow linha in gridEtiquetas.Rows)
            {
                cont++;

                // Each of these cell values is turned into a string or number below. A null Value
                // raises NullReferenceException and stops the whole loop, after the earlier rows
                // have already been handed to ImprimeArquivo.
                object produto_id = linha.Cells["produto_id"].Value;
                object ean = linha.Cells["ean_principal"].Value;
                object descricao = linha.Cells["nome_produto"].Value;
                object preco = linha.Cells["PrecoVenda"].Value;
                object preco2 = linha.Cells["PrecoVenda2"].Value;
                object referencia = linha.Cells["referencia"].Value;
                object quantidade = linha.Cells["quantidade"].Value;
                object preco_normal = linha.Cells["PrecoNormal"].Value;
                object preco_atacado = linha.Cells["PrecoAtacado"].Value;
                object qtde_desconto = linha.Cells["QuantidadeDesconto"].Value;
                object desconto_embalagem = linha.Cells["DescontoEmbalagem"].Value;
                var produtoid = produto_id.ToString();
                var eanprincipal = ean.ToString();
                var Referencia = referencia.ToString();
                var nome_produto = descricao.ToString();
                var PrecoVenda = preco.ToString();
                var PrecoVenda2 = preco2.ToString();
                // The four numeric columns are parsed even when the template never uses their
                // tokens, so a non-numeric value in any of them raises FormatException for that
                // row. Convert.ToDecimal reads the text with the current culture.
                var precoNormal = Convert.ToDecimal(preco_normal.ToString());
                var qntdeDesconto = Convert.ToDecimal(qtde_desconto.ToString());
                var descEmbalagem = Convert.ToDecimal(desconto_embalagem.ToString());
                var precoAtacado = Convert.ToDecimal(preco_atacado.ToString());
                // quantidadeImpressao is only written into the PPLB or PPLA suffix; the template
                // itself is still sent once per row whatever its value.
                int quantidadeImpressao = Convert.ToInt32(quantidade.ToString());

                string txt_descricao2 = "";
                string txt_descricao3 = "";

                // Tokens are replaced in a fixed order on a fresh copy of the template for each
                // row; ctl_observacao.Text itself is never changed.
                string observacao = ctl_observacao.Text.Replace("@EAN", eanprincipal);
                observacao = observacao.Replace("@produto_id", produtoid);
                observacao = observacao.Replace("@REF", Referencia);
                observacao = observacao.Replace("@DESCRICAO", nome_produto);

                // With line breaking off, both description parts stay empty and @DESC1/@DESC2
                // vanish from the text. With it on, ctl_tamanho_descricao is parsed as the part
                // size T, which must be a whole number.
                if (ctl_descricao_quebra_linha.Checked)
                {
                    // Example with T = 20: a 15-character name goes whole into part one. A
                    // 30-character name gives characters 0–19 and 20–29. A 50-character name gives
                    // 0–19 and 20–39, and the rest is not printed.
                    if (nome_produto.Length > Convert.ToInt32(ctl_tamanho_descricao.Text))
                    {
                        // When the name is longer than 2T, only its first 2T characters are kept,
                        // and the second part is exactly T characters.
                        if (nome_produto.Length > Convert.ToInt32(ctl_tamanho_descricao.Text) * 2)
                        {
                            txt_descricao2 = nome_produto.Substring(0, Convert.ToInt32(ctl_tamanho_descricao.Text));
                            txt_descricao3 = nome_produto.Substring(Convert.ToInt32(ctl_tamanho_descricao.Text), Convert.ToInt32(ctl_tamanho_descricao.Text));
                        }
                        else
                        {
                            // Here the name is longer than T but not than 2T, so the second part
                            // takes all remaining characters, Length − T of them.
                            txt_descricao2 = nome_produto.Substring(0, Convert.ToInt32(ctl_tamanho_descricao.Text));
                            txt_descricao3 = nome_produto.Substring(Convert.ToInt32(ctl_tamanho_descricao.Text), nome_produto.Length - Convert.ToInt32(ctl_tamanho_descricao.Text));
                        }

                    }
                    else
                    {
                        // A name no longer than T goes whole into part one and leaves part two
                        // empty.
                        txt_descricao2 = nome_produto;
                    }

                }



                observacao = observacao.Replace("@DESC1", txt_descricao2);
                observacao = observacao.Replace("@DESC2", txt_descricao3);

                // Prices are formatted with "##,##0.00", giving group separators and two decimals
                // in the current culture. For example, 1234.5 becomes 1,234.50 under an English
                // culture.
                observacao = observacao.Replace("@PRECO_ATACADO", Convert.ToDecimal(precoAtacado).ToString("##,##0.00"));
                observacao = observacao.Replace("@PRECONORMAL", Convert.ToDecimal(precoNormal).ToString("##,##0.00"));
                observacao = observacao.Replace("@PRECO2", Convert.ToDecimal(PrecoVenda2).ToString("##,##0.00"));
                // @PRECO is replaced after @PRECO_ATACADO, @PRECONORMAL and @PRECO2 because it is
                // a prefix of all three. Done earlier, "@PRECO2" would become the sale price
                // followed by a literal 2.
                observacao = observacao.Replace("@PRECO", Convert.ToDecimal(PrecoVenda).ToString("##,##0.00"));
                observacao = observacao.Replace("@DESCEMB", Convert.ToDecimal(descEmbalagem).ToString("##,##0.00"));
                // PPLB gets "P" plus the quantity, appended directly to the text with no line
                // break. PPLA gets "Q" plus the quantity, a line break, and a final "E". For
                // quantity 4 the suffixes are "P4" and "Q4" + newline + "E".
                if (linguagem == "PPLB")
                {
                    observacao = observacao + "P" + quantidadeImpressao.ToString();
                }
                else if (linguagem == "PPLA")
                {
                    observacao = observacao + "Q" + quantidadeImpressao.ToString() + Environment.NewLine;
                    observacao = observacao + "E";
                }
                // The text goes out row by row rather than being collected, so each row is a
                // separate ArquivoGondola call followed by ImprimeArquivo.
                ArquivoGondola(ArquivoTXT, observacao);
                ImprimeArquivo();
            }
            


        }
        #endregion
         

         
        #region Impressao A4

        /// <summary>
        /// Picks a report and a loader by exact match on the ctl_modelo_etiqueta text. The four
        /// strings differ, so at most one block runs, and any other text shows nothing. Both
        /// 3-column sizes use the same report and CarregaDados. The 5-column model uses
        /// CarregaDados2 with the Mod02 report, and the discount model uses CarregaDados with the
        /// Mod03 report.
        /// </summary>
        private void ImpressaoA4_MOD01()
        {
            ArrayList lst = new ArrayList();
            if (ctl_modelo_etiqueta.Text == "3 COLUNAS (25,4X66,7mm) - Carta")
            {
                // CarregaDados returns null after showing an error message, and that null is
                // passed on to RelEtiqueta as is.
                lst = CarregaDados();
                RelEtiqueta rel = new RelEtiqueta("rptEtiqueta3ColunasMod01.rdlc", "DtsEtiqueta", lst);
                rel.ShowDialog();
            }

            if (ctl_modelo_etiqueta.Text == "3 COLUNAS (22,4X66,7mm) - A4")
            {
                lst = CarregaDados();
                RelEtiqueta rel = new RelEtiqueta("rptEtiqueta3ColunasMod01.rdlc", "DtsEtiqueta", lst);
                rel.ShowDialog();
            }

            if (ctl_modelo_etiqueta.Text == "5 COLUNAS (21,2X38,2mm) - A4")
            {
                lst = CarregaDados2();
                RelEtiqueta rel = new RelEtiqueta("rptEtiqueta5ColunasMod02.rdlc", "DtsEtiqueta", lst);
                rel.ShowDialog();
            }

            if (ctl_modelo_etiqueta.Text == "3 COLUNAS (25,4X66,7mm) - Carta (Desconto por Quantidade)")
            {
                lst = CarregaDados();
                RelEtiqueta rel = new RelEtiqueta("rptEtiqueta3ColunasMod03.rdlc", "DtsEtiqueta", lst);
                rel.ShowDialog();
            }
        }



        /// <summary>
        /// Expands each grid row into as many labels as its quantidade and packs them left to right
        /// into EtiquetaPersonalizada objects of three columns each, one object per report line.
        /// Labels flow across row boundaries, so a row can start mid-line. Example: rows A with
        /// quantity 2 and B with quantity 2 give A,A,B on the first object and B alone in column 1
        /// of the second.
        /// </summary>
        private ArrayList CarregaDados()
        {
            ArrayList lista = new ArrayList();

            try
            {
                EtiquetaPersonalizada _etiqueta = new EtiquetaPersonalizada();


                // coluna is the next free column (0, 1 or 2) in _etiqueta and carries over between
                // grid rows. add records whether the last label placed closed a full object, which
                // decides the final flush.
                bool add = false;
                int coluna = 0;
                foreach (DataGridViewRow linha in gridEtiquetas.Rows)
                {
                    object produto_id = linha.Cells["produto_id"].Value;
                    object ean = linha.Cells["ean_principal"].Value;
                    object descricao = linha.Cells["nome_produto"].Value;
                    object preco = linha.Cells["PrecoVenda"].Value;
                    object referencia = linha.Cells["referencia"].Value;
                    object quantidade = linha.Cells["quantidade"].Value;
                    object qtde_desconto = linha.Cells["QuantidadeDesconto"].Value;
                    object desconto_embalagem = linha.Cells["DescontoEmbalagem"].Value;

                    decimal PrecoPromocao = 0;

                    // The promotional price is only computed when both the quantity threshold and
                    // the percentage are above zero. Otherwise it stays 0 and is printed as R$
                    // 0.00 in the current culture's format. Example: price 10.00 with
                    // DescontoEmbalagem 15 gives resto 1.50 and PrecoPromocao 8.50.
                    if (Convert.ToDecimal(qtde_desconto.ToString()) > 0 && Convert.ToDecimal(desconto_embalagem.ToString()) > 0)
                    {
                        decimal resto = Convert.ToDecimal(preco.ToString()) * Convert.ToDecimal(desconto_embalagem.ToString()) / 100;
                        PrecoPromocao = Convert.ToDecimal(preco.ToString()) - resto;
                    }

                    string produtoid = produto_id.ToString();
                    // The barcode text skips the first character of ean_principal and takes the
                    // next 13, so the value must have at least 14 characters. A shorter one
                    // throws, and the catch below turns that into a message and a null result.
                    string CodBarras = ean.ToString().Substring(1, 13);
                    string Referencia = referencia.ToString();
                    string nome_produto = descricao.ToString();
                    string PrecoVenda = preco.ToString();
                    int quantidadeImpressao = Convert.ToInt32(quantidade.ToString());

                    // A quantity of zero or less adds no label for this row and leaves coluna and
                    // add as they were.
                    for (int i = 0; i < quantidadeImpressao; i++)
                    {
                        // add is cleared before each label so that, after the loop, it reflects
                        // only the last label placed.
                        add = false;
                        if (coluna == 1)
                        {
                            _etiqueta.ean_principal_coluna2 = "*" + CodBarras + "*";
                            _etiqueta.referencia_coluna2 = Referencia;
                            _etiqueta.nome_produto_coluna2 = nome_produto;
                            _etiqueta.PrecoVenda_coluna2 = "R$ " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00");
                            _etiqueta.Preco_Promocao_coluna2 = "R$ " + PrecoPromocao.ToString("##,##0.00");
                            // The threshold is formatted with "####", so 12 prints as 12 and a
                            // zero threshold prints as an empty string, giving " A partir de
                            // Un.".
                            _etiqueta.Quantidade_coluna2 = " A partir de " + Convert.ToDecimal(qtde_desconto.ToString()).ToString("####") + " Un.";
                            coluna = 2;

                        }
                        else if (coluna == 2)
                        {
                            _etiqueta.ean_principal_coluna3 = "*" + CodBarras + "*";
                            _etiqueta.referencia_coluna3 = Referencia;
                            _etiqueta.nome_produto_coluna3 = nome_produto;
                            _etiqueta.PrecoVenda_coluna3 = "R$ " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00");
                            _etiqueta.Preco_Promocao_coluna3 = "R$ " + PrecoPromocao.ToString("##,##0.00");
                            _etiqueta.Quantidade_coluna3 = " A partir de " + Convert.ToDecimal(qtde_desconto.ToString()).ToString("####") + " Un.";
                            coluna = 0;
                            // Filling column 3 completes the object: it is added to the list and a
                            // fresh object takes its place, so later labels never overwrite a
                            // stored line.
                            lista.Add(_etiqueta);
                            _etiqueta = new EtiquetaPersonalizada();
                            add = true;

                        }
                        else
                        {
                            // Column 1 is the default branch, so it also starts each fresh object
                            // after a full one has been stored.
                            _etiqueta.ean_principal_coluna1 = "*" + CodBarras + "*";
                            _etiqueta.referencia_coluna1 = Referencia;
                            _etiqueta.nome_produto_coluna1 = nome_produto;
                            _etiqueta.PrecoVenda_coluna1 = "R$ " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00");
                            _etiqueta.Preco_Promocao_coluna1 = "R$ " + PrecoPromocao.ToString("##,##0.00");
                            _etiqueta.Quantidade_coluna1 = " A partir de " + Convert.ToDecimal(qtde_desconto.ToString()).ToString("####") + " Un.";
                            
                            coluna = 1;
                        }

                    }

                }
                // A partly filled object only reaches the list through this step. If no grid row
                // yields any label, add is still false and one empty object is added, so a
                // successful call always returns at least one entry. If the label count is a
                // multiple of three, nothing more is added.
                if (!add)//Adicionar caso não cai na estrutura anterior
                    lista.Add(_etiqueta);
            }
            catch (Exception ex)
            {
                // Any exception, including bad number formats or short EAN values, discards the
                // labels built so far: the message is shown and null is returned instead of a
                // partial list.
                MessageBox.Show(ex.Message);
                return null;
            }


            return lista;
        }

        /// <summary>
        /// Uses the same packing as CarregaDados but with five columns per object, filling only
        /// barcode, reference, name and sale price. coluna cycles 0 to 4, and the object is stored
        /// when column 5 is filled. Example: seven labels give one full object and a second with
        /// columns 1 and 2.
        /// </summary>
        private ArrayList CarregaDados2()
        {
            ArrayList lista = new ArrayList();

            try
            {
                EtiquetaPersonalizada _etiqueta = new EtiquetaPersonalizada();


                bool add = false;
                int coluna = 0;
                foreach (DataGridViewRow linha in gridEtiquetas.Rows)
                {
                    object produto_id = linha.Cells["produto_id"].Value;
                    object ean = linha.Cells["ean_principal"].Value;
                    object descricao = linha.Cells["nome_produto"].Value;
                    object preco = linha.Cells["PrecoVenda"].Value;
                    object referencia = linha.Cells["referencia"].Value;
                    object quantidade = linha.Cells["quantidade"].Value;


                    string produtoid = produto_id.ToString();
                    // As in CarregaDados, ean_principal needs at least 14 characters, and the
                    // barcode is characters 1 through 13.
                    string CodBarras = ean.ToString().Substring(1, 13);
                    string Referencia = referencia.ToString();
                    string nome_produto = descricao.ToString();
                    string PrecoVenda = preco.ToString();
                    int quantidadeImpressao = Convert.ToInt32(quantidade.ToString());

                    for (int i = 0; i < quantidadeImpressao; i++)
                    {
                        add = false;
                        if (coluna == 1)
                        {
                            _etiqueta.ean_principal_coluna2 = "*" + CodBarras + "*";
                            _etiqueta.referencia_coluna2 = Referencia;
                            _etiqueta.nome_produto_coluna2 = nome_produto;
                            _etiqueta.PrecoVenda_coluna2 = "R$ " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00");
                            coluna = 2;

                        }
                        else if (coluna == 2)
                        {
                            _etiqueta.ean_principal_coluna3 = "*" + CodBarras + "*";
                            _etiqueta.referencia_coluna3 = Referencia;
                            _etiqueta.nome_produto_coluna3 = nome_produto;
                            _etiqueta.PrecoVenda_coluna3 = "R$ " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00");
                            coluna = 3;

                        }
                        else if (coluna == 3)
                        {
                            _etiqueta.ean_principal_coluna4 = "*" + CodBarras + "*";
                            _etiqueta.referencia_coluna4 = Referencia;
                            _etiqueta.nome_produto_coluna4 = nome_produto;
                            _etiqueta.PrecoVenda_coluna4 = "R$ " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00");
                            coluna = 4;

                        }
                        else if (coluna == 4)
                        {
                            _etiqueta.ean_principal_coluna5 = "*" + CodBarras + "*";
                            _etiqueta.referencia_coluna5 = Referencia;
                            _etiqueta.nome_produto_coluna5 = nome_produto;
                            _etiqueta.PrecoVenda_coluna5 = "R$ " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00");
                            // Filling column 5 stores the object and starts a new one, with coluna
                            // back to 0.
                            coluna = 0;
                            lista.Add(_etiqueta);
                            _etiqueta = new EtiquetaPersonalizada();
                            add = true;

                        }
                        else
                        {
                            _etiqueta.ean_principal_coluna1 = "*" + CodBarras + "*";
                            _etiqueta.referencia_coluna1 = Referencia;
                            _etiqueta.nome_produto_coluna1 = nome_produto;
                            _etiqueta.PrecoVenda_coluna1 = "R$ " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00");
                            coluna = 1;
                        }

                    }

                }
                // As in CarregaDados, the trailing partial object, or one empty object when there
                // are no labels, is added only if the last label did not close a full line.
                if (!add)//Adicionar caso não cai na estrutura anterior
                    lista.Add(_etiqueta);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }


            return lista;
        }
        #endregion

        #region Arquivo para Impressao
        /// <summary>
        /// For each grid row, builds a complete command text for the model chosen in
        /// ctl_modelo_etiqueta and sends it through ArquivoGondola and ImprimeArquivo. The model
        /// strings are compared exactly, spelling included, so the combo text must match one of
        /// them. Otherwise rows are read and parsed but nothing is sent. Exceptions from parsing or
        /// Substring are not caught here.
        /// </summary>
        private void GerarTXT_EZPL()
        {
            int cont = 0;
            string txt = "";
            foreach (DataGridViewRow linha in gridEtiquetas.Rows)
            {
                cont++;

                object produto_id = linha.Cells["produto_id"].Value;
                object ean = linha.Cells["ean_principal"].Value;
                object descricao = linha.Cells["nome_produto"].Value;
                object preco = linha.Cells["PrecoVenda"].Value;
                object referencia = linha.Cells["referencia"].Value;
                object quantidade = linha.Cells["quantidade"].Value;
                object preco_normal = linha.Cells["PrecoNormal"].Value;
                object preco_atacado = linha.Cells["PrecoAtacado"].Value;
                object qtde_desconto = linha.Cells["QuantidadeDesconto"].Value;
                object desconto_embalagem = linha.Cells["DescontoEmbalagem"].Value;
                var produtoid = produto_id.ToString();
                var eanprincipal = ean.ToString();
                var Referencia = referencia.ToString();
                var nome_produto = descricao.ToString();
                var PrecoVenda = preco.ToString();
                var precoNormal = Convert.ToDecimal(preco_normal.ToString());
                var qntdeDesconto = Convert.ToDecimal(qtde_desconto.ToString());
                var descEmbalagem = Convert.ToDecimal(desconto_embalagem.ToString());
                var precoAtacado = Convert.ToDecimal(preco_atacado.ToString());
                // As in ImprimePersonaliza, every numeric column is parsed for each row before the
                // model is checked, so a non-numeric value fails even for models that do not print
                // it.
                int quantidadeImpressao = Convert.ToInt32(quantidade.ToString());

                //GONDOLA 8X3
                //============================================================
                if (ctl_modelo_etiqueta.Text == "GONDLOLA 8X3cm")
                {

                    //Cabeçalho
                    txt = "";
                    // The header block is the same in every model except the ^Q and ^W lines,
                    // which differ between the 8x3 and the 33x21 models. The row's quantity is the
                    // only row value written into it, on the ^C line.
                    txt = txt + "^Q30,3" + Environment.NewLine;
                    txt = txt + "^W90" + Environment.NewLine;
                    txt = txt + "^H5" + Environment.NewLine;
                    txt = txt + "^P1" + Environment.NewLine;
                    txt = txt + "^S2" + Environment.NewLine;
                    txt = txt + "^AD" + Environment.NewLine;
                    txt = txt + "^C" + quantidadeImpressao.ToString() + Environment.NewLine;
                    txt = txt + "^R0" + Environment.NewLine;
                    txt = txt + "~Q+0" + Environment.NewLine;
                    txt = txt + "^O0" + Environment.NewLine;
                    txt = txt + "^D0" + Environment.NewLine;
                    txt = txt + "^E12" + Environment.NewLine;
                    txt = txt + "~R255" + Environment.NewLine;
                    txt = txt + "^XSET,ROTATION,0" + Environment.NewLine;
                    txt = txt + "^L" + Environment.NewLine;
                    txt = txt + "Dy2-me-dd" + Environment.NewLine;
                    txt = txt + "Th:m:s" + Environment.NewLine;

                    //Variáveis
                    txt = txt + "AD,36,32,1,1,0,0E," + nome_produto + Environment.NewLine;
                    // The 8x3 models print the product name untruncated and the sale price in
                    // "##,##0.00" form.
                    txt = txt + "AT,47,67,144,144,0,0E,0,0, R$ " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00") + Environment.NewLine;

                    // The 8x3 texts end with a bare E and no line break, while the 33x21 texts end
                    // with E followed by a line break.
                    txt = txt + "E";
                    // txt is rebuilt from empty for each matching row, so each call carries
                    // exactly one row's commands.
                    ArquivoGondola(ArquivoTXT, txt);
                    ImprimeArquivo();
                }
                //GONDOLA 8X3 com cod. barras
                //============================================================
                if (ctl_modelo_etiqueta.Text == "GONDLOLA 8X3cm c/ Barras")
                {

                    //Cabeçalho
                    txt = "";
                    txt = txt + "^Q30,3" + Environment.NewLine;
                    txt = txt + "^W90" + Environment.NewLine;
                    txt = txt + "^H5" + Environment.NewLine;
                    txt = txt + "^P1" + Environment.NewLine;
                    txt = txt + "^S2" + Environment.NewLine;
                    txt = txt + "^AD" + Environment.NewLine;
                    txt = txt + "^C" + quantidadeImpressao.ToString() + Environment.NewLine;
                    txt = txt + "^R0" + Environment.NewLine;
                    txt = txt + "~Q+0" + Environment.NewLine;
                    txt = txt + "^O0" + Environment.NewLine;
                    txt = txt + "^D0" + Environment.NewLine;
                    txt = txt + "^E12" + Environment.NewLine;
                    txt = txt + "~R255" + Environment.NewLine;
                    txt = txt + "^XSET,ROTATION,0" + Environment.NewLine;
                    txt = txt + "^L" + Environment.NewLine;
                    txt = txt + "Dy2-me-dd" + Environment.NewLine;
                    txt = txt + "Th:m:s" + Environment.NewLine;

                    //Variáveis
                    txt = txt + "AD,36,32,1,1,0,0E," + nome_produto + Environment.NewLine;
                    txt = txt + "AT,144,63,110,76,0,0E,0,0, R$ " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00") + Environment.NewLine;
                    txt = txt + "BA3,26,150,2,6,48,0,1," + Convert.ToDouble(eanprincipal).ToString() + Environment.NewLine;

                    txt = txt + "E";
                    ArquivoGondola(ArquivoTXT, txt);
                    ImprimeArquivo();
                }

                //GONDOLA 33x21
                if (ctl_modelo_etiqueta.Text == "3 Colunas (33x21mm) - c/ Referência")
                {

                    //Cabeçalho
                    txt = "";

                    string descricaoetiqueta = "";

                    // The name is cut to its first 14 characters for the 33x21 models, and shorter
                    // names are used whole. Example: a 20-character name prints characters 0–13.
                    if (nome_produto.Length > 14)
                    {
                        descricaoetiqueta = nome_produto.Substring(0, 14);

                        if (nome_produto.Length - 14 > 14)
                        {
                            string descricaoetiqueta2 = nome_produto.Substring(14, 14);
                        }
                    }
                    else
                    {
                        descricaoetiqueta = nome_produto;
                    }



                    txt = txt + "^Q21,3" + Environment.NewLine;
                    txt = txt + "^W100" + Environment.NewLine;
                    txt = txt + "^H5" + Environment.NewLine;
                    txt = txt + "^P1" + Environment.NewLine;
                    txt = txt + "^S2" + Environment.NewLine;
                    txt = txt + "^AD" + Environment.NewLine;
                    txt = txt + "^C" + quantidadeImpressao.ToString() + Environment.NewLine;
                    txt = txt + "^R0" + Environment.NewLine;
                    txt = txt + "~Q+0" + Environment.NewLine;
                    txt = txt + "^O0" + Environment.NewLine;
                    txt = txt + "^D0" + Environment.NewLine;
                    txt = txt + "^E12" + Environment.NewLine;
                    txt = txt + "~R255" + Environment.NewLine;
                    txt = txt + "^XSET,ROTATION,0" + Environment.NewLine;
                    txt = txt + "^L" + Environment.NewLine;
                    txt = txt + "Dy2-me-dd" + Environment.NewLine;
                    txt = txt + "Th:m:s" + Environment.NewLine;

                    //Variáveis
                    txt = txt + "AB,20,18,1,1,0,0E," + descricaoetiqueta + Environment.NewLine;
                    txt = txt + "AC,56,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00") + Environment.NewLine;
                    // In this model the code line carries the Referencia text as it is. The other
                    // 33x21 models put part of the EAN, or the product id, in the same place.
                    txt = txt + "BN4,18,82,2,4,47,0,1," + Referencia + Environment.NewLine;

                    // The same three lines repeat with their first coordinate moved by about 270
                    // each time, so the text carries one identical label per column.
                    txt = txt + "AB,290,18,1,1,0,0E," + descricaoetiqueta + Environment.NewLine;
                    txt = txt + "AC,326,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00") + Environment.NewLine;
                    txt = txt + "BN4,288,82,2,4,47,0,1," + Referencia + Environment.NewLine;

                    txt = txt + "AB,560,18,1,1,0,0E," + descricaoetiqueta + Environment.NewLine;
                    txt = txt + "AC,596,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00") + Environment.NewLine;
                    txt = txt + "BN4,558,82,2,4,47,0,1," + Referencia + Environment.NewLine;

                    txt = txt + "E" + Environment.NewLine;

                    ArquivoGondola(ArquivoTXT, txt);
                    ImprimeArquivo();




                }
                //GONDOLA 33x21 EAN8
                if (ctl_modelo_etiqueta.Text == "3 Colunas (33x21mm) - EAN8")
                {

                    //Cabeçalho
                    txt = "";

                    string descricaoetiqueta = "";

                    if (nome_produto.Length > 14)
                    {
                        descricaoetiqueta = nome_produto.Substring(0, 14);

                        if (nome_produto.Length - 14 > 14)
                        {
                            string descricaoetiqueta2 = nome_produto.Substring(14, 14);
                        }
                    }
                    else
                    {
                        descricaoetiqueta = nome_produto;
                    }



                    txt = txt + "^Q21,3" + Environment.NewLine;
                    txt = txt + "^W100" + Environment.NewLine;
                    txt = txt + "^H5" + Environment.NewLine;
                    txt = txt + "^P1" + Environment.NewLine;
                    txt = txt + "^S2" + Environment.NewLine;
                    txt = txt + "^AD" + Environment.NewLine;
                    txt = txt + "^C" + quantidadeImpressao.ToString() + Environment.NewLine;
                    txt = txt + "^R0" + Environment.NewLine;
                    txt = txt + "~Q+0" + Environment.NewLine;
                    txt = txt + "^O0" + Environment.NewLine;
                    txt = txt + "^D0" + Environment.NewLine;
                    txt = txt + "^E12" + Environment.NewLine;
                    txt = txt + "~R255" + Environment.NewLine;
                    txt = txt + "^XSET,ROTATION,0" + Environment.NewLine;
                    txt = txt + "^L" + Environment.NewLine;
                    txt = txt + "Dy2-me-dd" + Environment.NewLine;
                    txt = txt + "Th:m:s" + Environment.NewLine;

                    //Variáveis
                    txt = txt + "AB,30,18,1,1,0,0E," + descricaoetiqueta + Environment.NewLine;
                    txt = txt + "AC,60,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00") + Environment.NewLine;
                    // Substring(6, 8) needs at least 14 characters and takes characters 6 through
                    // 13; for a 14-character EAN that is its last eight.
                    txt = txt + "BN4,20,82,2,4,47,0,1," + eanprincipal.Substring(6, 8) + Environment.NewLine;

                    txt = txt + "AB,290,18,1,1,0,0E," + descricaoetiqueta + Environment.NewLine;
                    txt = txt + "AC,326,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00") + Environment.NewLine;
                    txt = txt + "BN4,288,82,2,4,47,0,1," + eanprincipal.Substring(6, 8) + Environment.NewLine;

                    txt = txt + "AB,560,18,1,1,0,0E," + descricaoetiqueta + Environment.NewLine;
                    txt = txt + "AC,596,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00") + Environment.NewLine;
                    txt = txt + "BN4,558,82,2,4,47,0,1," + eanprincipal.Substring(6, 8) + Environment.NewLine;

                    txt = txt + "E" + Environment.NewLine;

                    ArquivoGondola(ArquivoTXT, txt);
                    ImprimeArquivo();




                }

                if (ctl_modelo_etiqueta.Text == "3 Colunas (33x21mm) - c/ Cod.Interno")
                {

                    //Cabeçalho
                    txt = "";

                    string descricaoetiqueta = "";

                    if (nome_produto.Length > 14)
                    {
                        descricaoetiqueta = nome_produto.Substring(0, 14);

                        if (nome_produto.Length - 14 > 14)
                        {
                            string descricaoetiqueta2 = nome_produto.Substring(14, 14);
                        }
                    }
                    else
                    {
                        descricaoetiqueta = nome_produto;
                    }



                    txt = txt + "^Q21,3" + Environment.NewLine;
                    txt = txt + "^W100" + Environment.NewLine;
                    txt = txt + "^H5" + Environment.NewLine;
                    txt = txt + "^P1" + Environment.NewLine;
                    txt = txt + "^S2" + Environment.NewLine;
                    txt = txt + "^AD" + Environment.NewLine;
                    txt = txt + "^C" + quantidadeImpressao.ToString() + Environment.NewLine;
                    txt = txt + "^R0" + Environment.NewLine;
                    txt = txt + "~Q+0" + Environment.NewLine;
                    txt = txt + "^O0" + Environment.NewLine;
                    txt = txt + "^D0" + Environment.NewLine;
                    txt = txt + "^E12" + Environment.NewLine;
                    txt = txt + "~R255" + Environment.NewLine;
                    txt = txt + "^XSET,ROTATION,0" + Environment.NewLine;
                    txt = txt + "^L" + Environment.NewLine;
                    txt = txt + "Dy2-me-dd" + Environment.NewLine;
                    txt = txt + "Th:m:s" + Environment.NewLine;

                    //Variáveis
                    txt = txt + "AB,20,18,1,1,0,0E," + descricaoetiqueta + Environment.NewLine;
                    txt = txt + "AC,56,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00") + Environment.NewLine;
                    // This model prints produtoid, the text of the produto_id cell, where the
                    // other models put a reference or EAN.
                    txt = txt + "BN4,18,82,2,4,47,0,1," + produtoid + Environment.NewLine;


                    txt = txt + "AB,290,18,1,1,0,0E," + descricaoetiqueta + Environment.NewLine;
                    txt = txt + "AC,326,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00") + Environment.NewLine;
                    txt = txt + "BN4,288,82,2,4,47,0,1," + produtoid + Environment.NewLine;

                    txt = txt + "AB,560,18,1,1,0,0E," + descricaoetiqueta + Environment.NewLine;
                    txt = txt + "AC,596,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00") + Environment.NewLine;
                    txt = txt + "BN4,558,82,2,4,47,0,1," + produtoid + Environment.NewLine;

                    txt = txt + "E" + Environment.NewLine;

                    ArquivoGondola(ArquivoTXT, txt);
                    ImprimeArquivo();




                }
                if (ctl_modelo_etiqueta.Text == "3 Colunas (33x21mm) - EAN13")
                {
                    //Cabeçalho
                    txt = "";

                    string descricaoetiqueta = "";

                    // Unlike the other 33x21 models, the text line holds the company name from
                    // UteisEmpresa.NomeEmpresa, cut to 14 characters, rather than the product
                    // name.
                    if (UteisEmpresa.NomeEmpresa.Length > 14)
                    {
                        descricaoetiqueta = UteisEmpresa.NomeEmpresa.Substring(0, 14);


                    }
                    else
                    {
                        descricaoetiqueta = UteisEmpresa.NomeEmpresa;
                    }



                    txt = txt + "^Q21,3" + Environment.NewLine;
                    txt = txt + "^W100" + Environment.NewLine;
                    txt = txt + "^H5" + Environment.NewLine;
                    txt = txt + "^P1" + Environment.NewLine;
                    txt = txt + "^S2" + Environment.NewLine;
                    txt = txt + "^AD" + Environment.NewLine;
                    txt = txt + "^C" + quantidadeImpressao.ToString() + Environment.NewLine;
                    txt = txt + "^R0" + Environment.NewLine;
                    txt = txt + "~Q+0" + Environment.NewLine;
                    txt = txt + "^O0" + Environment.NewLine;
                    txt = txt + "^D0" + Environment.NewLine;
                    txt = txt + "^E12" + Environment.NewLine;
                    txt = txt + "~R255" + Environment.NewLine;
                    txt = txt + "^XSET,ROTATION,0" + Environment.NewLine;
                    txt = txt + "^L" + Environment.NewLine;
                    txt = txt + "Dy2-me-dd" + Environment.NewLine;
                    txt = txt + "Th:m:s" + Environment.NewLine;

                    //Variáveis
                    txt = txt + "AB,20,18,1,1,0,0E," + descricaoetiqueta + Environment.NewLine;
                    txt = txt + "AC,56,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00") + Environment.NewLine;
                    // Substring(1, 13) drops the first character and keeps the next 13, which for
                    // a 14-character EAN are its last 13. Shorter values throw
                    // ArgumentOutOfRangeException.
                    txt = txt + "BN4,10 ,82,2,4,47,0,1," + eanprincipal.Substring(1, 13) + Environment.NewLine;

                    txt = txt + "AB,290,18,1,1,0,0E," + descricaoetiqueta + Environment.NewLine;
                    txt = txt + "AC,326,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00") + Environment.NewLine;
                    txt = txt + "BN4,288,82,2,4,47,0,1," + eanprincipal.Substring(1, 13) + Environment.NewLine;

                    txt = txt + "AB,560,18,1,1,0,0E," + descricaoetiqueta + Environment.NewLine;
                    txt = txt + "AC,596,44,1,1,0,0E,R$: " + Convert.ToDecimal(PrecoVenda).ToString("##,##0.00") + Environment.NewLine;
                    txt = txt + "BN4,558,82,2,4,47,0,1," + eanprincipal.Substring(1, 13) + Environment.NewLine;

                    txt = txt + "E" + Environment.NewLine;

                    // Each model block ends by sending the text and then calling ImprimeArquivo,
                    // in that order, inside the row loop.
                    ArquivoGondola(ArquivoTXT, txt);
                    ImprimeArquivo();




                }

            }
        }

        #endregion
    }
}
