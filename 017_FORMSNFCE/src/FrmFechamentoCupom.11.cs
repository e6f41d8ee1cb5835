/*
 * Handles the card, cheque and TEF parts of closing a sale on this form. It looks up cheque
 * issuers and banks as the operator types, builds card installment rows into ListaVendaCartao and
 * binds them to gridVendaCartao, and records or finalizes TEF transactions. Each database step
 * opens its own connection through ConexaoSql inside a using block, so no connection is shared
 * between methods. Most database helpers log failures to ArquivoMensagem and show a message box
 * rather than throw; FinalizaTef and the two promotion cleanups only log, while gravaTransacao and
 * verificaUltimoNumeroNF_txt rethrow. On closing, temporary combo-promotion rows for the terminal
 * are deleted, and a pending TEF transaction must either be cancelled through FinalizaTef(0) or
 * the close is blocked.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using UTEIS;
using System.Data;
using MaskedNumber;
using FORMSPADRAO;
using BLL;

namespace FORMSNFCE
{
    public partial class FrmFechamentoCupom : Form
    {
        /// <summary>
        /// Builds the column layout for gridCheque as an ordered list of ten FormataColunaDataGrid
        /// descriptors and hands it to UteisForms.formataGrade1. The shared al_colunasCheque list
        /// is cleared first, so calling this again rebuilds the layout instead of appending a
        /// second set. The formataColunaDataGrid field is replaced with a new instance before each
        /// column; reusing one instance would add the same object ten times, and every entry would
        /// end up with the last column's settings.
        /// </summary>
        private void formataChequeProprio()
        {
            al_colunasCheque.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Número"; formataColunaDataGrid.TamanhoColuna = "80"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = ""; formataColunaDataGrid.TravarColuna = ""; formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor"; formataColunaDataGrid.TamanhoColuna = "90"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = ""; formataColunaDataGrid.TravarColuna = ""; formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            // Vencimento is the only cheque column given a format string ("d"); the other nine
            // pass empty strings.
            formataColunaDataGrid.NomeColuna = "Vencimento"; formataColunaDataGrid.TamanhoColuna = "90"; formataColunaDataGrid.FormatoColuna = "d"; formataColunaDataGrid.InvisivelColuna = ""; formataColunaDataGrid.TravarColuna = ""; formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            // Six columns, Conta bancaria through Conta Emitente, carry "x" in InvisivelColuna,
            // while Número, Valor, Vencimento and Emitente leave it empty.
            formataColunaDataGrid.NomeColuna = "Conta bancaria"; formataColunaDataGrid.TamanhoColuna = "100"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = "x"; formataColunaDataGrid.TravarColuna = ""; formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Departamento"; formataColunaDataGrid.TamanhoColuna = "100"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = "x"; formataColunaDataGrid.TravarColuna = ""; formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Agencia"; formataColunaDataGrid.TamanhoColuna = "100"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = "x"; formataColunaDataGrid.TravarColuna = ""; formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Banco"; formataColunaDataGrid.TamanhoColuna = "100"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = "x"; formataColunaDataGrid.TravarColuna = ""; formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Emitente"; formataColunaDataGrid.TamanhoColuna = "100"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = "x"; formataColunaDataGrid.TravarColuna = ""; formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Conta Emitente"; formataColunaDataGrid.TamanhoColuna = "100"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = "x"; formataColunaDataGrid.TravarColuna = ""; formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            // Emitente gets the widest width, 300, against 80 to 100 for the other columns.
            formataColunaDataGrid.NomeColuna = "Emitente"; formataColunaDataGrid.TamanhoColuna = "300"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = ""; formataColunaDataGrid.TravarColuna = ""; formataColunaDataGrid.AlinharColuna = "";
            al_colunasCheque.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridCheque, al_colunasCheque);
        }


        /// <summary>
        /// TextChanged fires on each edit, so every change that leaves the box non-empty triggers a
        /// database lookup through buscaEmitente. Clearing the box skips the call and leaves
        /// txtEmitente showing the previous name.
        /// </summary>
        private void txtCodEmitente_TextChanged(object sender, EventArgs e)
        {
             if (txtCodEmitente.Text != "")
             {
                buscaEmitente(txtCodEmitente.Text);
             }
        }

        /// <summary>
        /// Resolves a person id typed by the operator into the name shown in txtEmitente. Empty and
        /// non-numeric input return without touching the name box, so a partly typed non-numeric
        /// value keeps the previous name. A numeric id with no matching record blanks the name.
        /// </summary>
        private void buscaEmitente(string IdPessoa)
        {
            if(!string.IsNullOrEmpty(IdPessoa))          
            {
                if (!UteisForms.IsNumeric(IdPessoa))
                {
                    return;
                }
                try
                {
                    ConexaoSql conexaoSql = new ConexaoSql();

                    using (SqlConnection conexao1 = conexaoSql.Open())
                    {
                        PessoaDAO pessoaDAO = new PessoaDAO(conexao1);
                        Pessoa p = null;

                        // If IsNumeric accepts text that an int cannot hold, such as a very long
                        // digit string, int.Parse throws here and the catch below logs it and
                        // shows it to the operator.
                        p = pessoaDAO.LocalizarRegistro(int.Parse(IdPessoa));

                        if (p != null)
                        {
                            txtEmitente.Text = p.nome_pessoa;
                        }
                        else
                        {
                            txtEmitente.Text = "";
                        }
                    }

                    conexaoSql.Close();
                }
                catch (Exception erro)
                {
                    // Failures are written to the log file and shown to the operator but not
                    // rethrown, so the TextChanged handler that called this returns normally.
                    UteisForms.ArquivoLog(ArquivoMensagem, "buscaEmitente    " + erro.Message);
                    MessageBox.Show("Erro :  " + erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Selects the bank in the txtBanco combo from a bank code. RetornaIdBanco receives the
        /// code as the raw string. A match selects through SelectedValue, which relies on the
        /// combo's ValueMember holding bank ids; no match clears the selection with SelectedIndex
        /// -1.
        /// </summary>
        private void buscaBanco(string CodBanco)
        {
            if (!string.IsNullOrEmpty(CodBanco))
            {
                if (!UteisForms.IsNumeric(CodBanco))
                {
                    return;
                }
                try
                {
                    ConexaoSql conexaoSql = new ConexaoSql();

                    using (SqlConnection conexao1 = conexaoSql.Open())
                    {
                        BancoDAO bancoDAO = new BancoDAO(conexao1);
                        Banco b = null;

                        b = bancoDAO.RetornaIdBanco(CodBanco);

                        if (b != null)
                        {
                            txtBanco.SelectedValue = b.banco_id;
                        }
                        else
                        {
                            txtBanco.SelectedIndex = -1;
                        }
                    }

                    conexaoSql.Close();
                }
                catch (Exception erro)
                {

                    UteisForms.ArquivoLog(ArquivoMensagem, "buscaBanco    " + erro.Message);
                    MessageBox.Show("Erro :  " + erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Runs the issuer-account lookup only when both the issuer code and the account are
        /// non-empty. txtCodEmitente is converted with int.Parse, so its text must be a valid
        /// integer whenever the account box changes.
        /// </summary>
        private void txtContaEmitente_TextChanged(object sender, EventArgs e)
        {
            if ((txtCodEmitente.Text != "") && (txtContaEmitente.Text != ""))
            {
                carregaDadosEmitente (int.Parse(txtCodEmitente.Text), txtContaEmitente.Text);
            }
        }

        /// <summary>
        /// Fills bank, agency and account from the stored record for this issuer and account. When
        /// no record matches, the three fields keep whatever the operator entered.
        /// </summary>
        private void carregaDadosEmitente(int IdEmitente, string Conta)
        {
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();

                using (SqlConnection conexao1 = conexaoSql.Open())
                {
                    ContaPagarReceberDAO contaPagarReceberDAO = new ContaPagarReceberDAO(conexao1);
                    ContaPagarReceber RegCpr = null;

                    RegCpr = contaPagarReceberDAO.DadosEmitente(IdEmitente, Conta);

                    if (RegCpr != null)
                    {
                        txtBanco.SelectedValue = RegCpr.banco_id;
                        txtAgencia.Text = RegCpr.agencia;
                        // Writing txtContaEmitente.Text raises txtContaEmitente_TextChanged again
                        // when the stored value differs from the typed text, which repeats this
                        // lookup using the stored account.
                        txtContaEmitente.Text = RegCpr.conta_emitente;
                    }
                }

                conexaoSql.Close();
            }
            catch (Exception erro)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "carregaDadosEmitente    " + erro.Message);
                MessageBox.Show("Erro :  " + erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void botaoF12_Click(object sender, EventArgs e)
        {
           
        }

        private void btnFechaVenda_Click(object sender, EventArgs e)
        {
        }

        private void botaoF10_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Adds the card entry currently in the input fields to the card grid. Example: with 60.00
        /// already in the grid, a new entry of 50.00 against a txtValorCartaoCredito of 100.00
        /// gives 110.00 &gt; 100.00 and is refused, while 40.00 would pass. The first check refuses
        /// only negative values, so zero gets past it.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
         {
             if (txtValorCartaoCredito.Value < 0)
             {
                 MessageBox.Show("Valor tem que ser maior que zero!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                 return;
             }

             if (TotalVendaCartao() + txtValorVendaCartao.Value > txtValorCartaoCredito.Value)
             {
                 MessageBox.Show("Valor máximo excedido !" + "\n" +
                     "Valor Cartão Lançado: " + TotalVendaCartao().ToString("##,##0.00") + "\n" +
                     "Valor Cartão 1: " + txtValorVendaCartao.Value.ToString("##,##0.00") + "\n" +
                     "Valor Cartão 2: " + txtValorCartaoCredito.Value.ToString("##,##0.00"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);

                 return;
             }

             // DataSource is set to null before the same list is assigned again because WinForms
             // does nothing when the identical object is reassigned. Without this step, the rows
             // that geraVendaCartao adds would not appear.
             gridVendaCartao.DataSource = null;
             geraVendaCartao();
             gridVendaCartao.DataSource = this.ListaVendaCartao;

             // formataVendaCartao runs after the bind because it applies its settings to the
             // columns the bind produced.
             formataVendaCartao();

             // Inputs are reset only after the rows are added, leaving the fields ready for the
             // next card.
             limpaDadosVendaCartao();
         }



        /// <summary>
        /// Resets the card inputs. The quantity returns to 1, so the next entry defaults to a
        /// single installment whose due period comes from the card brand.
        /// </summary>
        private void limpaDadosVendaCartao()
        {
            txtBandeira.SelectedValue = -1;
            txtNsu.Clear();
            txtValorVendaCartao.Text = "0";
            txtQtdeCartaoCredito.Text = "1";
        }

        /// <summary>
        /// Appends one VendaCartao row per installment to ListaVendaCartao. Nothing is added when
        /// txtCondicaoPagamento has text or the quantity box is empty. With a single installment,
        /// the due period comes from retornaPrazoBandeira for the selected brand; with more, the
        /// first installment is due in 30 days. Each further installment adds 30 days, so three
        /// installments fall due at +30, +60 and +90 days from the server date.
        /// </summary>
        private void geraVendaCartao()
        {
            int Cont = 1, Prazo = 30;

            if (txtCondicaoPagamento.Text != "")
             {
                return;
             }
             else
             {
                if (txtQtdeCartaoCredito.Text == "")
                {
                    return;
                }

                // txtBandeira.SelectedValue is cast to int here and inside the loop, so a brand
                // must be selected before this runs.
                if (int.Parse(txtQtdeCartaoCredito.Text) == 1)
                {
                    Prazo = retornaPrazoBandeira((int)txtBandeira.SelectedValue);
                }

                 // The loop condition parses txtQtdeCartaoCredito on every pass, so the box must
                 // hold an integer for the whole loop.
                 while (Cont <= int.Parse(txtQtdeCartaoCredito.Text))
                 {
                     VendaCartao rm = new VendaCartao();

                     rm.IdVendaCartao = 0;
                     rm.IdBandeiraCartao = (int)txtBandeira.SelectedValue;
                     rm.IdNfSaida = 0;
                     rm.DataVencimento = UteisForms.DataServidor().AddDays(Prazo);
                     rm.DataBaixa = null;
                     // Each installment is the entered card amount divided by the quantity, passed
                     // to ArredonaDecimal with 2. For example, 100.00 over 3 gives 33.333…. If the
                     // result keeps two decimals, the three rows cannot add back to exactly
                     // 100.00.
                     rm.ValorParcela = UteisForms.ArredonaDecimal((decimal)txtValorVendaCartao.Value / int.Parse(txtQtdeCartaoCredito.Text), 2);
                     // Every installment row carries the full txtValorCartaoCredito amount as
                     // ValorVenda, not its own share.
                     rm.ValorVenda = (decimal)(txtValorCartaoCredito.Value);
                     rm.Nsu = txtNsu.Text;
                     rm.ValorRecebido = 0;
                     // lblFormaPagamento holds the payment-method id as text; Convert.ToInt32
                     // throws if that text is not an integer.
                     rm.IdFormaPagamento = Convert.ToInt32(lblFormaPagamento.Text);

                    this.ListaVendaCartao.Add(rm);

                     Cont = Cont + 1;
                     Prazo = Prazo + 30;
                 }
             }
        }


        /// <summary>
        /// Appends a single card row built from the _bandeiraCartaoID, _valorPagoNSU, _NSU and
        /// _formapagtoIdNSU fields rather than from the input boxes. The row is due at a fixed 30
        /// days, with no brand lookup. ValorVenda is parsed from the lblTotalPagar text by
        /// Convert.ToDecimal, which uses the current culture.
        /// </summary>
        private void geraVendaCartaoNSU()
        {
            int Prazo = 30;

            VendaCartao rm = new VendaCartao();

            rm.IdVendaCartao = 0;
            rm.IdBandeiraCartao = _bandeiraCartaoID;
            rm.IdNfSaida = 0;
            rm.DataVencimento = UteisForms.DataServidor().AddDays(Prazo);
            rm.DataBaixa = null;
            rm.ValorParcela = _valorPagoNSU;
            rm.ValorVenda = Convert.ToDecimal(lblTotalPagar.Text);
            rm.Nsu = _NSU;
            rm.ValorRecebido = 0;
            rm.IdFormaPagamento = Convert.ToInt32(_formapagtoIdNSU);

            this.ListaVendaCartao.Add(rm);
            // The list is bound and the column layout reapplied right after the row is added, so
            // the grid shows the new row with the same layout as button1_Click produces.
            gridVendaCartao.DataSource = this.ListaVendaCartao;
            formataVendaCartao();

        }


        /// <summary>
        /// Returns the number held on the first line of the ArquivoNumeroNF text file, or 0 when
        /// the file is absent or IsNumeric rejects that line. For example, a file whose first line
        /// is "1523" returns 1523, and any later lines are ignored. Read errors go back to the
        /// caller.
        /// </summary>
        private int verificaUltimoNumeroNF_txt()
        {
            int iUltimoNumeroNF = 0;

            if (File.Exists(ArquivoNumeroNF))
            {
                // Arquivo pré-existe - Lê linha da numeração e checa se é numérico
                try
                {
                    string strLinha;

                    // Encoding.Default reads the file with the system's default code page. The
                    // using block closes the file before the value is returned.
                    using (StreamReader objReader = new StreamReader(ArquivoNumeroNF, Encoding.Default))
                    {
                        strLinha = objReader.ReadLine();

                        // Testar se é numérico
                        if (UteisForms.IsNumeric(strLinha))
                        {
                            iUltimoNumeroNF = Convert.ToInt32(strLinha);
                        }
                    } // Fim da leitura do arquivo - Fecha objeto reader

                } // try
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            return iUltimoNumeroNF;
        }

        /// <summary>
        /// Builds the gridVendaCartao layout from eleven descriptors, following the same pattern as
        /// formataChequeProprio. al_colunasVendaCartao is cleared first, so each call after a
        /// rebind starts from an empty list.
        /// </summary>
        private void formataVendaCartao()
        {
            al_colunasVendaCartao.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            // Only Id. Bandeira, NSU, Data Vencimento, Valor Parcela and Valor Venda leave
            // InvisivelColuna empty; the other six descriptors carry "x".
            formataColunaDataGrid.NomeColuna = "Código"; formataColunaDataGrid.TamanhoColuna = "100"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = "x"; formataColunaDataGrid.TravarColuna = ""; formataColunaDataGrid.AlinharColuna = "";
            al_colunasVendaCartao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Bandeira"; formataColunaDataGrid.TamanhoColuna = "100"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = ""; formataColunaDataGrid.TravarColuna = "x"; formataColunaDataGrid.AlinharColuna = "x";
            al_colunasVendaCartao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "NSU"; formataColunaDataGrid.TamanhoColuna = "100"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = ""; formataColunaDataGrid.TravarColuna = "x"; formataColunaDataGrid.AlinharColuna = "x";
            al_colunasVendaCartao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Nf. Saida"; formataColunaDataGrid.TamanhoColuna = "60"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = "x"; formataColunaDataGrid.TravarColuna = ""; formataColunaDataGrid.AlinharColuna = "";
            al_colunasVendaCartao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Vencimento"; formataColunaDataGrid.TamanhoColuna = "70"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = ""; formataColunaDataGrid.TravarColuna = "x"; formataColunaDataGrid.AlinharColuna = "x";
            al_colunasVendaCartao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Data Baixa"; formataColunaDataGrid.TamanhoColuna = "100"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = "x"; formataColunaDataGrid.TravarColuna = "x"; formataColunaDataGrid.AlinharColuna = "x";
            al_colunasVendaCartao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Parcela"; formataColunaDataGrid.TamanhoColuna = "80"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = ""; formataColunaDataGrid.TravarColuna = "x"; formataColunaDataGrid.AlinharColuna = "x";
            al_colunasVendaCartao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Venda"; formataColunaDataGrid.TamanhoColuna = "80"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = ""; formataColunaDataGrid.TravarColuna = "x"; formataColunaDataGrid.AlinharColuna = "x";
            al_colunasVendaCartao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Recebido"; formataColunaDataGrid.TamanhoColuna = "100"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = "x"; formataColunaDataGrid.TravarColuna = "x"; formataColunaDataGrid.AlinharColuna = "x";
            al_colunasVendaCartao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id Forma Pagamento"; formataColunaDataGrid.TamanhoColuna = "100"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = "x"; formataColunaDataGrid.TravarColuna = "x"; formataColunaDataGrid.AlinharColuna = "x";
            al_colunasVendaCartao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Cnpj"; formataColunaDataGrid.TamanhoColuna = "100"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = "x"; formataColunaDataGrid.TravarColuna = "x"; formataColunaDataGrid.AlinharColuna = "x";
            al_colunasVendaCartao.Add(formataColunaDataGrid);

            UteisForms.formataGrade1(gridVendaCartao, al_colunasVendaCartao);
        }

        /// <summary>
        /// Sums the value in the cell at index 8 of every grid row, converting each with
        /// Convert.ToDecimal; an empty grid gives 0. button1_Click uses this sum as the amount
        /// already entered before it adds another card. Because the column is chosen by position, a
        /// change in the order of the bound columns changes what is summed.
        /// </summary>
        private decimal TotalVendaCartao()
        {
            decimal total;
            total = 0;

            if (gridVendaCartao.Rows.Count > 0)
            {
                for (int i = 0; i <= gridVendaCartao.Rows.Count - 1; i++)
                {
                    total = total + Convert.ToDecimal(gridVendaCartao.Rows[i].Cells[8].Value);
                }
            }

            return total;
        }



        /// <summary>
        /// Passes the invoice id, "N" and null to NfSaidaDAO.AtualizaSincronizacao on a fresh
        /// connection. The start is logged only when ConfiguracaoSistema.ativar_log is "S". Errors
        /// are logged and shown but not rethrown, so the caller carries on.
        /// </summary>
        private void atualizaSincronizacao(int IdNotaFiscal)
        {
            try
            {
                if (ConfiguracaoSistema.ativar_log == "S")
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : Inicio :DadosNotaFiscal");
                }

                ConexaoSql conexaoSql = new ConexaoSql();

                using (SqlConnection conexao1 = conexaoSql.Open())
                {
                    NfSaidaDAO nfSaidaDAO = new NfSaidaDAO(conexao1);
                    nfSaidaDAO.AtualizaSincronizacao(IdNotaFiscal,"N", null);
                }

                conexaoSql.Close();
            }
            catch (Exception erro)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "DadosNotaFiscal    " + erro.Message);
                MessageBox.Show(" Erro :: " + erro.Message);
            }
        }

        /// <summary>
        /// Follows the same pattern as atualizaSincronizacao, calling AtualizaPromocao_scantech
        /// with the invoice id. A failure is reported to the operator but does not stop the caller.
        /// </summary>
        private void atualizaPromocaoScanTech(int IdNotaFiscal)
        {
            try
            {
                if (ConfiguracaoSistema.ativar_log == "S")
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "gerNFSaida : Inicio :atualizaPromocaoScanTech");
                }

                ConexaoSql conexaoSql = new ConexaoSql();

                using (SqlConnection conexao1 = conexaoSql.Open())
                {
                    NfSaidaDAO nfSaidaDAO = new NfSaidaDAO(conexao1);
                    nfSaidaDAO.AtualizaPromocao_scantech(IdNotaFiscal, null);
                }

                conexaoSql.Close();
            }
            catch (Exception erro)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "DadosNotaFiscal    " + erro.Message);
                MessageBox.Show(" Erro :: " + erro.Message);
            }
        }

        /// <summary>
        /// Stores the result of DadosCartao in the rmDadosCartao field for other code to read. If
        /// the query throws, the assignment never runs and the field keeps whatever it held before.
        /// </summary>
        private void buscaDadosCartao(int IdNfSaida, int IdFormaPagamento)
        {
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();

                using (SqlConnection conexao1 = conexaoSql.Open())
                {
                    VendaCartaoDAO validacaoCartaoDAO = new VendaCartaoDAO(conexao1);
                    rmDadosCartao = validacaoCartaoDAO.DadosCartao(IdNfSaida, IdFormaPagamento);
                }

                conexaoSql.Close();
            }
            catch (Exception erro)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "buscaDadosCartao    " + erro.Message);
                MessageBox.Show("Erro :  " + erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tabDadosFormaPagamento_Click(object sender, EventArgs e)
        {

        }

        private void botaoF1_Click(object sender, EventArgs e)
        {

        }

        private void btnVenda_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Writes the TEF data currently held in the static UteisTef members onto a TransacaoTef
        /// record with status "N"; that status is what the closing handler checks before offering
        /// to cancel. After logging, the error is rethrown, so the caller can stop its own flow
        /// when the write fails.
        /// </summary>
        private void gravaTransacao(decimal Valor, int Cupom)
        {
            try
            {

                using (SqlConnection conexao = new ConexaoSql().Open())
                {
                    TransacaoTefDAO tefDAO = new TransacaoTefDAO(conexao);
                    TransacaoTef reg = new TransacaoTef();

                    reg.NumCupom = Cupom;
                    reg.Valor = Valor;
                    reg.StatusTransacao = "N"; //Pendente
                    reg.CodModalidade = UteisTef.CodModalidade;
                    reg.TipoModalidade = UteisTef.TipoModalidade;
                    reg.CodRede = UteisTef.CodRede;
                    reg.CodBandeira = UteisTef.CodBandeira;
                    reg.NsuHost = UteisTef.NsuHost;
                    reg.Nsu = UteisTef.Nsu;
                    // A null CodAutorizacao is stored as an empty string.
                    if (UteisTef.CodAutorizacao != null)
                    {
                        reg.CodAutorizacao = UteisTef.CodAutorizacao;
                    }
                    else
                    {
                        reg.CodAutorizacao = "";
                    }
                    reg.NomeRede = UteisTef.NomeRede;
                    reg.DescontoCartao = UteisTef.DescontoCartao;
                    reg.ValorTransacao = UteisTef.ValorLiquido;
                    reg.IdFormaPagamento = 4; //Código Gerado pela aplicação (4 => Cartão de Crédito)
                    reg.ComprovanteCliente = UteisTef.ComprovanteCliente;
                    reg.ComprovanteEstabelecimento = UteisTef.ComprovanteEstabelecimento;
                    reg.IdTerminal = ConfigFrenteCaixa.IdTerminal;
                    // The record carries the form's IdTransacaoTef, which is the same field the
                    // closing handler uses to find the transaction again.
                    reg.IdTransacaoTef = IdTransacaoTef;

                    tefDAO.AtualizarRegistro(reg);
                }
            }
            catch (Exception Erro)
            {
                UteisForms.ArquivoLog(ArquivoMensagem, "gravaTransacao    " + Erro.Message);
                throw Erro;
            }
        }

        private void btnConfirmacaoPinPad_Click(object sender, EventArgs e)
        {

        }





        private void btnLeCartao_Click(object sender, EventArgs e)
        {

        }


        private void lblMensagemTef_TextChanged(object sender, EventArgs e)
        {

        }


        private void lblMensagemTef_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs as the form closes. It restores ConfigFrenteCaixa.ModeloNota from
        /// modelo_nota_original and deletes the terminal's temporary combo rows. Both steps happen
        /// before the TEF check, so they take effect even when the close is cancelled further down.
        /// </summary>
        private void FrmFechamentoCupom_FormClosing(object sender, FormClosingEventArgs e)
        {
            UteisForms.ArquivoLog(ArquivoMensagem, "FrmFechamentoCupom_FormClosing - entrou ");

            // Restaura modelo de nota original
            if (ConfigFrenteCaixa.ModeloNota != this.modelo_nota_original)
            {
                ConfigFrenteCaixa.ModeloNota = this.modelo_nota_original;
            }

            ApagaPromocaoComboTemp();
            ApagaPromocaoComboRateioTemp();

            UteisForms.ArquivoLog(ArquivoMensagem, "FrmFechamentoCupom_FormClosing - ApagaPromocaoComboRateioTemp() - apos ");

            // The TEF prompt applies only when a transaction id is recorded and
            // ConfigFrenteCaixa.GerouNota is "N".
            if (IdTransacaoTef != 0 && ConfigFrenteCaixa.GerouNota == "N")
            {
                string EstatusTransacao = "";
                try
                {
                  
                    ConexaoSql conexaoSql = new ConexaoSql();
                    using (SqlConnection conexao1 = conexaoSql.Open())
                    {
                        TransacaoTefDAO transacaoTefDAO = new TransacaoTefDAO(conexao1);
                        TransacaoTef rm = new TransacaoTef();
                        rm.IdTerminal = ConfigFrenteCaixa.IdTerminal;
                        rm = transacaoTefDAO.LocalizarRegistro(IdTransacaoTef);
                        if (rm != null)
                        {
                            EstatusTransacao = rm.StatusTransacao;
                        }
                    }

                    conexaoSql.Close();
                }
                catch (Exception erro)
                {

                    UteisForms.ArquivoLog(ArquivoMensagem, "FrmFechamentoCupom_FormClosing    " + erro.Message);
                    // If the lookup fails, EstatusTransacao stays empty, no prompt appears and the
                    // form closes.
                    MessageBox.Show("Erro :  " + erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }



                // Only status "N", the value gravaTransacao writes, leads to the prompt. Yes calls
                // FinalizaTef(0), which marks the terminal's pending transactions "C", and lets
                // the form close. No keeps the form open and sets UteisTef.TransacaoTefCancelado
                // to "N".
                if (EstatusTransacao == "N")
                {
                    if (MessageBox.Show("Existe uma transação TEF pré-aprovada. Deseja cancelar a transação TEF? ", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                    {
                        UteisForms.ArquivoLog(LogTef, "idTransacaoTEF = " + IdTransacaoTef.ToString() + "  ESC (USUARIO) - CANCELOU TRANSACAO ");
                        UteisForms.ArquivoLog(ArquivoMensagem, "idTransacaoTEF = " + IdTransacaoTef.ToString() + "  ESC (USUARIO) - CANCELOU TRANSACAO ");

                        FinalizaTef(0);
                        e.Cancel = false;
                    }
                    else
                    {
                        UteisTef.TransacaoTefCancelado = "N";
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Sends a confirm or cancel through clisitef.FinalizaTransacao for each pending
        /// transaction of this terminal and records the outcome. Comfirma 0 marks records "C"; 1
        /// marks them "F" and prints both receipts; any other value only calls FinalizaTransacao.
        /// Exceptions are only logged, so a failure ends the loop at that record without telling
        /// the operator or the caller.
        /// </summary>
        private void FinalizaTef(int Comfirma)
        {

            TimeSpan? HoraTransacao = null;
            DateTime? DataTransacao = null;

            new UteisForms();

            try
            {
                using (SqlConnection conexao = new ConexaoSql().Open())
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "Finaliza TEF : Entrou");

                    TransacaoTefDAO tefDAO = new TransacaoTefDAO(conexao);

                    foreach (TransacaoTef rm in tefDAO.TransacaoPendente(ConfigFrenteCaixa.IdTerminal))
                    {

                        int Cupom = rm.NumCupom;
                        HoraTransacao = rm.HoraTransacao;
                        DataTransacao = rm.DataTransacao;
                        // Calling ToString on an empty nullable gives "", so a record with no date
                        // or time passes an empty string to the formatting helpers.
                        string data = UteisForms.formataDataTef(DataTransacao.ToString());
                        string hora = UteisForms.formataHoraTef(HoraTransacao.ToString());

                        string _NumCupom = UteisForms.getCodigo(Cupom, 6);

                        // Each argument becomes ASCII bytes with an explicit '\0' appended,
                        // forming the null-terminated strings FinalizaTransacao receives. Any
                        // non-ASCII character turns into '?' during this conversion.
                        byte[] byteTransacao = System.Text.Encoding.ASCII.GetBytes(_NumCupom + '\0');
                        byte[] byteData = System.Text.Encoding.ASCII.GetBytes(data + '\0');
                        byte[] byteHora = System.Text.Encoding.ASCII.GetBytes(hora + '\0');

                        clisitef.FinalizaTransacao(Comfirma, byteTransacao, byteData, byteHora);

                        if (Comfirma == 0)
                        {
                            // The status is updated only after FinalizaTransacao returns; if that
                            // call throws, the record keeps its previous status.
                            atualizaStatus("C", rm.IdTransacaoTef, ConfigFrenteCaixa.IdTerminal);

                            UteisForms.ArquivoLog(LogTef, " Finaliza TEF : Atualiza Estatus C");
                            UteisForms.ArquivoLog(ArquivoMensagem, " Finaliza TEF : Atualiza Estatus C");
                        }
                        else if (Comfirma == 1)
                        {
                            atualizaStatus("F", rm.IdTransacaoTef, ConfigFrenteCaixa.IdTerminal);

                            UteisForms.ArquivoLog(LogTef, "Finaliza TEF : Atualiza Estatus F");
                            UteisForms.ArquivoLog(ArquivoMensagem, "Finaliza TEF : Atualiza Estatus F");

                            // Receipts are printed only on confirmation, after the record has been
                            // marked "F".
                            imprimeComprovanteTEF(rm.ComprovanteCliente, rm.ComprovanteEstabelecimento);

                            UteisForms.ArquivoLog(ArquivoMensagem, "imprimeComprovanteTEF(rm.ComprovanteCliente, rm.ComprovanteEstabelecimento)  - apos ");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                UteisForms.ArquivoLog(LogTef, "FinalizaTEF " + e.Message);
                UteisForms.ArquivoLog(ArquivoMensagem, "FinalizaTEF " + e.Message);
            }
        }

        /// <summary>
        /// Deletes this terminal's temporary combo-promotion rateio rows. Errors are only logged,
        /// so the closing handler goes on to the TEF check either way.
        /// </summary>
        private void ApagaPromocaoComboRateioTemp()
        {
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection conexao1 = conexaoSql.Open())
                {
                    ProdutoPromocaoComboDAO produtoPromocaoComboDAO = new ProdutoPromocaoComboDAO(conexao1);
                    produtoPromocaoComboDAO.ExcluirRegistroRateioTemp (ConfigFrenteCaixa.IdTerminal);
                }
            }
            catch (Exception erro)
            {

                UteisForms.ArquivoLog(ArquivoMensagem, "ApagaPromocaoComboRateioTemp()  " + erro.Message);
            }
        }

        /// <summary>
        /// Deletes this terminal's temporary combo-promotion rows. Like the rateio cleanup,
        /// failures are logged and not shown, so closing is never interrupted here.
        /// </summary>
        private void ApagaPromocaoComboTemp()
        {
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();

                using (SqlConnection conexao1 = conexaoSql.Open())
                {
                    ProdutoPromocaoComboDAO produtoPromocaoComboDAO = new ProdutoPromocaoComboDAO(conexao1);
                    produtoPromocaoComboDAO.ExcluirRegistroTemp(ConfigFrenteCaixa.IdTerminal);
                }

                conexaoSql.Close();
            }
            catch (Exception erro)
            {

                UteisForms.ArquivoLog(ArquivoMensagem, "ApagaPromocaoComboTemp()    " + erro.Message);
            }
        }

        private void lblSaldoRestante_Click(object sender, EventArgs e)
        {

        }
    }
}
