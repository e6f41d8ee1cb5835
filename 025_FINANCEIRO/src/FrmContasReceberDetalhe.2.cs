/*
 * Configures and drives the accounts-receivable detail form. It builds column layouts for the
 * selected-receipts grid and the open-titles grid, and spreads a paid amount across the selected
 * receipt rows. It also loads lookup combos from database tables, finds a person and lists that
 * person's open titles, and saves a receivable record built from the form's controls through
 * `bll`. The methods share form-level state: the reused `formataColunaDataGrid` holder, the column
 * lists, `bll`, and static lists on `ContaPagarReceberDAO` that are cleared when the form closes.
 * `LimpaCampos` fixes the reset order: clear the boxes, reload titles, re-enable fields, then set
 * default dates.
 */
using System;
using System.Windows.Forms;
using DAO;
using POJOS;
using UTEIS;
using FORMSPADRAO;
using RELATORIOS;
using PDV;

namespace FINANCEIRO
{
    public partial class FrmContasReceberDetalhe : FrmCadPadraoDetalhes
    {        
        //Metodos       
        #region void formaRecebimentoSelecionado()
        private void formaRecebimentoSelecionado()
        {            
            // Builds the column layout for `gridRecebimentoSelecionado` and applies it at the end.
            // The list is emptied first so that calling this again does not append a second set of
            // columns. The entries are added in this order: Id. Receber, Nº Documento, Nome,
            // Vencimento, Valor Doc., Valor, Atraso, Juros, Valor Atual, Valor desconto, Valor
            // Líquido, Valor Pago, Saldo, Id Pessoa.
            al_colunasRecebimentoSelecionado.Clear();
            //id receber
            formataColunaDataGrid = new FormataColunaDataGrid();
            // Each column gets a fresh `FormataColunaDataGrid` because the list stores references.
            // Reusing one instance would make every entry the same object, and every column would
            // end up with the last settings written.
            formataColunaDataGrid.NomeColuna = "Id. Receber";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            // An "x" in a flag turns it on and an empty string leaves it off. Here the Id. Receber
            // column is flagged invisible, as are Valor Doc. and Id Pessoa below.
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            //numero documento
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nº Documento";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            //nome pessoa
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);
            //dt_vencimento 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Vencimento";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            //valor 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Doc.";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            //valor 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor";
            formataColunaDataGrid.TamanhoColuna = "90";
            // `"N2"` is the standard .NET numeric format: two decimals with group separators, so
            // 1234.5 shows as "1,234.50" under an en-US culture. The separators follow the current
            // culture.
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            //atraso
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atraso";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            //juros 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Juros";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            //valor_atual 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Atual";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            // valor_desconto 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor desconto";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            // Valor desconto and Valor Pago are the only columns in this list whose `TravarColuna`
            // flag is left empty. Every other column gets "x".
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            //valor liquido 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Líquido";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);


            //valor pago 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Pago";
            formataColunaDataGrid.TamanhoColuna = "90";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            //valor saldo 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Saldo";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);


            //pessoaId 
             formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id Pessoa";
            formataColunaDataGrid.TamanhoColuna = "70";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasRecebimentoSelecionado.Add(formataColunaDataGrid);

            // The finished list is handed to `UteisForms.formataGrade2` together with the grid, so
            // the layout only takes effect after all entries have been added.
            UteisForms.formataGrade2(this.gridRecebimentoSelecionado, al_colunasRecebimentoSelecionado);
        }
        #endregion
        #region void RatearValorPago()
        /// <summary>
        /// Walks the selected rows in grid order and hands out `valorpago` until it runs out. Each
        /// row's share goes to cell 11 and what the row still owes goes to cell 12. Example with
        /// 150 paid over rows whose base is 100, 100 and 80: row one gets 100 and owes 0, row two
        /// gets 50 and owes 50, row three gets 0 and owes 80.
        /// </summary>
        private void RatearValorPago(decimal valorpago)
        {
            decimal valorTotalPago = valorpago;
            decimal valorMovimentado=0;
            decimal valorAntesMov=0;
            foreach (DataGridViewRow dgvr in gridRecebimentoSelecionado.Rows)
            {                
                // Cells are addressed by position, so reordering the grid's columns changes which
                // values are read and written. A null cell value converts to 0 through
                // `Convert.ToDecimal(object)`.
                decimal vatual = Convert.ToDecimal(dgvr.Cells[8].Value);//Valor atual                
                decimal juro = Convert.ToDecimal(dgvr.Cells[9].Value);//Valor Juro
                // The row's base amount is cell 8 minus cell 9. The comparison below uses this
                // base and so do `valorAntesMov` and `valorMovimentado`.
                vatual = vatual - juro;
                decimal valorSaldoTitulo = vatual;
                // If the remaining payment exceeds the row's base, the whole base is covered and
                // the excess carries to the next row. Otherwise the row takes all that is left and
                // later rows get 0.
                if (valorTotalPago > valorSaldoTitulo)
                {
                    valorTotalPago = valorTotalPago - valorSaldoTitulo;
                }
                else
                {
                    valorSaldoTitulo = valorTotalPago;
                    valorTotalPago = 0;
                }
                //define o valor atual antes da mov.
                if ( valorpago ==0 )
                {                    
                    valorAntesMov=0;
                    valorMovimentado = 0;
                }
                else
                {
                    valorAntesMov = vatual;
                    valorMovimentado = vatual - valorSaldoTitulo;
                }
                if (valorMovimentado  < 0)
                {
                    valorMovimentado = 0;
                    valorSaldoTitulo = valorAntesMov;
                    dgvr.Cells[11].Value = valorSaldoTitulo;
                }
                // Both cells get the amounts rounded to two decimals.
                dgvr.Cells[11].Value = decimal.Round(valorSaldoTitulo, 2);
                dgvr.Cells[12].Value = decimal.Round(valorMovimentado, 2);//Valor Saldo
                
            }
            // Runs once after the loop, so it sees every row's updated cells 11 and 12.
            TotalRecebimentoSelecionados();
        }
        #endregion

        #region void TravaDestravaCampos()
        /// <summary>
        /// Locks the main title fields when `ctl_conta_pagar_receber_id` holds an id, and unlocks
        /// them when it is empty. `ctl_valor_atual` is only touched by the locking branch; the else
        /// branch leaves its state as it is.
        /// </summary>
        private void TravaDestravaCampos()
        {
            if (this.ctl_conta_pagar_receber_id.Text != "")
            {
                this.ctl_pessoa_id.Enabled = false;
                this.txtNome.Enabled = false;
                this.ctl_tipo_documento_id.Enabled = false;
                this.ctl_numero_documento.Enabled = false;
                this.ctl_data_emissao.Enabled = false;
                this.ctl_data_vencimento.Enabled = false;
                this.ctl_valor_documento.Enabled = false;
                this.ctl_observacao.Enabled = false;
                this.ctl_valor_atual.Enabled = false;                
            }
            else
            {
                this.ctl_pessoa_id.Enabled = true;
                this.txtNome.Enabled = true;
                this.ctl_tipo_documento_id.Enabled = true;
                this.ctl_numero_documento.Enabled = true;
                this.ctl_data_emissao.Enabled = true;
                this.ctl_data_vencimento.Enabled = true;
                this.ctl_valor_documento.Enabled = true;
                this.ctl_observacao.Enabled = true;
            }
        }
        #endregion
        #region carregaCombo
        /// <summary>
        /// Fills the six lookup combos from their tables through `UteisForms`, assigning each
        /// returned combo back to its field. Selections are then cleared depending on whether the
        /// record is new or whether a payment date is present.
        /// </summary>
        private void carregaCombo()
        {

            // `(NOLOCK)` is a SQL Server table hint that reads without taking shared locks. The
            // list can therefore include rows from transactions that have not committed yet.
            this.ctl_tipo_documento_id = UteisForms.carregaCombo(" SELECT tipo_documento_id , nome_tipo_documento " + 
                                                               "  FROM tipo_documento (NOLOCK) ",
                                                                this.ctl_tipo_documento_id, "tipo_documento_id", "nome_tipo_documento");
            // When there is no record id, the first item that loading may have selected is
            // removed. This leaves the combo blank for a new title.
            if (this.ctl_conta_pagar_receber_id.Text == "")
            {
                this.ctl_tipo_documento_id.SelectedIndex = -1;
            }

            //carrega combo centro receita
            ctl_centro_receita_id = UteisForms.carregaCombo(" select  "+ 
                                                                "centro_receita_id , "+ 
                                                                "nome_centro_receita "+
                                                                "from centro_receita (NOLOCK) ",
                this.ctl_centro_receita_id, "centro_receita_id", "nome_centro_receita");
            if (this.ctl_conta_pagar_receber_id.Text == "")
            {
                this.ctl_centro_receita_id.SelectedIndex = -1;
            }

            //carrega combo Plano Conta
            this.ctl_plano_conta_id = UteisForms.carregaCombo_standart(" SELECT plano_conta_id, descricao_conta  FROM plano_conta (NOLOCK) WHERE inativo = 'N' AND tipo_conta = 'A'"+
                                                                       "  ORDER BY descricao_conta ", 
                                                                        this.ctl_plano_conta_id, "plano_conta_id", "descricao_conta");
            if (this.ctl_conta_pagar_receber_id.Text == "")
            {
                this.ctl_plano_conta_id.SelectedIndex = -1;
            }
            //carrega combo conta bancaria
            this.ctl_conta_bancaria_id = UteisForms.carregaCombo("SELECT conta_bancaria_id, numero_conta "
                                                                + " FROM conta_bancaria (NOLOCK) ",
                                                                this.ctl_conta_bancaria_id, "conta_bancaria_id", "numero_conta");
            // The bank-account, payment-place and payment-form combos are blanked whenever
            // `ctl_data_pagamento` does not parse as a date. They keep a selection only when a
            // payment date is filled in.
            if (UteisForms.IsDate(this.ctl_data_pagamento.Text) == false)
            {
                this.ctl_conta_bancaria_id.SelectedIndex = -1;
            }

            //carrega combo local pagamento
            this.ctl_local_pagamento_id = UteisForms.carregaCombo(" SELECT local_pagamento_id , nome_local_pagamento  FROM local_pagamento (NOLOCK) ",
                                                                  this.ctl_local_pagamento_id, "local_pagamento_id", "nome_local_pagamento");
            if (UteisForms.IsDate(this.ctl_data_pagamento.Text) == false)
            {
                this.ctl_local_pagamento_id.SelectedIndex = -1;
            }

            //carrega combo forma pagamento
            this.ctl_forma_pagamento_id = UteisForms.carregaCombo(" SELECT forma_pagamento_id , nome_forma_pagamento" + 
                                                                "  FROM forma_pagamento (NOLOCK) ", 
                                                                this.ctl_forma_pagamento_id, "forma_pagamento_id", "nome_forma_pagamento");
            if (UteisForms.IsDate(this.ctl_data_pagamento.Text) == false)
            {
                this.ctl_forma_pagamento_id.SelectedIndex = -1;
            }
        }
        #endregion 
       
        #region eventos
        #region evento activated
        private void FrmContasReceberDetalhe_Activated(object sender, EventArgs e)
        {
        }
        #endregion      
        #region txtCodPessoa_TextChanged
        /// <summary>
        /// Fires on every change to `ctl_pessoa_id`, so typing a multi-digit code triggers one
        /// lookup per keystroke. An empty box skips the lookup.
        /// </summary>
        private void txtCodPessoa_TextChanged(object sender, EventArgs e)
        {
            if (this.ctl_pessoa_id.Text != "")
            {
                this.buscaPessoa(this.ctl_pessoa_id.Text, "");
            }
        }
        #endregion      

        #region private void buscaPessoa(string IdPessoa,string Selecionados)
        /// <summary>
        /// Looks the person up through `bll` with "tipo_cliente". An empty `Selecionados` means the
        /// main customer: the name goes to `txtNome` and that person's open titles are loaded and
        /// the grid formatted. Any other value only fills `txtEmitente`. A lookup error is shown in
        /// a message box instead of propagating.
        /// </summary>
        private void buscaPessoa(string IdPessoa,string Selecionados)
        {
            try
            {
                PessoaDAO pessoaDao = new PessoaDAO(conn);
                Pessoa pojoPessoa = null;

                pojoPessoa = bll.LocalizarPessoa(IdPessoa, "tipo_cliente");
                if (pojoPessoa != null)
                {
                    if (Selecionados == "")
                    {
                        this.txtNome.Text = pojoPessoa.nome_pessoa;
                        this.carregaTituloAberto(pojoPessoa.pessoa_id);
                        this.formataTituloAberto();
                    }
                    else
                    {
                        this.txtEmitente.Text = pojoPessoa.nome_pessoa;
                    }
                }
                else
                {
                    // When no person is found, both name boxes are emptied, whichever one was
                    // being filled. The open-titles grid is left as it was.
                    this.txtNome.Text = "";
                    this.txtEmitente.Text = "";
                }
            }
            catch (Exception erroDAO)
            {
                MessageBox.Show(erroDAO.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region private void buscaPessoaCobranca(string IdPessoa)
        /// <summary>
        /// Fills the billing fields from the person's address and contact. The street and number
        /// are joined as "street, number" and the commercial and mobile phones are joined with a
        /// space. If the person is not found, the billing fields keep their previous values.
        /// </summary>
        private void buscaPessoaCobranca(string IdPessoa)
        {
            try
            {
                PessoaDAO pessoaDao = new PessoaDAO(conn);
                Pessoa pojoPessoa = null;

                pojoPessoa = bll.LocalizarPessoa(IdPessoa, "tipo_cliente");
                if (pojoPessoa != null)
                {
                    this.EnderecoCobranca = pojoPessoa.EnderecoPessoa.logradouro + ", " + pojoPessoa.EnderecoPessoa.numero;
                    this.BairroCobranca = pojoPessoa.EnderecoPessoa.bairro;
                    this.CidadeCobranca = pojoPessoa.EnderecoPessoa.Cidade;
                    this.EstadoCobranca = pojoPessoa.EnderecoPessoa.Estado;
                    this.CepCobranca = pojoPessoa.EnderecoPessoa.cep;
                    this.TelefoneCobranca = pojoPessoa.ContatoPessoa.telefone_comercial + " " + pojoPessoa.ContatoPessoa.telefone_celular;
                }
            }
            catch (Exception erroDAO)
            {
                MessageBox.Show(erroDAO.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region private void carregaDadosEmitente(int IdEmitente,string Conta)
        /// <summary>
        /// Fetches the issuer's bank, branch and account through `bll` from the issuer id and
        /// account text. The bank combo is set by value, so it shows an item only if `banco_id`
        /// matches one of its values. A null result leaves the three controls unchanged.
        /// </summary>
        private void carregaDadosEmitente(int IdEmitente,string Conta)
        {
            try
            {
                ContaPagarReceber pojoContaPagarReceber = null;
                pojoContaPagarReceber = this.bll.LocalizarEmitente(IdEmitente, Conta);
                if (pojoContaPagarReceber != null)
                {
                    this.txtBanco.SelectedValue = pojoContaPagarReceber.banco_id;
                    this.txtAgencia.Text = pojoContaPagarReceber.agencia;
                    this.txtContaEmitente.Text = pojoContaPagarReceber.conta_emitente;
                }

            } catch (Exception erroDAO)
            {
                MessageBox.Show(erroDAO.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region private void carregaTituloAberto(int IdPessoa)
        private void carregaTituloAberto(int IdPessoa)
        {
            try
            {                
                // The grid binds straight to whatever `bll.CarregaTituloAberto` returns for this
                // person and this form's `Name`; `LimpaCampos` calls this with -1.
                this.gridTitulosAbertos.DataSource = this.bll.CarregaTituloAberto(IdPessoa, this.Name);               
            }
            catch (Exception erroDAO)
            {
                MessageBox.Show(erroDAO.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Sits outside the try, so the total is recomputed even when loading failed. In that
            // case it reflects the rows the grid still holds.
            this.txtTotalAberto.Text = Total().ToString();
        }
        #endregion
        #region private decimal Total()
        /// <summary>
        /// Adds the "valor" cell of every row in `gridTitulosAbertos`, with a null cell counting as
        /// 0. For example, rows of 10.50 and 4.50 give 15.00, and an empty grid gives 0.
        /// </summary>
        private decimal Total()
        {
            decimal soma = 0;
            foreach (object dr in this.gridTitulosAbertos.Rows)
            {
                object valor_da_coluna = ((DataGridViewRow)dr).Cells["valor"].Value;
                soma = soma + Convert.ToDecimal(valor_da_coluna);
            }
            return soma;
        }
        #endregion
        #region private void formataTituloAberto()
        /// <summary>
        /// Builds and applies the open-titles layout in this order: X, Id. Pagar (hidden), Nº
        /// Documento, Emissão, Vencimento, Valor Doc., Pagamento, Valor Pago, Tipo Documento,
        /// Observação. The list is cleared first so that calling this again does not duplicate
        /// columns.
        /// </summary>
        private void formataTituloAberto()
        {         
            this.al_colunasTitulosAbertos.Clear();
            //seleção
            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            // The leading "X" column uses the separate `formataColunaDataGridPesquisa` holder. It
            // is the only column in this layout with both the invisible and lock flags left empty.
            this.formataColunaDataGridPesquisa.NomeColuna = "X";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "30";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasTitulosAbertos.Add(this.formataColunaDataGridPesquisa);

            //contas_pagar_receber_Id
            this.formataColunaDataGrid = new FormataColunaDataGrid();
            this.formataColunaDataGrid.NomeColuna = "Id. Pagar";
            this.formataColunaDataGrid.TamanhoColuna = "100";
            this.formataColunaDataGrid.FormatoColuna = "";
            this.formataColunaDataGrid.InvisivelColuna = "x";
            this.formataColunaDataGrid.TravarColuna = "x";
            this.formataColunaDataGrid.AlinharColuna = "";
            this.al_colunasTitulosAbertos.Add(this.formataColunaDataGrid);

            //numero documento
            this.formataColunaDataGrid = new FormataColunaDataGrid();
            this.formataColunaDataGrid.NomeColuna = "Nº Documento";
            this.formataColunaDataGrid.TamanhoColuna = "100";
            this.formataColunaDataGrid.FormatoColuna = "";
            this.formataColunaDataGrid.InvisivelColuna = "";
            this.formataColunaDataGrid.TravarColuna = "x";
            this.formataColunaDataGrid.AlinharColuna = "";
            al_colunasTitulosAbertos.Add(formataColunaDataGrid);

            //data emissão
            this.formataColunaDataGrid = new FormataColunaDataGrid();
            this.formataColunaDataGrid.NomeColuna = "Emissão";
            this.formataColunaDataGrid.TamanhoColuna = "100";
            this.formataColunaDataGrid.FormatoColuna = "";
            this.formataColunaDataGrid.InvisivelColuna = "";
            this.formataColunaDataGrid.TravarColuna = "x";
            this.formataColunaDataGrid.AlinharColuna = "";
            al_colunasTitulosAbertos.Add(formataColunaDataGrid);

            //dt_vencimento 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Vencimento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasTitulosAbertos.Add(formataColunaDataGrid);

            //valor 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Valor Doc.";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasTitulosAbertos.Add(formataColunaDataGrid);
                         
            // data_pagamento 
            this.formataColunaDataGrid = new FormataColunaDataGrid();
            this.formataColunaDataGrid.NomeColuna = "Pagamento";
            this.formataColunaDataGrid.TamanhoColuna = "100";
            this.formataColunaDataGrid.FormatoColuna = "";
            this.formataColunaDataGrid.InvisivelColuna = "";
            this.formataColunaDataGrid.TravarColuna = "x";
            this.formataColunaDataGrid.AlinharColuna = "";
            al_colunasTitulosAbertos.Add(formataColunaDataGrid);

            //valor_pago 
            this.formataColunaDataGrid = new FormataColunaDataGrid();
            this.formataColunaDataGrid.NomeColuna = "Valor Pago";
            this.formataColunaDataGrid.TamanhoColuna = "100";
            this.formataColunaDataGrid.FormatoColuna = "";
            this.formataColunaDataGrid.InvisivelColuna = "";
            this.formataColunaDataGrid.TravarColuna = "x";
            this.formataColunaDataGrid.AlinharColuna = "";
            al_colunasTitulosAbertos.Add(formataColunaDataGrid);

            // tipo_documento 
            this.formataColunaDataGrid = new FormataColunaDataGrid();
            this.formataColunaDataGrid.NomeColuna = "Tipo Documento";
            this.formataColunaDataGrid.TamanhoColuna = "200";
            this.formataColunaDataGrid.FormatoColuna = "";
            this.formataColunaDataGrid.InvisivelColuna = "";
            this.formataColunaDataGrid.TravarColuna = "x";
            this.formataColunaDataGrid.AlinharColuna = "";
            al_colunasTitulosAbertos.Add(formataColunaDataGrid);

            // observacao 
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observação";
            formataColunaDataGrid.TamanhoColuna = "400";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasTitulosAbertos.Add(formataColunaDataGrid);

          
            //formata a grade títulos em aberto
            UteisForms.formataGrade1(gridTitulosAbertos, al_colunasTitulosAbertos);

        }
        #endregion
        #region private void gridTitulosAbertos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        private void gridTitulosAbertos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            
        }
        #endregion
        #region private void btnNovo_Click(object sender, EventArgs e)
        private void btnNovo_Click(object sender, EventArgs e)
        {
            this.LimpaCampos();
        }
        #endregion

        #region void LimpaCampos()
        /// <summary>
        /// Resets the form for a new title. `TravaDestravaCampos` runs after the boxes are cleared,
        /// so it decides from the cleared id box. The dates are then set to the server's date
        /// rather than the local clock.
        /// </summary>
        private void LimpaCampos()
        {
            UteisForms.limparTextBoxes(this);
            this.ctl_pessoa_id.Focus();
            // Loading with id -1 also refreshes `txtTotalAberto` through `Total`. The grid's data
            // source is then set to null a few steps later.
            carregaTituloAberto(-1);
            this.TravaDestravaCampos();
            this.ctl_data_emissao.Value = UteisForms.DataServidor();
            this.ctl_data_vencimento.Value = UteisForms.DataServidor();
            this.gridTitulosAbertos.DataSource = null;
            // Clears shared state outside this form: the static `Lista` on `FrmGeraBoletoCarne`
            // and this form's `listaReceber`. Receivables from the previous title are therefore
            // not carried into the next one.
            FrmGeraBoletoCarne.Lista = null;
            this.listaReceber.Clear();
        }
        #endregion
        #region private void btnSalvar_Click(object sender, EventArgs e)
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // A title with a valid payment date counts as settled and is never saved from here.
            if (UteisForms.IsDate(this.ctl_data_pagamento.Text))
            {
                MessageBox.Show("Documento não pode ser alterado!\nDocumento já foi liquidado.", "Aviso",MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // A title linked to an outgoing invoice (`ctl_nf_saida_id` above 0) is also refused.
            // An empty box skips the conversion because of the short-circuit `&&`.
            if (this.ctl_nf_saida_id.Text!="" && Convert.ToInt32(this.ctl_nf_saida_id.Text ) >0)
            {
                MessageBox.Show("Documento não pode ser alterado!\nLançamento originado de uma nota fiscal.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (MessageBox.Show("Deseja gerar  um título a receber? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The form is cleared only when the save reports success. On failure the entered
                // data stays for correction.
                if (geraContasPagar())
                {
                    LimpaCampos();
                }
            }
        }
        #endregion
        #region ValidaCampoObrigatorio
        private bool ValidaCampoObrigatorio()
        {
            // Starts as true and is only ever set to false, so every check below runs even after
            // an earlier one fails. Each group is looked up by name under `tabPagamento` inside
            // `Dados`, so those names must match the designer's control names.
            bool validado = true;
            //Data Vencimento
            if (UteisForms.IsDate(this.ctl_data_vencimento.Text) == false)
            {
                MessageBox.Show("Data de Vencimento inválida !", "Aviso",MessageBoxButtons.OK,MessageBoxIcon.Error);
                validado = false;
            }
            //aba pagamento
            if (UteisForms.campoObrigatorio(Dados.Controls["tabPagamento"].Controls["gbFornecedor"]) == false)
            {
                validado = false;
            }
            if (UteisForms.campoObrigatorio(Dados.Controls["tabPagamento"].Controls["gbNota"]) == false)
            {
                validado = false;
            }
            if (UteisForms.campoObrigatorio(Dados.Controls["tabPagamento"].Controls["gbDefinicoes"]) == false)
            {
                validado = false;
            }
            if (UteisForms.campoObrigatorio(Dados.Controls["tabPagamento"].Controls["gbDocumentos"]) == false)
            {
                validado = false;
            }
            if (UteisForms.campoObrigatorio(Dados.Controls["tabPagamento"].Controls["gbPagamento"]) == false)
            {
                validado = false;
            }
            if (UteisForms.campoObrigatorio(Dados.Controls["tabPagamento"].Controls["gbIdPagar"]) == false)
            {
                validado = false;
            }
            return validado;

        }
        #endregion
        #region private bool geraContasPagar()
        /// <summary>
        /// Builds a receivable from the form and saves it through `bll.SalvarRegistro`. It returns
        /// true only if validation passes and the save returns true. Any exception is caught,
        /// shown, and turned into a false result.
        /// </summary>
        private bool geraContasPagar()
        {
            ContaPagarReceber pojoContaPagarReceber = new ContaPagarReceber();
            string ação = null;
            bool retorno = false;
            try
            {
                if (ValidaCampoObrigatorio() == false)
                {
                    return false;
                }
                // An empty id means a new record ("incluir"). Otherwise the record is updated
                // ("alterar") and keeps its id, name, initial due date and initial value from
                // fields set elsewhere.
                if (String.IsNullOrEmpty(this.ctl_conta_pagar_receber_id.Text))
                {
                    ação = "incluir";
                }
                else
                {
                    ação = "alterar";
                    pojoContaPagarReceber.conta_pagar_receber_id = int.Parse(this.ctl_conta_pagar_receber_id.Text);
                    pojoContaPagarReceber.nome_pessoa = this.txtNome.Text;
                    pojoContaPagarReceber.data_vencimento_inicial = this.data_vencimento_inicial;
                    pojoContaPagarReceber.valor_inicial = this.valor_inicial;
                }
                // "CR" and `receber_pagar` = "R" mark the record as a receivable. The foreign-key
                // ids start at 0 and are overwritten only when their control has text.
                pojoContaPagarReceber.tipo = "CR";

                //Campos que pode ser gravados como '0'
                pojoContaPagarReceber.pessoa_id = 0;
                pojoContaPagarReceber.plano_conta_id = 0;
                pojoContaPagarReceber.departamento_id = 0;
                pojoContaPagarReceber.tipo_documento_id = 0;
                pojoContaPagarReceber.conta_bancaria_id = 0;
                pojoContaPagarReceber.centro_receita_id = 0;
                if (this.ctl_centro_receita_id.Text != "")
                {
                    // `SelectedValue` is unboxed straight to int. If the combo's value member is
                    // not an int, an `InvalidCastException` is thrown and reported by the catch
                    // below.
                    pojoContaPagarReceber.centro_receita_id = (int)this.ctl_centro_receita_id.SelectedValue;
                }

                if (this.ctl_pessoa_id.Text != "")
                {
                    pojoContaPagarReceber.pessoa_id = int.Parse(this.ctl_pessoa_id.Text);
                }

                if (this.ctl_plano_conta_id.Text != "")
                {
                    pojoContaPagarReceber.plano_conta_id = (int)this.ctl_plano_conta_id.SelectedValue;
                }                
                pojoContaPagarReceber.centro_receita_id = 0;
                // `departamento_id` is fixed at 1 here, replacing the 0 set a few lines earlier.
                pojoContaPagarReceber.departamento_id = 1;
                if (this.ctl_tipo_documento_id.Text != "")
                {
                    pojoContaPagarReceber.tipo_documento_id = (int)this.ctl_tipo_documento_id.SelectedValue;
                }

                pojoContaPagarReceber.nf_entrada_id = 0;
                pojoContaPagarReceber.nf_saida_id = 0;
                // The launch date comes from the server's date, as the dates in `LimpaCampos` do.
                pojoContaPagarReceber.data_lancamento = UteisForms.DataServidor();
                // A date that does not parse is stored as null rather than failing. The due date
                // has already passed `ValidaCampoObrigatorio` at this point.
                if (UteisForms.IsDate(ctl_data_emissao.Text))
                {
                    pojoContaPagarReceber.data_emissao = Convert.ToDateTime(this.ctl_data_emissao.Text);
                }
                else { pojoContaPagarReceber.data_emissao = null; }
                if (UteisForms.IsDate(ctl_data_vencimento.Text))
                {
                    pojoContaPagarReceber.data_vencimento = Convert.ToDateTime(this.ctl_data_vencimento.Text);
                }
                else
                {
                    pojoContaPagarReceber.data_vencimento = null;
                }
                pojoContaPagarReceber.data_pagamento =null;
                pojoContaPagarReceber.data_devolucao = null;
                pojoContaPagarReceber.numero_documento = this.ctl_numero_documento.Text;
                pojoContaPagarReceber.valor_nota = 0;
                pojoContaPagarReceber.valor_documento = this.ctl_valor_documento.Value;
                // A new title starts with its value equal to the document value. Discount,
                // interest, paid and updated amounts all start at 0.
                pojoContaPagarReceber.valor = pojoContaPagarReceber.valor_documento;
                pojoContaPagarReceber.valor_desconto = 0;
                pojoContaPagarReceber.valor_juros = 0;
                pojoContaPagarReceber.valor_pago = 0;
                pojoContaPagarReceber.valor_atualizado = 0;
                if (this.ctl_conta_bancaria_id.Text != "")
                {
                    pojoContaPagarReceber.conta_bancaria_id = (int)this.ctl_conta_bancaria_id.SelectedValue;
                }
                pojoContaPagarReceber.agencia = "";
                pojoContaPagarReceber.banco_id = 0;
                pojoContaPagarReceber.emitente_id =0;
                pojoContaPagarReceber.local_pagamento_id = 0;
                pojoContaPagarReceber.observacao = this.ctl_observacao.Text;
                pojoContaPagarReceber.conciliado = "N";
                pojoContaPagarReceber.cheque_devolvido = "N";
                pojoContaPagarReceber.alinea = "";
                pojoContaPagarReceber.receber_pagar = "R";
                pojoContaPagarReceber.conta_emitente = "";
                pojoContaPagarReceber.empresa_id = UteisEmpresa.IdEmpresa;
                pojoContaPagarReceber.sincronizado = "S";
                // The shared message is emptied before saving so the catch can tell whether the
                // save path stored its own text.
                MsgErroException.MensagemException = "";
                retorno = this.bll.SalvarRegistro(pojoContaPagarReceber, null, ação, this, Name, true);                              
            }
            catch (Exception erroGeral)
            {
                string mensagemErroGeral = "";
                // If a stored message exists, only that text is shown. Otherwise the exception's
                // own message appears on the second line of the box.
                if (MsgErroException.MensagemException == "")
                {
                    mensagemErroGeral = erroGeral.Message;
                }
                MessageBox.Show(MsgErroException.MensagemException + "\n" + mensagemErroGeral, "Aviso",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
            return retorno;
        }
        #endregion
        #region FrmContasReceberDetalhe_FormClosing
        /// <summary>
        /// Blocks closing while `BaixaIndividual` is "S". With "N", it clears the boxes and the two
        /// payment grids plus their static lists on `ContaPagarReceberDAO`. Any other value skips
        /// both branches.
        /// </summary>
        private void FrmContasReceberDetalhe_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (BaixaIndividual == "S")
            {
                // Setting `e.Cancel` keeps the form open. The static list below is still set to
                // null in this case, because that line runs after the if/else for every value.
                e.Cancel = true;                
                MessageBox.Show("Necessário refazer o pagamento.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (BaixaIndividual == "N")
            {
                // The static lists are cleared only when their grid has rows. The baixa grid is
                // then reformatted so its columns are back in place after the data source is
                // removed.
                UteisForms.limparTextBoxes(this);
                if (this.gridRecebimentoSelecionado.RowCount > 0)
                {
                    this.gridRecebimentoSelecionado.DataSource = null;
                    DAO.ContaPagarReceberDAO.listaContasPagarReceberPagamento.Clear();
                }

                if (this.gridBaixaTitulosSelecionados.RowCount > 0)
                {
                    this.gridBaixaTitulosSelecionados.DataSource = null;
                    DAO.ContaPagarReceberDAO.listaBaixaTitulos.Clear();
                    this.formataBaixaTitulosSelecionados();
                }                             
            }
            // Runs on every close attempt, so any later code that uses this static list must
            // create it again first.
            DAO.ContaPagarReceberDAO.listaContasPagarReceberPagamento = null;
        }
        #endregion        
        #region private void btnPlanoContasSelecionados_Click(object sender, EventArgs e)
        private void btnPlanoContasSelecionados_Click(object sender, EventArgs e)
        {
            // Opens the account-plan search modally, passing strings that name this form, its tab
            // containers and the `txtPlanoContasSelecionados` box. `ShowDialog` blocks until the
            // search form closes.
            FrmPesquisaPlanoContas frm = new FrmPesquisaPlanoContas("FrmContasReceberDetalhe", "detalhe","Dados", "tabSelecionados", "pageDados", "tabDadosRecebimento", "", "txtPlanoContasSelecionados");
            frm.ShowDialog();
        }
        #endregion
        #region private void txtContaEmitente_TextChanged(object sender, EventArgs e)
        private void txtContaEmitente_TextChanged(object sender, EventArgs e)
        {
            // The issuer lookup runs only when both the issuer code and the account text are
            // filled. Because this is a TextChanged handler, it runs again on each change to the
            // account.
            if (this.txtCodEmitente.Text != "" && this.txtContaEmitente.Text != "")
            {
                this.carregaDadosEmitente(int.Parse(this.txtCodEmitente.Text), this.txtContaEmitente.Text);
            }
        }
        #endregion
        #region private void txtValorForma_KeyDown(object sender, KeyEventArgs e)
        private void txtValorForma_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Enter key launches the payment. Every other key passes through untouched.
            if (e.KeyCode == Keys.Return)
            {
                // Both guards reject only negative amounts, so a total or value of exactly 0
                // passes both checks.
                if (this.txtTotalPagamentoSelecionado.Value < 0)
                {
                    MessageBox.Show("Necessário existir valores para pagamento!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (this.txtValorForma.Value < 0)
                {
                    MessageBox.Show("Necessário existir valor para pagamento!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Called only after both guards pass, so a negative total or value never reaches
                // `lancamentoPagamento`.
                lancamentoPagamento();
            }
        }
        #endregion
        #endregion

    }
}
