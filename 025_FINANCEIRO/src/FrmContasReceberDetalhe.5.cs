/*
 * Event handlers and helpers for the receivable-title detail form. The client and issuer lookups
 * open a modal search and read the chosen code back from the shared static
 * ConfiguracaoSistema.CodigoSelecionado. Editing a row of the selected-receipts grid recomputes
 * that row's totals and then the overall totals. Overdue rows of the open-titles grid become
 * interest-bearing documents for a collection letter. Editing a title and printing its boleto both
 * check permission first, and may ask another user to log in. After a change, each one reloads the
 * form by clearing and restoring the title id and reloading the client's open titles.
 */
using ACBrConfig;
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using MaskedNumber;
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace FINANCEIRO
{
    public partial class FrmContasReceberDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Opens the standard search dialog over people flagged as clients (tipo_cliente = 'S'),
        /// starting from the text in txtNome, and copies the chosen code into ctl_pessoa_id.
        /// </summary>
        private void carregaPesquisaCliente()
        {

            // Maps each search option label offered in the dialog to the value the dialog uses for
            // that option.
            Hashtable hstCombo = new Hashtable();
            hstCombo.Add("Código", "pessoa_id");
            hstCombo.Add("Nome", "nome_pessoa");
            hstCombo.Add("Razão Social", "Razão Social");

            UTEIS.FormataColunaDataGrid formataColunaDataGrid = null;
            // One format entry per result column, in the same order as the SELECT list. Widths are
            // passed as strings, and only the code column sets the alignment flag.
            List<UTEIS.FormataColunaDataGrid> listaFormatacao = new List<UTEIS.FormataColunaDataGrid>();

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "X";
            listaFormatacao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "130";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            listaFormatacao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Razão Social";
            formataColunaDataGrid.TamanhoColuna = "400";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            listaFormatacao.Add(formataColunaDataGrid);

            // The NOLOCK hint lets SQL Server read the table without taking shared locks, so rows
            // still being written may be seen.
            string SQlPesquisa = @" SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK)  WHERE tipo_cliente = 'S' ";
            // Shown modally, so the code below runs only after the dialog closes.
            FrmPesquisaPadrao pesquisa = new FrmPesquisaPadrao("FrmContasReceberDetalhe", "detalhe", hstCombo, txtNome.Text, "Nome", "pessoa", listaFormatacao, SQlPesquisa, "Nome", "nome_pessoa", 0, "R", "", true);
            pesquisa.ShowDialog();

            // The dialog returns its selection through the static CodigoSelecionado, which is
            // copied into the client field as is.
            ctl_pessoa_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_pessoa_id.Focus();
        }

        private void ctl_valor_documento_TextChanged(object sender, EventArgs e)
        {
      
        }

        /// <summary>
        /// Any finished cell edit recalculates the current row, whichever column was changed.
        /// </summary>
        private void gridRecebimentoSelecionado_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            calculaPagamento();
        }

        /// <summary>
        /// Recalculates the current row of the selected-receipts grid by column index: 5 value, 7
        /// surcharge, 8 title total, 9 discount, 10 total after discount, 11 amount received, 12
        /// amount still open. Example: value 100, surcharge 5, discount 10 gives 105 in column 8
        /// and 95 in column 10. Because the discount is above zero, column 11 becomes 95 and column
        /// 12 becomes 0. With no discount and 60 in column 11, column 10 is 105 and column 12 is
        /// 45. Null cells convert to 0.
        /// </summary>
        private void calculaPagamento()
        {

            decimal valorAberto = 0;
            decimal valorTotal = 0;

            decimal valor = Convert.ToDecimal(gridRecebimentoSelecionado.CurrentRow.Cells[5].Value);
            decimal acrescimo = Convert.ToDecimal(gridRecebimentoSelecionado.CurrentRow.Cells[7].Value);

            decimal valorTotalTitulo = valor + acrescimo;
            // Stores the total as text with two decimals; further down the same cell is assigned
            // the decimal value.
            gridRecebimentoSelecionado.CurrentRow.Cells[8].Value = valorTotalTitulo.ToString("####0.00");

            //captura o desconto
            decimal desconto = Convert.ToDecimal(gridRecebimentoSelecionado.CurrentRow.Cells[9].Value);
            decimal valor_desconto = Convert.ToDecimal(gridRecebimentoSelecionado.CurrentRow.Cells[11].Value);
            decimal valorOriginalRecebimento = Convert.ToDecimal(gridRecebimentoSelecionado.CurrentRow.Cells[5].Value);

         
            //calula o valor com o desconto
             valorTotal = valorTotalTitulo - desconto;

            //grava o valor com desconto na grid
            gridRecebimentoSelecionado.CurrentRow.Cells[8].Value = valorTotalTitulo;
            // Column 10 holds the title total minus the discount, before anything received is
            // taken off.
            gridRecebimentoSelecionado.CurrentRow.Cells[10].Value = valorTotal;

            // Any discount marks the row as fully received: the received amount is set to the
            // discounted total, so the open amount below becomes zero.
            if (desconto > 0)
            {
                gridRecebimentoSelecionado.CurrentRow.Cells[11].Value = valorTotal;
            }

            // Open amount is the discounted total minus whatever column 11 now holds.
            valorAberto = valorTotal - Convert.ToDecimal(gridRecebimentoSelecionado.CurrentRow.Cells[11].Value);
            gridRecebimentoSelecionado.CurrentRow.Cells[12].Value = valorAberto;

            // Refreshes the summary totals so they match the row just changed.
            TotalRecebimentoSelecionados();
        }

        private void label58_Click(object sender, EventArgs e)
        {

        }

        private void btnInformarValor_Click(object sender, EventArgs e)
        {
          


        }

        /// <summary>
        /// Forwards to the payment confirmation handler with null sender and args, so that handler
        /// must not depend on them.
        /// </summary>
        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            btnConfirmarPagamento_Click(null, null);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnRemoveLocalPagamento_Click(object sender, EventArgs e)
        {
            // Clears the payment location choice without changing the list items.
            txtLocalPagamentoSelecionados.SelectedIndex = -1;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Clears the bank account choice without changing the list items.
            txtContaBancariaPagamentoSelecionados.SelectedIndex = -1;
        }

        /// <summary>
        /// Only while no title id is loaded (a new entry), the typed value is copied to the
        /// document value and then to the current value. The current value copies from the document
        /// field, so the order of these two lines matters.
        /// </summary>
        private void ctl_valor_TextChanged(object sender, EventArgs e)
        {
            if (ctl_conta_pagar_receber_id.Text == "")
            {
                ctl_valor_documento.Text = ctl_valor.Text;
                ctl_valor_atual.Text = ctl_valor_documento.Text;
            }
        }

        /// <summary>
        /// Builds the list of open titles that are due for a collection letter. Each row of
        /// gridTitulosAbertos with a due date on or before the server date becomes a ListaDocumento
        /// with days late, simple interest and updated value. An exception on any row ends the loop
        /// and shows its message, but documents gathered before it are still returned.
        /// </summary>
        private ArrayList SelecionarDocumentosCartaCobranca()
        {
            ArrayList array = new ArrayList();
            try
            {
                // The server's date is the reference for lateness, not the local machine clock.
                DateTime dataServidor = UteisForms.DataServidor();

                foreach (DataGridViewRow row in gridTitulosAbertos.Rows)
                {

                    object conta_pagar_receber_id = row.Cells["conta_pagar_receber_id"].Value;
                    object numero_documento = row.Cells["numero_documento"].Value;
                    object data_vencimento = row.Cells["data_vencimento"].Value;
                    object data_emissao = row.Cells["data_emissao"].Value;
                    object valor_nominal = row.Cells["valor"].Value;

                    // These three start as null, and Convert turns null into 0, so discount,
                    // surcharge and the id derived from valor_pago are always zero here.
                    object valor_desconto = null;
                    object valor_acrescimo = null;
                    object valor_pago = null;
                    object vlr_atual = row.Cells["valor"].Value;

                    int idContaPagarReceber = Convert.ToInt32(conta_pagar_receber_id);
                    string numeroDocumento = numero_documento.ToString();
                    DateTime vencimento = Convert.ToDateTime(data_vencimento);
                    DateTime emissao = Convert.ToDateTime(data_emissao);
                    decimal valorNominal = Convert.ToDecimal(valor_nominal);
                    decimal descontoValor = Convert.ToDecimal(valor_desconto);
                    decimal acrescimoValor = Convert.ToDecimal(valor_acrescimo);
                    decimal valorPrestacao = Convert.ToDecimal(vlr_atual);
                    int pessoaId = Convert.ToInt32(valor_pago);

                    // Titles due today count as due; later ones are skipped.
                    if (vencimento <= dataServidor)
                    {

                        decimal valorAtual = 0, valorJuros = 0;
                        decimal taxaJuros = 0;

                        int dias = 0;

                        // The company's interest rate is divided by 30 below to get a daily rate.
                        taxaJuros = UteisForms.TaxaJuros(UteisEmpresa.IdEmpresa);
                        dias = UteisForms.Atraso(dataServidor, vencimento);
                        // Interest = value × (rate / 30) × days / 100, rounded to cents. Example:
                        // value 200, rate 3, 10 days late gives 200 × 0.1 × 10 / 100 = 2.00, so
                        // the current value is 202.00.
                        valorJuros = decimal.Round(valorPrestacao * (taxaJuros / 30) * dias / 100, 2);
                        valorAtual = valorPrestacao + valorJuros;

                        ListaDocumento documento = new ListaDocumento();
                        documento.NumeroDocumento = numeroDocumento;
                        documento.Emissao = emissao;
                        documento.Vencimento = vencimento;
                        // Both assignments read the same "valor" cell, so Valor holds that grid
                        // value either way.
                        documento.Valor = valorNominal;
                        documento.Valor = valorPrestacao;
                        documento.Atraso = dias;
                        // Already rounded when computed; rounding again leaves the value
                        // unchanged.
                        documento.Juros = decimal.Round(valorJuros, 2);
                        documento.ValorAtual = decimal.Round(valorAtual,2);

                        array.Add(documento);
                    }

                }

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return array;
        }

        private void btnCartaCobranca_Click(object sender, EventArgs e)
        {
            // Printing the collection letter only proceeds after the user confirms.
            if (MessageBox.Show("Deseja Imprmir a Carta de Cobrança ? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ImprimirCartaCobranca();
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // Opens the linked sales invoice only when a positive invoice id is present. A
            // non-numeric id would throw in the conversion.
            if (ctl_nf_saida_id.Text != "" && Convert.ToInt32(ctl_nf_saida_id.Text) > 0)
            {

                 MenuSistema.menuPrincipal("ESTOQUE.FrmNfSaidaDetalhe", ctl_nf_saida_id.Text, "RETAGUARDA");
            }

        }

        /// <summary>
        /// Opens the edit dialog for the loaded title. It does nothing if no title is loaded. Users
        /// other than ADMIN cannot edit a title that has a payment date. Without the
        /// editar_lancamento_financeiro permission, another user with that permission must log in.
        /// That user's login id is passed to the dialog, and the form reloads afterwards.
        /// </summary>
        private void btnEditar_Click(object sender, EventArgs e)
        {

            if (ctl_conta_pagar_receber_id.Text == "")
            {
                return;
            }

            // Only the user named exactly "ADMIN" can get past this check on a settled title.
            if (ConfigRetaguarda.NomeUsuario != "ADMIN")
            {
                // A valid payment date in the field is what marks the title as settled.
                if (UteisForms.IsDate(ctl_data_pagamento.Text))
                {
                    MessageBox.Show("Documento não pode ser alterado!\nDocumento já foi liquidado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }



            // Starts as the current login and is replaced by whoever authenticates in the login
            // prompt.
            int idLogin = ConfigRetaguarda.IdLogin;
            if (UteisForms.Permissoes("C", "editar_lancamento_financeiro", ConfigRetaguarda.IdLogin, "R") == false)
            {
                FrmLogin frmLogin = new FrmLogin();
                frmLogin.ShowDialog();
                // An empty login id means the prompt was closed without logging in, so the edit is
                // abandoned.
                if (frmLogin.txtIdLogin.Text == "")
                {
                    return;
                }

                idLogin = Convert.ToInt32(frmLogin.txtIdLogin.Text);
                // The user who logged in must hold the permission as well; a successful login
                // alone is not enough.
                if (UteisForms.Permissoes("C", "editar_lancamento_financeiro", idLogin,"R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a : Editar Lançamento Financeiro ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            string idConta = ctl_conta_pagar_receber_id.Text;

            FrmAlterarDadosFinanceiro frmAlterarDadosFinanceiro = new FrmAlterarDadosFinanceiro(Convert.ToInt32(ctl_conta_pagar_receber_id.Text), idLogin, "R");
            frmAlterarDadosFinanceiro.ShowDialog();
            // Blanking the id and setting it back makes the field raise TextChanged again, even
            // though the id is the same.
            ctl_conta_pagar_receber_id.Text = "";
            ctl_conta_pagar_receber_id.Text = idConta;
            // Reloads the client's open titles; this needs a numeric client id in ctl_pessoa_id.
            carregaTituloAberto(Convert.ToInt32(ctl_pessoa_id.Text));

        }

        private void ctl_cod_banco_TextChanged(object sender, EventArgs e)
        {

        }

        private void ctl_cod_banco_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets only digits, comma and backspace (character 8) through; any other key is marked
            // handled and dropped.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
                e.Handled = true;
        }

        private void ctl_cod_banco_Leave(object sender, EventArgs e)
        {

        }

        private void ctl_banco_id_TextChanged(object sender, EventArgs e)
        {
    
        }

        private void ctl_nome_banco_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Every change to the typed bank code starts a database lookup, so each keystroke runs one
        /// query.
        /// </summary>
        private void txtCodBanco_TextChanged(object sender, EventArgs e)
        {
            if (txtCodBanco.Text != "")
            {
                buscaBanco(txtCodBanco.Text);
            }
        }

        /// <summary>
        /// Looks up a bank by its numeric code and selects it in the txtBanco combo. If no bank
        /// matches, the first item is selected. Empty or non-numeric codes are ignored, and
        /// database errors are shown in a message box.
        /// </summary>
        private void buscaBanco(string CodBanco)
        {
            
            if ((!string.IsNullOrEmpty(CodBanco)))
            {

                if (!UteisForms.IsNumeric(CodBanco))
                {
                    return;
                }
                try
                {
                    ConexaoSql conexao = new ConexaoSql();
                    {
                        // The using block disposes the SqlConnection when it exits; conexao.Close
                        // is also called afterwards.
                        using (SqlConnection con = conexao.Open())
                        {
                            BancoDAO bancoDAO = new BancoDAO(con);
                            Banco banco = null;
                             banco = bancoDAO.RetornaIdBanco(CodBanco);

                            if (banco != null)
                            {

                                // Selects the combo item whose value equals the bank's id, not its
                                // code.
                                txtBanco.SelectedValue = banco.banco_id;
                            }
                            else
                            {
                                // Falls back to the first item when the code matches no bank; this
                                // throws, and is caught below, if the combo is empty.
                                txtBanco.SelectedIndex = 0;
                            }
                           
                        }
                    }
                    conexao.Close();
                }
                catch (Exception Ex)
                {
                    MessageBox.Show("Erro :  " + Ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        

        /// <summary>
        /// Prints the boleto for the loaded title. It refuses when the boleto is already marked
        /// printed or when no boleto bank account is configured. Without permission "A" on
        /// FrmGerenciadorBoleto, another user must log in. After a successful print it writes an
        /// audit entry under the effective login and reloads the form.
        /// </summary>
        private void btnImprimirBoletoIndividual_Click(object sender, EventArgs e)
        {
            if (BoletoImpresso == "S")
            {
                MessageBox.Show("Boleto já impresso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A bank account id of 0 means no account is configured for boletos.
            if (ConfiguracaoSistema.ContaBancariaIdBoleto == 0)
            {
                MessageBox.Show("Conta Bancaria não cadastrada!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }



            int idLogin = ConfigRetaguarda.IdLogin;
            if (UteisForms.Permissoes("A", "FrmGerenciadorBoleto", ConfigRetaguarda.IdLogin, "R") == false)
            {
                FrmLogin frmLogin = new FrmLogin();
                frmLogin.ShowDialog();
                if (frmLogin.txtIdLogin.Text == "")
                {
                    return;
                }

                idLogin = Convert.ToInt32(frmLogin.txtIdLogin.Text);
                if (UteisForms.Permissoes("A", "FrmGerenciadorBoleto", idLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a : Editar Lançamento Financeiro ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }


            // Prints in mode "I" for the current title id using the configured account; the result
            // is true or false.
            bool resultado = new UtilBoleto().ImprimeBoleto(ConfiguracaoSistema.ContaBancariaIdBoleto, ctl_conta_pagar_receber_id.Text, "I");
            if (resultado == true)
            {
                MessageBox.Show("Boletos impresso com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The audit entry records the login that passed the permission check, which may be
                // the one from the login prompt, plus the title id and document number.
                AuditoriaDAO.InsereRegistro(idLogin, UteisForms.DataServidor(), "Boleto", "Imprimiu o boleto do contas a receber: " + ctl_conta_pagar_receber_id.Text + " documento nº : " + ctl_numero_documento.Text, this.Name, "1", UteisEmpresa.IdEmpresa, null);

                string idConta = ctl_conta_pagar_receber_id.Text;
                // Clearing and restoring the id raises TextChanged again so the form reloads after
                // printing, in the same way as after an edit.
                ctl_conta_pagar_receber_id.Text = "";
                ctl_conta_pagar_receber_id.Text = idConta;
                carregaTituloAberto(Convert.ToInt32(ctl_pessoa_id.Text));
            }
            else
            {
                MessageBox.Show("Não foi possível gerar o(s) boleto(s)!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each value change applies the day/month/year display format to the picker.
        /// </summary>
        private void ctl_data_vencimento_ValueChanged(object sender, EventArgs e)
        {
            this.ctl_data_vencimento.Format = DateTimePickerFormat.Custom;
            this.ctl_data_vencimento.CustomFormat = "dd/MM/yyyy";
        }

        private void ctl_data_emissao_ValueChanged(object sender, EventArgs e)
        {

            // Applies the same day/month/year format as the due-date picker.
            this.ctl_data_emissao.Format = DateTimePickerFormat.Custom;
            this.ctl_data_emissao.CustomFormat = "dd/MM/yyyy";

        }

        private void ctl_pessoa_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key filter as the bank code field: digits, comma and backspace only.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
                e.Handled = true;
        }

        /// <summary>
        /// Loads the settings of the chosen payment form. Any exception is ignored, such as an
        /// invalid cast when SelectedValue is not yet an int while the combo is still being bound.
        /// </summary>
        private void txtFormaSelecionados_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                if (txtFormaSelecionados.SelectedValue != null)
                {
                    LocalizarFormaPagamento((int)txtFormaSelecionados.SelectedValue);
                }

            }
            catch (Exception)
            {
                
                
            }
        }

        private void txtEmitente_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 always opens the issuer search.
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaEmitente();
            }
         
            // Enter opens the search only when no issuer code has been chosen yet.
            if (e.KeyCode == Keys.Enter)
            {
                if (txtCodEmitente.Text == "")
                {
                    carregaPesquisaEmitente();
                }
            }

        }


        /// <summary>
        /// Same search as the client lookup, but filtered to people flagged as issuers
        /// (tipo_emitente = 'S') and starting from txtEmitente. The chosen code goes to
        /// txtCodEmitente and focus returns to the issuer name.
        /// </summary>
        private void carregaPesquisaEmitente()
        {

            Hashtable hstCombo = new Hashtable();
            hstCombo.Add("Código", "pessoa_id");
            hstCombo.Add("Nome", "nome_pessoa");
            hstCombo.Add("Razão Social", "Razão Social");

            UTEIS.FormataColunaDataGrid formataColunaDataGrid = null;
            List<UTEIS.FormataColunaDataGrid> listaFormatacao = new List<UTEIS.FormataColunaDataGrid>();

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "X";
            listaFormatacao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "130";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            listaFormatacao.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Razão Social";
            formataColunaDataGrid.TamanhoColuna = "400";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            listaFormatacao.Add(formataColunaDataGrid);

            // Returns the same three columns as the client search, so the shared column formats
            // line up by position.
            string SQlPesquisa = @" SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK) WHERE tipo_emitente = 'S'  ";
            FrmPesquisaPadrao pesquisa = new FrmPesquisaPadrao("FrmContasReceberDetalhe", "detalhe", hstCombo, txtEmitente.Text, "Nome", "pessoa", listaFormatacao, SQlPesquisa, "Nome", "nome_pessoa", 0, "R", "", true);
            pesquisa.ShowDialog();

            txtCodEmitente.Text = ConfiguracaoSistema.CodigoSelecionado;
            txtEmitente.Focus();
        }

        private void pictureBox5_Click(object sender, EventArgs e)
        {
            // An empty client id shows a message. An id of 0 or less does nothing, and a positive
            // id opens the person detail form.
            if (ctl_pessoa_id.Text != "")
            {
                if (Convert.ToInt32(ctl_pessoa_id.Text) > 0)
                {
                    MenuSistema.menuPrincipal("FORMSPADRAO.FrmPessoaDetalhe", ctl_pessoa_id.Text, "RETAGUARDA");
                }
            }
            else
            {
                MessageBox.Show("Por favor selecione o cliente!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnReimpressaoRecibo_Click(object sender, EventArgs e)
        {

            if (MessageBox.Show("Deseja Reimprimir comprovante de Recebimento ? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Reprinting only runs when something has been paid; with a paid value of zero,
                // confirming does nothing.
                if (ctl_valor_pago.Value > 0)
                {
                    ReimprimeImprimeRecibo();
                }
            }



        }

        private void btnSair_Click_1(object sender, EventArgs e)
        {

        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {

        }

        #region Windows Form Designer generated code  

        /// <summary>  
        /// Clean up any resources being used.  
        /// </summary>  
        protected override void Dispose(bool disposing)
        {
            // Designer cleanup: frees the components container when disposing, before the base
            // class cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
