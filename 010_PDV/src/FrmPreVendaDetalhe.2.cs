/*
 * Part of the pre-sale detail form: it sets up the item grid's columns and handles the customer,
 * salesperson and product code boxes. Typing in or searching from the customer and salesperson
 * boxes ends with a numeric id in ctl_pessoa_id or ctl_vendedor_id. The TextChanged handlers read
 * those ids and call buscaPessoa, which fetches the record through bll and fills the form. The
 * search dialogs return their choice through the static ConfiguracaoSistema.CodigoSelecionado, so
 * the id is read only after the modal dialog closes. Form fields such as
 * IdCondicaoPagamentoCliente, DescontoMaximoCliente, TipoPreco and IdTabelPreco keep what was
 * loaded for use by other parts of the form.
 */
using MaskedNumber;
using POJOS;
using System;
using System.Collections;
using System.Windows.Forms;
using UTEIS;

namespace PDV
{
    public partial class FrmPreVendaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Rebuilds the column descriptors for gridPreVendaItem and applies them through
        /// formataGrade1. Each descriptor uses string flags: "x" turns a flag on and "" leaves it
        /// off. The descriptors are added in a fixed sequence, so adding, removing or moving a
        /// column means editing this sequence.
        /// </summary>
        void formataPreVendaItens()
        {
            // Clearing first lets the method be called again without adding a second set of
            // descriptors to the earlier ones.
            al_colunasPreVendaItens.Clear();
            // A new descriptor object is created for each column so that every list entry has its
            // own settings.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            // The first three columns (Código, Id. Orçamento, Código Produto) are marked
            // invisible: they stay in the grid as keys but are not shown.
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPreVendaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Id. Orçamento";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPreVendaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código Produto";
            formataColunaDataGrid.TamanhoColuna = "60";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPreVendaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Ean";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            // From Ean onward every column has TravarColuna set to "x".
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPreVendaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Produto";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPreVendaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Quant.";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            // AlinharColuna "x" is set only on the numeric columns: Quant., Pr Venda, Acréscimo,
            // Desconto and Total.
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasPreVendaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "UN";
            formataColunaDataGrid.TamanhoColuna = "50";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPreVendaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Pr Venda";
            formataColunaDataGrid.TamanhoColuna = "80";
            // The unit price uses the .NET "N4" format and the money columns below use "N2". For
            // example, 12.34567 shows as 12.3457 under N4 and as 12.35 under N2. The separators
            // follow the current culture.
            formataColunaDataGrid.FormatoColuna = "N4";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasPreVendaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Acréscimo";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasPreVendaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Desconto";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasPreVendaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Total";
            formataColunaDataGrid.TamanhoColuna = "80";
            formataColunaDataGrid.FormatoColuna = "N2";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "x";
            al_colunasPreVendaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Observação";
            formataColunaDataGrid.TamanhoColuna = "500";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPreVendaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo Entrega";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPreVendaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Entrega";
            formataColunaDataGrid.TamanhoColuna = "10";
            formataColunaDataGrid.FormatoColuna = "";
            // Entrega is hidden and only 10 wide, so it carries a value without taking space on
            // screen.
            formataColunaDataGrid.InvisivelColuna = "x";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPreVendaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Reservar Estoque";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPreVendaItens.Add(formataColunaDataGrid);

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "local estoque";
            formataColunaDataGrid.TamanhoColuna = "100";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunasPreVendaItens.Add(formataColunaDataGrid);

            // Applies the whole list to the grid in one call. Any change to the descriptors above
            // takes effect only here.
            UTEIS.UteisForms.formataGrade1(gridPreVendaItem, al_colunasPreVendaItens);
        }

        /// <summary>
        /// Handles the customer id box in three cases. With "0", it clears the customer data but
        /// keeps the typed name and resets the sale type to its first item. With any other
        /// non-empty id, it clears the data and reloads it from the database. With an empty id, it
        /// only clears. The id text must parse as an Int32 for the load branch.
        /// </summary>
        private void txtCodPessoa_TextChanged(object sender, EventArgs e)
        {
            if (ctl_pessoa_id.Text == "0")
            {
                // LimpaDadosClientes also clears the name box, so the typed name is saved here and
                // written back after the clear. This keeps it as the only customer data when the
                // id is "0".
                string vNomeCliente = txtPessoa.Text;
                LimpaDadosClientes();
                txtPessoa.Text = vNomeCliente;
                // Returns here so the "0" id never reaches the database lookup below.
                ctl_tipo_venda_id.SelectedIndex = 0;
                return;
            }
            if (ctl_pessoa_id.Text != "")
            {
                // Old customer fields are cleared before the lookup. If buscaPessoa finds nothing
                // or fails, no data from the previous customer is left on screen.
                LimpaDadosClientes();
                buscaPessoa(Convert.ToInt32(ctl_pessoa_id.Text), "C");
            }
            if (ctl_pessoa_id.Text == "")
            {
                LimpaDadosClientes();
            }
        }
        /// <summary>
        /// Loads a person by id. Tipo "C" fills every customer field, the balances and the
        /// sale-type lock. Tipo "V" fills only the salesperson name. Both types then go on to apply
        /// the payment method and payment condition from the returned record. A null result blanks
        /// only the matching name box.
        /// </summary>
        void buscaPessoa(int IdPessoa, string Tipo)
        {
            try
            {
                POJOS.PreVenda dtPreVenda = bll.BuscaPessoa(IdPessoa, Tipo);
                if (dtPreVenda != null)
                {
                    if (Tipo == "C")
                    {
                        txtPessoa.Text = dtPreVenda.Pessoa;
                        txtEstado.Text = dtPreVenda.Estado;
                        ctl_entrega_cep.Text = dtPreVenda.entrega_cep;
                        ctl_entrega_logradouro.Text = dtPreVenda.entrega_logradouro;
                        ctl_entrega_numero.Text = dtPreVenda.entrega_numero;
                        ctl_entrega_complemento.Text = dtPreVenda.entrega_complemento;
                        ctl_entrega_referencia.Text = dtPreVenda.entrega_referencia;
                        ctl_entrega_bairro.Text = dtPreVenda.entrega_bairro;
                        ctl_entrega_codibge.Text = dtPreVenda.entrega_codibge;
                        ctl_entrega_telefone.Text = dtPreVenda.entrega_telefone;
                        ctl_entrega_email.Text = dtPreVenda.entrega_email;
                        txtCidade.Text = dtPreVenda.Cidade;
                        // The block status and its reason are only stored in form fields here, for
                        // use elsewhere in the form.
                        vBloqueioCliente = dtPreVenda.bloqueioCliente;
                        vMotivoBloqueio = dtPreVenda.MotivoBloqueio;
                        ctl_razao_social.Text = dtPreVenda.RazaoSocial;
                        ctl_cpfcnpj.Text = dtPreVenda.cpfcnpj;
                        // The customer's maximum discount is kept in a form field. Nothing in this
                        // method applies it.
                        DescontoMaximoCliente = dtPreVenda.desconto_maximo_cliente;
                        ctl_tipo_venda_id.SelectedValue = dtPreVenda.tipo_venda_id;
                        // Any sale type other than 1 locks the sale-type combo to the customer's
                        // value. With sale type 1 the user may still change it.
                        if (dtPreVenda.tipo_venda_id != 1)
                        {
                            ctl_tipo_venda_id.Enabled = false;
                        }
                        else
                        {
                            ctl_tipo_venda_id.Enabled = true;
                        }
                        // The voucher-credit balance is looked up by the id in the customer box,
                        // which is the same id passed in when this runs from the customer handler.
                        // With the "##,##0.00" format, 1234.5 shows as "1,234.50" in an English
                        // culture.
                        decimal Vsaldo_vale_troca = UTEIS.UteisForms.VerificaLimiteValeCredito(Convert.ToInt32(ctl_pessoa_id.Text));
                        ctl_saldo_vale_credito.Text = Vsaldo_vale_troca.ToString("##,##0.00");
                        decimal VSaldoPonto = 0;
                        int vPontosCartao = UTEIS.UteisForms.VerificaPontosCartaoFidelidade(Convert.ToInt32(ctl_pessoa_id.Text));
                        // Loyalty balance = points × configured value per point. For example, 150
                        // points at a point value of 0.10 gives 15.00, which shows as "15.00". The
                        // raw points count is shown next to it.
                        VSaldoPonto = Convert.ToDecimal(Convert.ToDecimal(POJOS.ConfiguracaoSistema.cartao_fidelidade_valor_ponto)) * Convert.ToDecimal(vPontosCartao);
                        ctl_saldo_cartao_fidelidade.Text = (VSaldoPonto).ToString("##,##0.00");
                        ctl_cartao_fidelidade_pontos.Text = vPontosCartao.ToString();

                    }
                    if (Tipo == "V")
                    {
                        txtVendedor.Text = dtPreVenda.Pessoa;
                    }
                    // This runs for both customer and salesperson lookups, so a salesperson lookup
                    // also resets the payment method.
                    ctl_forma_pagamento_id.SelectedValue = dtPreVenda.forma_pagamento_id;
                    // Only the first non-zero condition is captured: once
                    // IdCondicaoPagamentoCliente holds a value, later lookups do not replace it
                    // here.
                    if (IdCondicaoPagamentoCliente == 0)
                    {
                        IdCondicaoPagamentoCliente = dtPreVenda.condicao_pagamento_id;
                    }
                    // A condition id of 0 means the record has none, so the combo keeps its
                    // current selection.
                    if (dtPreVenda.condicao_pagamento_id != 0)
                    {
                        txtCondicaoCheque.SelectedValue = dtPreVenda.condicao_pagamento_id;
                    }
                    // With a positive payment method, the combo is editable only when the system
                    // setting PermitirTrocarFormaPagamento is "S". Otherwise it is locked to the
                    // loaded value.
                    if (dtPreVenda.forma_pagamento_id > 0)
                    {
                        if(POJOS.ConfiguracaoSistema.PermitirTrocarFormaPagamento == "S")
                        {
                            ctl_forma_pagamento_id.Enabled = true;
                        }
                        else
                        {
                            ctl_forma_pagamento_id.Enabled = false;
                        }
                        
                    }
                    else
                    {

                        // For a zero or negative method, the selection is cleared with -1 and the
                        // combo's Enabled state is left unchanged.
                        ctl_forma_pagamento_id.SelectedValue = -1;
                    }
                }
                else
                {
                    // When no record is found, only the name box for the requested type is
                    // cleared.
                    if (Tipo == "C")
                    {
                        txtPessoa.Text = "";
                    }
                    if (Tipo == "V")
                    {
                        txtVendedor.Text = "";
                    }
                }
            }
            catch (Exception exception)
            {
                // Any error during the lookup or the balance queries is only shown to the user.
                // Fields set before the error keep their new values.
                System.Windows.Forms.MessageBox.Show(exception.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Opens the customer search on F2 at any time, or on Enter only when no id is filled in.
        /// All keys are ignored while the id is "0", so a free-typed name can be entered without
        /// starting a search.
        /// </summary>
        private void txtPessoa_KeyDown(object sender, KeyEventArgs e)
        {
            if (ctl_pessoa_id.Text != "0")
            {

                if (e.KeyCode == Keys.F2)
                {
                    // With bloquear_edicao_cliente set to "S", the customer cannot be changed once
                    // lblTotalRegistro shows a count above zero. That label's text must parse as
                    // an integer.
                    if (POJOS.ConfiguracaoSistema.bloquear_edicao_cliente == "S" && Convert.ToInt32(lblTotalRegistro.Text) > 0){
                        System.Windows.Forms.MessageBox.Show("Não é permitida a troca do cliente depois de aberto a Pré-Venda", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    carregaPesquisaPessoa();
                }
                if (e.KeyCode == Keys.Enter)
                {
                    // Enter with an id already filled does nothing, which avoids reopening the
                    // search after a customer is chosen.
                    if (ctl_pessoa_id.Text == "")
                    {
                        if (POJOS.ConfiguracaoSistema.bloquear_edicao_cliente == "S" && Convert.ToInt32(lblTotalRegistro.Text) > 0)
                        {
                            System.Windows.Forms.MessageBox.Show("Não é permitida a troca do cliente depois de aberto a Pré-Venda", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }

                        carregaPesquisaPessoa();
                    }
                }
            }
        }
        /// <summary>
        /// Builds the field map, the result columns and the SQL for the shared search dialog, then
        /// shows it modally and copies the chosen code into the customer id box.
        /// </summary>
        void carregaPesquisaPessoa()
        {
            // The map links each caption the dialog can filter on to the SQL column it filters.
            // The captions match the NomeColuna values of the descriptors below.
            Hashtable CamposPK = new Hashtable();
            CamposPK.Add("Código", "P.pessoa_id");
            CamposPK.Add("Cód. Ant.", "P.codigo_migracao");
            CamposPK.Add("Nome", "P.nome_pessoa");
            CamposPK.Add("Razão Social", "P.razao_social");
            CamposPK.Add("CPF|CNPJ", "PD.cpfcnpj");
            // The descriptors are appended to al_colunasPesquisa, which this method does not
            // clear.
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Cód. Ant.";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Nome";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Endereço";
            formataColunaDataGridPesquisa.TamanhoColuna = "250";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Bairro";
            formataColunaDataGridPesquisa.TamanhoColuna = "250";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Cidade";
            formataColunaDataGridPesquisa.TamanhoColuna = "250";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            // Lists only active people (INATIVO = 'N') marked as customers. Because of the inner
            // joins, a person appears only if it has an address, a document, a contact and a
            // matching city.
            string vConsultaPessoa = @"SELECT P.pessoa_id
                                      ,P.codigo_migracao
                                      ,P.nome_pessoa
                                      ,P.razao_social
                                      ,PD.cpfcnpj
                                      ,PE.logradouro
                                      ,PE.bairro
                                      ,C.nome_cidade
                                FROM pessoa P (NOLOCK) 
                                      INNER JOIN pessoa_endereco PE ON (PE.pessoa_id = P.pessoa_id)
                                      INNER JOIN pessoa_documento PD  ON (PD.pessoa_id = P.pessoa_id)
                                      INNER JOIN pessoa_contato PC  ON (PC.pessoa_id = P.pessoa_id)
                                      INNER JOIN cidade C ON (C.cod_cidade = PE.codibge) 
                                      WHERE P.INATIVO = 'N' AND Tipo_Cliente = 'S' ";

            // The text typed in the name box becomes the dialog's starting filter, with "Nome" /
            // P.nome_pessoa as the default search field.
            FORMSPADRAO.FrmPesquisaPadrao frmPesquisaPadrao = new FORMSPADRAO.FrmPesquisaPadrao("FrmPreVendaDetalhe", "detalhe", CamposPK, txtPessoa.Text, "Código", "pessoa", al_colunasPesquisa, vConsultaPessoa, "Nome", "P.nome_pessoa",0,"R", "", true);
            frmPesquisaPadrao.ShowDialog();
            // The selected code is read from the static configuration only after ShowDialog
            // returns. Writing it into the id box raises that box's TextChanged event, and the
            // handler that reads this box then loads the customer.
            ctl_pessoa_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            ctl_pessoa_id.Focus();
        }

        /// <summary>
        /// Same key handling as the customer box, but with no "0" case and no lock after items are
        /// entered.
        /// </summary>
        private void txtVendedor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaVendedor();
            }
            if (e.KeyCode == Keys.Enter)
            {
                if (ctl_vendedor_id.Text == "")
                {

                    carregaPesquisaVendedor();
                }
            }
        }
        /// <summary>
        /// Same flow as the customer search, but with fewer columns and a query limited to active
        /// salespeople.
        /// </summary>
        void carregaPesquisaVendedor()
        {
            Hashtable CamposPK = new Hashtable();
            CamposPK.Add("Código", "P.pessoa_id");
            CamposPK.Add("Nome", "P.nome_pessoa");
            CamposPK.Add("Razão Social", "P.razao_social");
            CamposPK.Add("CPF|CNPJ", "PD.cpfcnpj");
            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Nome";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);

            formataColunaDataGridPesquisa = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);


            // Only active people with tipo_vendedor = 'S' and at least one document row are
            // listed.
            string vConsultaPessoa = @" SELECT P.pessoa_id
                                      ,P.nome_pessoa
                                      ,P.razao_social
                                      ,PD.cpfcnpj
                                FROM pessoa P (NOLOCK)
                                   INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id)
                                  WHERE P.INATIVO = 'N' AND P.tipo_vendedor = 'S' ";

            FORMSPADRAO.FrmPesquisaPadrao frmPesquisaPadrao = new FORMSPADRAO.FrmPesquisaPadrao("FrmPreVendaDetalhe", "detalhe", CamposPK, txtVendedor.Text, "Código", "pessoa", al_colunasPesquisa, vConsultaPessoa, "Nome", "P.nome_pessoa", 0, "R", "", true);
            frmPesquisaPadrao.ShowDialog();
            // As with the customer search, the code comes from the static configuration after the
            // dialog closes, and changing the id box leads to the name lookup.
            ctl_vendedor_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            ctl_vendedor_id.Focus();
        }

        /// <summary>
        /// A non-empty id blanks the name and then reloads it by id with Tipo "V". An empty id only
        /// blanks the name. The id text must parse as an Int32.
        /// </summary>
        private void txtCodVendedor_TextChanged(object sender, EventArgs e)
        {
            if (ctl_vendedor_id.Text != "")
            {
                txtVendedor.Text = "";
                buscaPessoa(Convert.ToInt32(ctl_vendedor_id.Text), "V");
            }
            if (ctl_vendedor_id.Text == "")
            {
                txtVendedor.Text = "";
            }
        }

        /// <summary>
        /// When a product code is entered, the stock display is reset to "0" before buscaProduto
        /// runs, so a stale stock figure is not shown if the new lookup does not set one. An empty
        /// code leaves everything unchanged.
        /// </summary>
        private void txtCodProduto_TextChanged(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text != "")
            {
                txtEstoque.Text = "0";
                buscaProduto(ctl_produto_id.Text, "C");
            }
        }

        /// <summary>
        /// Loads the price type and price table for a sale type into form fields. If no sale type
        /// is found, the fields keep their previous values. Errors are only shown to the user.
        /// </summary>
        private void CarregaDadosTipoVenda(int IdTipoVenda)
        {
            try
            {
                POJOS.TipoVenda dtTipoVenda = bll.BuscaTipoVenda(IdTipoVenda);
                if (dtTipoVenda != null)
                {
                    TipoPreco = dtTipoVenda.tipo_preco;
                    IdTabelPreco = dtTipoVenda.tabela_preco_id;
                }
            }
            catch (Exception exception)
            {
                System.Windows.Forms.MessageBox.Show(exception.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
