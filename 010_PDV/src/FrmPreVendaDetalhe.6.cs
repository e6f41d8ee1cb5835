/*
 * Holds helper methods and event handlers of the pre-sale detail form. They check the open
 * cash-register shift, open the pre-sale search dialog, load a saved item into the edit fields,
 * reset the form for a new pre-sale, fill the delivery address from a CEP lookup service, and fill
 * the city, stock-location and product-stock controls. Data comes from the `bll`/DAO layer and the
 * static `ConfigFrenteCaixa`, `ConfiguracaoSistema` and `UteisEmpresa` settings, and goes into the
 * form controls. The search dialog returns its choice through
 * `ConfiguracaoSistema.CodigoSelecionado`, not a return value. Database and service errors are
 * caught and shown in message boxes, so callers continue after a failure.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using BLL;
using DB;
using DAO;
using POJOS;
using UTEIS;
using FORMS;
using System.Data.SqlClient;
using RELATORIOS;
using FORMSPADRAO.Correios;
using System.ServiceModel;
using FORMSPADRAO;

namespace PDV
{
    public partial class FrmPreVendaDetalhe : FrmCadPadraoDetalhes
    {
        #region Métodos

        /// <summary>
        /// Returns false only when a shift is open (`IdCaixaTurnos` not 0) and belongs to another
        /// operator. For example, shift 5 owned by operator 2 while operator 3 is logged in warns
        /// and returns false. With no open shift it returns true whoever is logged in.
        /// </summary>
        private bool verificaOperadorCaixa()
        {
            if (ConfigFrenteCaixa.IdCaixaTurnos != 0 && ConfigFrenteCaixa.IdOperadorTurno != ConfigFrenteCaixa.IdOperador)
            {
                MessageBox.Show("Existe um turno aberto para outro operador! \nOperador : " + ConfigFrenteCaixa.NomeOperadorTurno, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds and shows the pre-sale search dialog. The column definitions are appended to
        /// `al_colunasPesquisa`, and the query and filter map are passed to `FrmPesquisaPadrao`.
        /// </summary>
        private void carregaPesquisaPreVenda()
        {
            Hashtable nomeColuna = new Hashtable();

            // Keys are the labels offered for filtering, and values are the matching column
            // expressions in the query below, using aliases O (`pre_venda`) and P (`pessoa`).
            nomeColuna.Add("Código", "O.pre_venda_id");
            nomeColuna.Add("Emissão", "O.data_emissao");
            nomeColuna.Add("Cliente", "P.NOME_PESSOA");
            nomeColuna.Add("Status", "o.status_pre_venda");

            // One definition is added per selected column, in the same order as the SELECT list:
            // eight of each. Only the id column gets `AlinharColuna` "X".
            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Id. Pré venda";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "90";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "X";
            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);

            //data emissao
            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Emissão";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "100";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);

            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Cliente";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "200";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);

            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Sub. Total";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "100";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);

            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Acréscimos";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "100";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);

            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Desconto";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "100";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);

            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Total";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "100";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);

            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Status";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "100";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);

            // The INNER JOIN returns only pre-sales whose `pessoa_id` has a matching `pessoa` row.
            String strSql = "  SELECT " +
                " O.pre_venda_id , " +
                " O.data_emissao , " +
                " P.NOME_PESSOA , " +
                " O.subtotal , " +
                " O.acrescimos , " +
                " O.descontos , " +
                " O.total_pre_venda , " +
                " o.status_pre_venda  " +
                " FROM pre_venda O " +
                "        INNER JOIN pessoa P ON (P.pessoa_id = O.pessoa_id) ";

            // The current pre-sale id text, the column list and the SQL are passed by position.
            // The dialog's behaviour for each argument is defined in `FrmPesquisaPadrao`.
            FrmPesquisaPadrao f = new FrmPesquisaPadrao("FrmPreVendaDetalhe", "detalhe", nomeColuna, this.ctl_pre_venda_id.Text, "Id. Pré Venda", "pre_venda", "Dados", "tabDadosPreVenda", "", "", "txtCodigo", "TextBox", this.al_colunasPesquisa, strSql, "Id. Pré venda", "O.pre_venda_id", 0, "R", true);
            // `ShowDialog` blocks until the dialog closes. The selection is then read from the
            // static `ConfiguracaoSistema.CodigoSelecionado`.
            f.ShowDialog();

            // Only a numeric selection is copied, so an empty or non-numeric value leaves the
            // field unchanged. The value goes into `ctl_pessoa_id`.
            if (UteisForms.IsNumeric(ConfiguracaoSistema.CodigoSelecionado))
            {
                this.ctl_pessoa_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            }
            ctl_pessoa_id.Focus();

        }

        /// <summary>
        /// Opens its own connection, puts the value returned by `PreVendaDAO.retornaCodigoPreVenda`
        /// into `ctl_codigo_pre_venda`, and closes the connection. On any exception the message is
        /// shown and the field keeps its previous text.
        /// </summary>
        private void geraCodigoPreVenda()
        {
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection ctx = conn.Open())
                {
                    PreVendaDAO preVendaDao = new PreVendaDAO(ctx);
                    ctl_codigo_pre_venda.Text = preVendaDao.retornaCodigoPreVenda().ToString();
                    // Closes through `ConexaoSql`, while the `using` block also disposes the
                    // `SqlConnection` when the block exits.
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Sends the DAO an `OrcamentoPagamentos` object with only `IdOrcamento` set. Which payment
        /// rows `ExcluirRegistro` removes for that id is decided by the DAO. Errors are shown, not
        /// rethrown.
        /// </summary>
        private void excluiOrcamentoPagamento(int IdOrcamento)
        {
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection ctx = conn.Open())
                {
                    OrcamentoPagamentosDAO dao = new OrcamentoPagamentosDAO(ctx);

                    OrcamentoPagamentos obj = new OrcamentoPagamentos();
                    obj.IdOrcamento = IdOrcamento;
                    dao.ExcluirRegistro(obj);

                    conn.Close();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

        }

        /// <summary>
        /// `txtDescAcres` holds either a discount or a surcharge depending on which of these two
        /// controls is checked (see `carregaItens`), so the total is recomputed whenever the choice
        /// changes.
        /// </summary>
        private void txtDesconto_Click(object sender, EventArgs e)
        {
            calculaTotal();
        }

        private void txtAcrescimo_Click(object sender, EventArgs e)
        {
            calculaTotal();
        }

        /// <summary>
        /// Loads the clicked item into the edit fields for changing. This is refused once
        /// `ctl_nf_saida_id` is above 0, which the message treats as an invoice already issued for
        /// this pre-sale. It also needs the "Pré-Venda - Editar" permission.
        /// </summary>
        private void gridPreVendaItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (Convert.ToInt32(ctl_nf_saida_id.Text) > 0)
            {
                MessageBox.Show("Nota Já emitida nesta Pré-Venda.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (gridPreVendaItem.RowCount > 0)
            {

                if (!UTEIS.UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Pré-Venda - Editar", "PDV"))
                {
                    return;
                }

                // These are reset before reading the grid, so that if a cell read throws, values
                // from a previously edited item are not left in place.
                this.QuantidadeAnterior = 0;

                this.ReservarEstoqueAnterior = "N";

                // Cell 5 is read as the quantity and cell 14 as the stock-reservation flag before
                // `carregaItens` overwrites the edit fields. This keeps the values from before the
                // edit available in these fields.
                this.QuantidadeAnterior = Convert.ToDecimal(gridPreVendaItem.CurrentRow.Cells[5].Value.ToString());

                this.ReservarEstoqueAnterior = gridPreVendaItem.CurrentRow.Cells[14].Value.ToString();
                // Cell 13 holds a delivery-type code that `RetornaTipoEntrega` turns into the text
                // shown in `ctl_tipo_entrega`. Cell 0 is the item id passed to `carregaItens`.
                string tipoEntrega = gridPreVendaItem.CurrentRow.Cells[13].Value.ToString();

                this.ctl_tipo_entrega.Text = UTEIS.UteisForms.RetornaTipoEntrega(tipoEntrega);
                this.carregaItens(Convert.ToInt32(gridPreVendaItem.CurrentRow.Cells[0].Value.ToString()));
                ctl_ean.Focus();

            }
        }

        /// <summary>
        /// Fills the item edit fields from `bll.CarregaItens`. `ctl_pre_venda_item_id` is cleared
        /// first and set only as the last step, so an empty id means no item was loaded, whether
        /// the lookup returned null or threw partway.
        /// </summary>
        private void carregaItens(int IdPreVendaItens)
        {
            try
            {
                PreVendaItem preVenda = bll.CarregaItens(IdPreVendaItens);

                ctl_pre_venda_item_id.Text = "";
                if (preVenda != null)
                {
                    this.txtLocalEstoque.SelectedValue = preVenda.local_estoque_id;
                    this.ctl_ean.Text = preVenda.Ean.ToString();
                    this.ctl_produto_id.Text = preVenda.produto_id.ToString();
                    this.ctl_quantidade.Text = preVenda.quantidade.ToString();
                    this.txtPrecoCusto.Text = preVenda.preco_custo.ToString();
                    this.txtPrecoVenda.Text = preVenda.preco_venda.ToString();
                    this.ctl_preco_venda.Text = preVenda.preco_vendido.ToString();
                    this.ctl_total_item.Text = preVenda.total_item.ToString();
                    // Both fields default to 0 and are replaced only when the item has a surcharge
                    // or a discount above 0.
                    this.txtDescAcres.Text = "0";
                    this.txtPerDescAcre.Text = "0";

                    this.idMovimentoSNGPC = preVenda.sngpc_movimento_id.ToString();

                    //carrega dados de acréscimo desconto
                    if (preVenda.acrescimos > 0)
                    {
                        this.txtAcrescimo.Checked = true;
                        this.txtDescAcres.Text = preVenda.acrescimos.ToString();
                        this.txtPerDescAcre.Text = preVenda.percentual_acrescimo.ToString();
                    }
                    // The discount check runs after the surcharge check, so an item with both
                    // shows the discount. For example, acrescimos 2 and descontos 1 ends with
                    // `txtDesconto` checked and `txtDescAcres` "1".
                    if (preVenda.descontos > 0)
                    {
                        this.txtDesconto.Checked = true;
                        this.txtDescAcres.Text = preVenda.descontos.ToString();
                        this.txtPerDescAcre.Text = preVenda.percentual_desconto.ToString();
                    }
                    this.txtObservacaoItem.Text = preVenda.observacao;
                    this.ctl_pre_venda_item_id.Text = IdPreVendaItens.ToString();

                    // The reservation box is only ever set to checked here. With any flag other
                    // than "S" it keeps whatever state it already had.
                    if (preVenda.reservar_estoque == "S")
                    {
                        this.ctl_reservar_estoque.Checked = true;
                    }
                }
             }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Returns the item's `sngpc_movimento_id`, or 0 when the item is not found or loading
        /// throws; in the throw case the error is also shown.
        /// </summary>
        private int retornaIdMovimentoSNGPC(int IdPreVendaItens)
        {
            int retorno = 0;
            try
            {
                PreVendaItem preVenda = bll.CarregaItens(IdPreVendaItens);
                if (preVenda != null)
                {
                    retorno = preVenda.sngpc_movimento_id;

                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return retorno;
        }

        /// <summary>
        /// This menu handler runs `ExcluirItem` on the current item.
        /// </summary>
        private void tsmAssociarProduto_Click(object sender, EventArgs e)
        {
            ExcluirItem();

        }

        /// <summary>
        /// Resets the form for a new pre-sale. If a saved pre-sale (id not empty and not "0") has
        /// no items, it first offers to delete its header. A failed delete sets `novoNaoSalvo` to
        /// false and the form is left as it is. Answering No keeps the header and still resets the
        /// form.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            bool novoNaoSalvo = true;
            if (ctl_pre_venda_id.Text != "" && ctl_pre_venda_id.Text != "0")
            {
                if (gridPreVendaItem.RowCount == 0)
                {
                    if (MessageBox.Show("Nota sem itens , Confirma a Exclusão do cabeçalho da nota? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        PreVenda preVenda = new PreVenda();
                        preVenda.pre_venda_id = Convert.ToInt32(ctl_pre_venda_id.Text);
                        if (bll.ExcluirRegistroCabecalhoSemItens(preVenda, this.Name))
                        {
                            novoNaoSalvo = true;
                        }
                        else
                        {
                            novoNaoSalvo = false;
                        }
                    }
                }
            }

            if (novoNaoSalvo)
            {
                UTEIS.UteisForms.limparTextBoxes(this);

                this.ctl_data_emissao.Text = UTEIS.UteisForms.DataServidor().ToString();
                this.ctl_entrega_domicilio.SelectedIndex = 0;

                this.txtDesconto.Checked = true;

                // An id of -1 is passed to `carregaPreVendaItens` when starting a new pre-sale.
                carregaPreVendaItens(-1);
                this.ctl_preco_venda.Enabled = false;


                // The form ends with index 0, which is set after `SetaConfiguracoes`. Index 1 is
                // the selection only while that call runs.
                this.ctl_entrega.SelectedIndex = 1;
                this.ctl_entrega.Enabled = true;

                this.ctl_tipo_venda_id.Enabled = true;

                SetaConfiguracoes();
                this.ctl_entrega.SelectedIndex = 0;

                this.lblSituacaoPreVenda.Text = "Aberto";

                this.gridPreVendaItem.DataSource = null;
                this.gridPreVendaPagamento.DataSource = null;
                this.ctl_quantidade.Text = "1";

                // Delivery defaults are a 30 prazo and the company's own CEP, IBGE code, state and
                // city. Stock location defaults to the configured pre-sale location.
                this.ctl_prazo.Text = "30";
                this.ctl_entrega_cep.Text = UteisEmpresa.Cep;
                this.ctl_entrega_codibge.Text = UteisEmpresa.CodIbge;
                this.txtEstado.Text = UteisEmpresa.Estado;
                this.txtCidade.Text = UteisEmpresa.Cidade;
                this.txtLocalEstoque.SelectedValue = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoquePreVenda);

                this.CodigoCartaoDesconto = "";

                this.ctl_codigo_pre_venda.Focus();

                // The grids, cheque/invoice lists and cached client data are cleared here, as
                // `limpaGrades` also does.
                this.gridFatura.DataSource = null;
                this.gridCheque.DataSource = null;
                this.listaCheque.Clear();
                this.listaFatura.Clear();
                this.LimpaDadosClientes();

                // When client or salesperson is fixed, code "0" is written so the fixed record is
                // used.
                if (ConfiguracaoSistema.fixar_cliente == "S")
                {
                    this.ctl_pessoa_id.Text = "0";
                }
                if (ConfiguracaoSistema.fixar_vendedor == "S")
                {
                    this.ctl_vendedor_id.Text = "0";
                }
                this.ctl_saldo_vale_credito.Text = "0,00";
                this.ctl_saldo_cartao_fidelidade.Text = "0,00";
                this.ctl_cartao_fidelidade_pontos.Text = "0";

                this.ctl_vendedor_id.Enabled = true;
                this.txtVendedor.Enabled = true;

                this.ctl_natureza_operacao.SelectedValue = 13;
                this.ctl_operacao_presencial.Checked = true;

                produtoPromocao = false;

                // In fast-sale mode the product text box is disabled and the fixed client and
                // salesperson are loaded at once.
                if (ConfiguracaoSistema.modo_venda_rapido == "S")
                {
                    txtProduto.Enabled = false;
                    if (ConfiguracaoSistema.fixar_cliente == "S")
                    {
                        // Calling the handlers directly makes the lookups run even when the text
                        // was already "0", because setting a TextBox to the same text does not
                        // raise `TextChanged`.
                        this.txtCodPessoa_TextChanged(null, null);
                        this.txtPessoa.Text = "DIVERSOS";
                    }
                    if (ConfiguracaoSistema.fixar_vendedor == "S")
                    {
                        this.txtCodVendedor_TextChanged(null, null);
                        ctl_ean.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Clears the grids, cheque/invoice lists and client data, and resets the fixed
        /// client/salesperson codes and balances, as `btnNovo_Click` does. It does not touch the
        /// header fields. Unlike that method, it selects the operation nature by index 1 rather
        /// than by value.
        /// </summary>
        private void limpaGrades()
        {
            this.gridPreVendaItem.DataSource = null;
            this.gridPreVendaPagamento.DataSource = null;
            this.gridFatura.DataSource = null;
            this.gridCheque.DataSource = null;
            this.listaCheque.Clear();
            this.listaFatura.Clear();
            this.LimpaDadosClientes();
            if (ConfiguracaoSistema.fixar_cliente == "S")
            {
                this.ctl_pessoa_id.Text = "0";
            }
            if (ConfiguracaoSistema.fixar_vendedor == "S")
            {
                this.ctl_vendedor_id.Text = "0";
            }
            this.ctl_saldo_vale_credito.Text = "0,00";
            this.ctl_saldo_cartao_fidelidade.Text = "0,00";
            this.ctl_cartao_fidelidade_pontos.Text = "0";
            this.ctl_natureza_operacao.SelectedIndex = 1;

        }

        /// <summary>
        /// Resets the client credit and block data cached in form fields, so data from the previous
        /// client is not reused. It also re-enables the payment-method control.
        /// </summary>
        private void LimpaDadosClientes()
        {
            vBloqueioCliente = "";
            vMotivoBloqueio = "";
            Limite = 0;
            SaldoUsado = 0;
            SaldoDisponivel = 0;
            Bloqueio = "";
            TipoBloqueio = "";
            Cartao = "";
            DescontoMaximoCliente = 0;
            this.ctl_forma_pagamento_id.Enabled = true;
            txtPessoa.Text = "";

        }

        private void buscaCep_Click(object sender, EventArgs e)
        {
            this.consultaCep();
        }

        /// <summary>
        /// Queries the CEP lookup service with the typed CEP and fills the street, complement,
        /// district and state. It then loads the city combo by exact upper-cased name and copies
        /// the selected city code into `ctl_entrega_codibge`.
        /// </summary>
        private void consultaCep()
        {
            string cidade = "";
            try
            {
                var consulta = new AtendeClienteClient("AtendeClientePort");
                enderecoERP end = consulta.consultaCEP(this.ctl_entrega_cep.Text);
                if (end != null)
                {
                    this.ctl_entrega_logradouro.Text = UteisForms.removeCaracteresEspeciais((end.end.ToString()));
                    // The complement is written only when the service returns one, so an earlier
                    // complement stays in the field otherwise.
                    if (end.complemento != null)
                    {
                        this.ctl_entrega_complemento.Text = UteisForms.removeCaracteresEspeciais(end.complemento);
                    }
                    this.ctl_entrega_bairro.Text = UteisForms.removeCaracteresEspeciais(end.bairro.ToString());
                    this.txtEstado.Text = end.uf.ToString();
                    cidade = UteisForms.removeCaracteresEspeciais(end.cidade.ToString().ToUpper());
                    carregaCidade(cidade, 1);
                    this.ctl_entrega_codibge.Text = this.txtCidade.SelectedValue.ToString();

                }

            }
            catch (FaultException)
            {
                MessageBox.Show("CEP NÃO ENCONTRADO OU INVALIDO.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.ctl_entrega_cep.Clear();
                this.ctl_entrega_cep.Focus();
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                MessageBox.Show("Não foi possivel completar a operação\nVerifique sua conexão com a internet.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.ctl_entrega_cep.Clear();
            }
            catch (Exception)
            {
                MessageBox.Show("Não foi possivel completar a operação\nVerifique sua conexão com a internet.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.ctl_entrega_cep.Clear();
            }
        }

        /// <summary>
        /// `Tipo` 0 lists every city of the state given in `Texto`, ordered by name, and leaves
        /// nothing selected. `Tipo` 1 loads only cities whose name equals `Texto`, keeping the
        /// combo's default selection. Single quotes are doubled before the text is put into the
        /// SQL.
        /// </summary>
        private void carregaCidade(String Texto, int Tipo)
        {
            string strSql = "";

            if (Tipo == 0)
            {
                strSql = "SELECT cod_cidade , nome_cidade FROM cidade WHERE ESTADO = '" + Texto.ToUpper().Replace("'", "''") + "'  order by nome_cidade ";

            }
            if (Tipo == 1)
            {
                strSql = "SELECT cod_cidade , nome_cidade FROM cidade WHERE nome_cidade = '" + Texto.ToUpper().Replace("'", "''") + "' ";
            }

            // `carregaCombo` returns the combo, which is assigned back; `cod_cidade` becomes the
            // value member and `nome_cidade` the shown text.
            this.txtCidade = UteisForms.carregaCombo(strSql, this.txtCidade, "cod_cidade", "nome_cidade");

            if (Tipo == 0)
            {
                this.txtCidade.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Leaving the state field reloads the city list for that state, which clears any
        /// previously selected city.
        /// </summary>
        private void txtEstado_Leave(object sender, EventArgs e)
        {
            if (this.txtEstado.Text != "")
            {
                carregaCidade(this.txtEstado.Text, 0);
            }
        }

        /// <summary>
        /// Copies the selected city's `cod_cidade` into the IBGE code field, but only when the
        /// combo shows some text.
        /// </summary>
        private void txtCidade_Leave(object sender, EventArgs e)
        {
            if (this.txtCidade.Text != "")
            {
                this.ctl_entrega_codibge.Text = this.txtCidade.SelectedValue.ToString();
            }
        }


        /// <summary>
        /// Searches automatically only for numeric text longer than 6 characters. For example,
        /// "7891234" (7 digits) triggers `buscaProduto` with "E" and "123456" does not. Each
        /// further digit typed triggers it again.
        /// </summary>
        private void txtProduto_TextChanged(object sender, EventArgs e)
        {
            String texto = txtProduto.Text;

            if (UTEIS.UteisForms.IsNumeric(texto))
            {
                if (texto.Length > 6)
                {
                    buscaProduto(texto, "E");
                }
            }
        }


        private void localEstoqueToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lists only stock locations of the current company, then selects the configured pre-sale
        /// location. A conversion or query failure is shown in a message box.
        /// </summary>
        private void carregaLocalEstoque()
        {
            try
            {
                this.txtLocalEstoque = UteisForms.carregaCombo(" SELECT local_estoque_id , nome  FROM local_estoque (NOLOCK) WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString(), this.txtLocalEstoque, "local_estoque_id", "nome");
                this.txtLocalEstoque.SelectedValue = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoquePreVenda);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Binds the product's stock per location for the current company. The columns are
        /// formatted only when rows came back.
        /// </summary>
        private void carregaProdutoEstoque(int IdProduto)
        {
            try
            {
                this.gridLocalEstoque.DataSource = bll.CarregaProdutoEstoque(IdProduto, UteisEmpresa.IdEmpresa);
                if (gridLocalEstoque.RowCount > 0)
                {
                    formataProdutoEstoque();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Clears `al_colunasProdutoEstoque` first so repeated loads do not stack definitions. It
        /// then adds seven, one per column in the order returned by `CarregaProdutoEstoque`, and
        /// passes them to `formataGrade1`.
        /// </summary>
        private void formataProdutoEstoque()
        {
            al_colunasProdutoEstoque.Clear();

            this.formataColunaDataGrid = new FormataColunaDataGrid();
            this.formataColunaDataGrid.NomeColuna = "Empresa";
            this.formataColunaDataGrid.TamanhoColuna = "300";
            this.formataColunaDataGrid.FormatoColuna = "";
            // `InvisivelColuna` "x" is set on Empresa, Id. Local and Qtde. Ped.; `TravarColuna`
            // "x" is set on the four columns from Local Estoque onward.
            this.formataColunaDataGrid.InvisivelColuna = "x";
            this.formataColunaDataGrid.TravarColuna = "";
            this.formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(this.formataColunaDataGrid);


            this.formataColunaDataGrid = new FormataColunaDataGrid();
            this.formataColunaDataGrid.NomeColuna = "Id. Local";
            this.formataColunaDataGrid.TamanhoColuna = "60";
            this.formataColunaDataGrid.FormatoColuna = "";
            this.formataColunaDataGrid.InvisivelColuna = "x";
            this.formataColunaDataGrid.TravarColuna = "";
            this.formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(this.formataColunaDataGrid);

            this.formataColunaDataGrid = new FormataColunaDataGrid();
            this.formataColunaDataGrid.NomeColuna = "Local Estoque";
            this.formataColunaDataGrid.TamanhoColuna = "300";
            this.formataColunaDataGrid.FormatoColuna = "";
            this.formataColunaDataGrid.InvisivelColuna = "";
            this.formataColunaDataGrid.TravarColuna = "x";
            this.formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(this.formataColunaDataGrid);

            this.formataColunaDataGrid = new FormataColunaDataGrid();
            this.formataColunaDataGrid.NomeColuna = "Qtde.";
            this.formataColunaDataGrid.TamanhoColuna = "80";
            this.formataColunaDataGrid.FormatoColuna = "";
            this.formataColunaDataGrid.InvisivelColuna = "";
            this.formataColunaDataGrid.TravarColuna = "x";
            this.formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(this.formataColunaDataGrid);

            this.formataColunaDataGrid = new FormataColunaDataGrid();
            this.formataColunaDataGrid.NomeColuna = "Qtde. Res.";
            this.formataColunaDataGrid.TamanhoColuna = "80";
            this.formataColunaDataGrid.FormatoColuna = "";
            this.formataColunaDataGrid.InvisivelColuna = "";
            this.formataColunaDataGrid.TravarColuna = "x";
            this.formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(this.formataColunaDataGrid);

            this.formataColunaDataGrid = new FormataColunaDataGrid();
            this.formataColunaDataGrid.NomeColuna = "Qtde. Ped.";
            this.formataColunaDataGrid.TamanhoColuna = "80";
            this.formataColunaDataGrid.FormatoColuna = "";
            this.formataColunaDataGrid.InvisivelColuna = "x";
            this.formataColunaDataGrid.TravarColuna = "x";
            this.formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(this.formataColunaDataGrid);

            this.formataColunaDataGrid = new FormataColunaDataGrid();
            this.formataColunaDataGrid.NomeColuna = "Saldo";
            this.formataColunaDataGrid.TamanhoColuna = "80";
            this.formataColunaDataGrid.FormatoColuna = "";
            this.formataColunaDataGrid.InvisivelColuna = "";
            this.formataColunaDataGrid.TravarColuna = "x";
            this.formataColunaDataGrid.AlinharColuna = "";
            al_colunasProdutoEstoque.Add(this.formataColunaDataGrid);


            UteisForms.formataGrade1(this.gridLocalEstoque, al_colunasProdutoEstoque);

        }

        private void tabLocalEstoque_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Uses sale type 1 when the sale-type combo is empty. After `CarregaDadosTipoVenda`, an
        /// empty `TipoPreco` leads to fetching `PercentualTabelaPreco` for `IdTabelPreco` and using
        /// the price-table search; any other value uses the plain product search.
        /// </summary>
        private void PesquisarProduto()
        {

            int IdTipoVenda = 1;
            if (ctl_tipo_venda_id.Text != "")
            {
                IdTipoVenda = Convert.ToInt32(ctl_tipo_venda_id.SelectedValue);
            }


            CarregaDadosTipoVenda(IdTipoVenda);
            if (this.TipoPreco == "")
            {
                PercentualTabelaPreco = bll.BuscaTabelaPreco(IdTabelPreco);
                carregaPesquisaProdutoTabela();
            }
            else
            {
                carregaPesquisaProduto();
            }
        }

        /// <summary>
        /// F2 always opens the product search. Enter opens it only when no product id is loaded
        /// yet.
        /// </summary>
        private void txtProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                PesquisarProduto();

            }
            if (e.KeyCode == Keys.Return)
            {
                if (this.ctl_produto_id.Text == "")
                {
                    PesquisarProduto();
                }
            }
        }

        #endregion
    }
}
