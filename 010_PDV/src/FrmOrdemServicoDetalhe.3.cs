/*
 * Builds service-order items and headers from the form's controls and saves them, then turns a
 * saved service order into a pre-sale. Saving through the button or F10 writes the header with
 * AtualizaRegistro and then calls GerarPreVenda. GerarPreVenda opens one connection and one
 * transaction, inserts the pre-sale header and its items, links the order and pre-sale ids both
 * ways, commits, and opens the pre-sale form. The steps share fields such as tran, conn_TRAN,
 * IdPreVenda and the _entrega_ address values, so buscaPessoaEntrega has to fill the address
 * before SalvarPreVendaCabecalho reads it. Other methods keep the two discount boxes in step and
 * check them against a per-item maximum, adjust stock for the items of a generated invoice, and
 * write that invoice to a semicolon-separated log file.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using DAO;
using UTEIS;
using FORMSPADRAO;
using BLL;
using UtilitariosAtualizador;
using POJOS;
using POJOS.Utilitarios;
using static UTEIS.UteisForms;
using UTEIS.ZPL;
using RELATORIOS;
using CRESCEVENDAS;
using System.Xml.Serialization;
using System.IO.Ports;
using System.Xml.Schema;


namespace PDV
{
    public partial class FrmOrdemServicoDetalhe : FrmCadPadraoDetalhes
    {
        #region Métodos

        /// <summary>
        /// Builds one OrdemServicoItem from the item-entry controls and passes it, with the header
        /// and its action, to bll.SalvaNota. The item action comes from whether an item id is
        /// present. ReservarEstoqueAnterior and QuantidadeAnterior are passed along so the save
        /// sees the earlier reservation and quantity. Returns SalvaNota's result, or false when any
        /// step throws; in that case the message is shown here and nothing is rethrown.
        /// </summary>
        bool VendaNormal(OrdemServico rmOrdemServico, string _acao, DateTime? DataValidade)
        {
            bool ok = false;
            try
            {
                // The location must be set before the (int) cast further down, because unboxing a
                // null SelectedValue to int would throw.
                if (this.txtLocalEstoque.SelectedValue == null)
                {
                    this.txtLocalEstoque.SelectedValue = ConfiguracaoSistema.IdLocalEstoquePreVenda;
                }

                string _acaoItens = "";

                OrdemServicoItem rmOrdemServicoItem = new OrdemServicoItem();

                // Convert.ToInt32 throws on an empty or non-numeric product id; the catch turns
                // that into a message and a false result.
                rmOrdemServicoItem.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                if (ctl_tecnico_id.Text != "")
                    rmOrdemServicoItem.tecnico_id = Convert.ToInt32(ctl_tecnico_id.Text);
                // Starts from IdOrcamento; the order-id text box overrides it further down when it
                // holds a value.
                rmOrdemServicoItem.ordem_servico_id = IdOrcamento;
                rmOrdemServicoItem.preco_custo = ctl_preco_custo.Value;
                rmOrdemServicoItem.preco_venda = ctl_preco_venda.Value;
                rmOrdemServicoItem.preco_vendido = ctl_preco_vendido.Value;
                rmOrdemServicoItem.local_estoque_id = (int) this.txtLocalEstoque.SelectedValue;

                // P marks a part and S a service, following the ctl_peca radio choice.
                if (ctl_peca.Checked)
                    rmOrdemServicoItem.peca_servico = "P";
                else
                    rmOrdemServicoItem.peca_servico = "S";

                // With acréscimo selected, the item stores no discount. With desconto selected,
                // both the percentage and the value are copied. If neither is checked, the fields
                // keep whatever a new OrdemServicoItem holds.
                if (txtAcrescimo.Checked)
                {
                    rmOrdemServicoItem.percentual_desconto = 0;
                    rmOrdemServicoItem.valor_desconto = 0;
                }

                if (txtDesconto.Checked)
                {
                    rmOrdemServicoItem.percentual_desconto = txtPerDescAcre.Value;
                    rmOrdemServicoItem.valor_desconto = txtDescAcres.Value;
                }

                rmOrdemServicoItem.quantidade = ctl_quantidade.Value;
                // The total is quantity times sold price, rounded to 2 places, for example 3 ×
                // 2.50 = 7.50. The discount fields are stored separately and are not subtracted
                // here.
                rmOrdemServicoItem.total_item = UteisForms.ArredonaDecimal((ctl_quantidade.Value * ctl_preco_vendido.Value), 2);
                rmOrdemServicoItem.observacao = ctl_observacao.Text;

                if (ctl_reservar_estoque.Checked)
                    rmOrdemServicoItem.reservar_estoque = "S";
                else if (!ctl_reservar_estoque.Checked)
                    rmOrdemServicoItem.reservar_estoque = "N";

                if (ctl_ordem_servico_id.Text != "")
                    rmOrdemServicoItem.ordem_servico_id = Convert.ToInt32(ctl_ordem_servico_id.Text);

                // An empty item id means a new item (Incluir). Otherwise the id is parsed and the
                // existing item is updated (Alterar).
                if (ctl_ordem_servico_item_id.Text == "")
                    _acaoItens = "Incluir";
                else if (ctl_ordem_servico_item_id.Text != "")
                {
                    rmOrdemServicoItem.ordem_servico_item_id = Convert.ToInt32(ctl_ordem_servico_item_id.Text);
                    _acaoItens = "Alterar";
                }

                ok = bll.SalvaNota(rmOrdemServico, rmOrdemServicoItem, _acao, _acaoItens, this.Name, ReservarEstoqueAnterior, QuantidadeAnterior);

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return ok;
        }

        /// <summary>
        /// Resets the item-entry area for the next item: prices, totals, discounts and stock go to
        /// 0, quantity to 1, service and discount modes are selected and reservation is turned off.
        /// The stock location is kept unless it is empty, in which case the pre-sale default is
        /// used.
        /// </summary>
        private void limpaDadosItens()
        {
            ctl_servico.Checked = true;
            ctl_produto_id.Clear();
            txtProduto.Clear();
            ctl_preco_custo.Text = "0";
            ctl_preco_venda.Text = "0";
            ctl_preco_vendido.Text = "0";
            ctl_total_item.Text = "0";
            txtDescAcres.Text = "0";
            txtPerDescAcre.Text = "0";
            txtEstoque.Text = "0";
            txtDesconto.Checked = true;
            ctl_observacao.Clear();
            ctl_ordem_servico_item_id.Clear();
            ctl_reservar_estoque.Checked = false;
            ctl_ean.Clear();
            ctl_quantidade.Text = "1";
            if (this.txtLocalEstoque.SelectedValue == null)
            {
                this.txtLocalEstoque.SelectedValue = ConfiguracaoSistema.IdLocalEstoquePreVenda;
            }
        }

        /// <summary>
        /// Fills the stock-location combo with the current company's locations, using
        /// local_estoque_id as the value and nome as the text. It then preselects the pre-sale
        /// default location from ConfiguracaoSistema. The field is replaced by the combo that
        /// carregaCombo returns.
        /// </summary>
        private void carregaLocalEstoque()
        {
            try
            {
                txtLocalEstoque = UteisForms.carregaCombo(" SELECT local_estoque_id , nome  FROM local_estoque (NOLOCK) WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString(), this.txtLocalEstoque,
                               "local_estoque_id", "nome");
                this.txtLocalEstoque.SelectedValue = ConfiguracaoSistema.IdLocalEstoquePreVenda;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the order header from the form and saves it through SalvarCabecalho. When _tran
        /// is null, as in btnSalvar_Click, the header is saved on its own connection; otherwise it
        /// is saved on RmDao inside that transaction. Exceptions are shown in a message box and not
        /// passed on to the caller.
        /// </summary>
        bool AtualizaRegistro(string StatusOrdemServico, OrdemServicoDAO RmDao, SqlTransaction _tran)
        {
            try
            {
                // The id picked in the F7 search, kept in the static
                // OrdemServicoBLL.ordem_servico_id, takes precedence over the text box. With
                // neither set, IdOrcamento keeps its current value.
                if (OrdemServicoBLL.ordem_servico_id > 0)
                    IdOrcamento = OrdemServicoBLL.ordem_servico_id;
                else if (ctl_ordem_servico_id.Text != "")
                    IdOrcamento = Convert.ToInt32(ctl_ordem_servico_id.Text);

                // Runs before the subtotal, discount and total controls are read into the header.
                CarregaValores();

                int _PedidoId = 0;

                // When the sale-type combo is empty, the header stores tipo_venda_id 0.
                if (ctl_tipo_venda_id.Text != "")
                    _PedidoId = (int)ctl_tipo_venda_id.SelectedValue;

                OrdemServico rmOrdemServico = new OrdemServico();

                rmOrdemServico.empresa_id = UteisEmpresa.IdEmpresa;
                // Client, seller and both dates are parsed directly, so an empty or invalid value
                // throws and lands in the catch below.
                rmOrdemServico.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
                rmOrdemServico.nome_cliente = txtPessoa.Text;
                rmOrdemServico.vendedor_id = Convert.ToInt32(ctl_vendedor_id.Text);
                rmOrdemServico.data_emissao = Convert.ToDateTime(ctl_data_emissao.Text);
                rmOrdemServico.data_abertura = Convert.ToDateTime(ctl_data_entrada.Text);
                rmOrdemServico.observacao = txtObservacao.Text;
                rmOrdemServico.subtotal = ctl_subtotal.Value;
                rmOrdemServico.descontos = ctl_descontos.Value;
                rmOrdemServico.total = ctl_total_orcamento.Value;
                rmOrdemServico.numero_serie = ctl_numero_serie.Text;

                // An empty mileage box is saved as 0; non-numeric text throws.
                if (ctl_kilometragem.Text != "")
                    rmOrdemServico.kilometragem = Convert.ToInt32(ctl_kilometragem.Text);
                else
                    rmOrdemServico.kilometragem = 0;

                rmOrdemServico.modelo = ctl_modelo.Text;
                rmOrdemServico.placa = ctl_placa.Text;
                rmOrdemServico.defeito_reclamado = ctl_defeito_reclamado.Text;
                // The cast throws if no brand is selected in the combo.
                rmOrdemServico.marca_id = (int)ctl_marca_id.SelectedValue;
                rmOrdemServico.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                rmOrdemServico.tipo_venda_id = _PedidoId;
                rmOrdemServico.status_ordem_servico = "A";
                rmOrdemServico.data_ultima_alteracao = UteisForms.DataServidor();
                rmOrdemServico.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                rmOrdemServico.ordem_servico_id = IdOrcamento;
                // The status that reaches the database is the one the caller passes;
                // btnSalvar_Click passes A.
                rmOrdemServico.status_ordem_servico = StatusOrdemServico;

                SalvarCabecalho(rmOrdemServico, RmDao, _tran);

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return true;
        }

        /// <summary>
        /// With no transaction, opens a short-lived connection with its own OrdemServicoDAO and
        /// ignores rmDao1. With a transaction, uses rmDao1 so the update joins that transaction.
        /// Exceptions go back to the caller, so true is returned only when the update did not
        /// throw.
        /// </summary>
        public bool SalvarCabecalho(OrdemServico model, OrdemServicoDAO rmDao1, SqlTransaction _tran)
        {
            try
            {

                if (_tran == null)
                {

                    using (SqlConnection conn = new DB.ConexaoSql().Open())
                    {
                        OrdemServicoDAO rmDao = new OrdemServicoDAO(conn);
                        rmDao.AtualizarRegistro(model, null);
                    }
                }
                else
                {
                    rmDao1.AtualizarRegistro(model, _tran);
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }

            return true;
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Also runs from F10 with null arguments. A blocked system (Informativo.bloqueado equal to
        /// 1) stops it before anything is saved. AtualizaRegistro handles its own errors, so
        /// GerarPreVenda is called in either case.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Contoso Software!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            AtualizaRegistro("A", null, null);
            GerarPreVenda();
        }

        /// <summary>
        /// Loads the client's address of type C into the _entrega_ fields that
        /// SalvarPreVendaCabecalho copies into the pre-sale. The fields are cleared first, so a
        /// client with no address (null result) leaves them empty instead of holding the previous
        /// client's values.
        /// </summary>
        private void buscaPessoaEntrega(int IdPessoa)
        {
            try
            {
                _entrega_estado = "";
                _entrega_cep = "";
                _entrega_logradouro = "";
                _entrega_numero = "";
                _entrega_complemento = "";
                _entrega_referencia = "";
                _entrega_bairro = "";
                _entrega_codibge = "";
                _entrega_cidade = "";

                PreVenda rmDTO = bll.BuscaPessoaEndereco(IdPessoa, "C");

                if (rmDTO != null)
                {
                    _entrega_estado = rmDTO.Estado;
                    _entrega_cep = rmDTO.entrega_cep;
                    _entrega_logradouro = rmDTO.entrega_logradouro;
                    _entrega_numero = rmDTO.entrega_numero;
                    _entrega_complemento = rmDTO.entrega_complemento;
                    _entrega_referencia = rmDTO.entrega_referencia;
                    _entrega_bairro = rmDTO.entrega_bairro;
                    _entrega_codibge = rmDTO.entrega_codibge;
                    _entrega_cidade = rmDTO.Cidade;


                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checks, in order, the user's permission, the closing date, that an order id exists, that
        /// the order is not shown as Fechada, and that a client is set. Any failed check returns
        /// before the database is touched.
        /// </summary>
        private void GerarPreVenda()
        {
            try
            {
                // LIBERAÇÃO DO USUARIO
                if (!UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Orçamento - Gerar Pré Venda", "PDV"))
                {
                    return;
                }

                if (!UteisForms.IsDate(ctl_data_fechamento.Text))
                {
                    MessageBox.Show("Data de Fechamento Inválida !.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (ctl_ordem_servico_id.Text == "")
                {
                    MessageBox.Show("Necessário existir um Orçamento!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (lblSituacaoOrcamento.Text == "Fechada")
                {
                    MessageBox.Show("Ordem de Serviço Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                if (ctl_pessoa_id.Text == "")
                {
                    MessageBox.Show("Necessário existir um Cliente!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                buscaPessoaEntrega(Convert.ToInt32(ctl_pessoa_id.Text));

                // The connection and the three DAOs go into fields so that
                // SalvarPreVendaCabecalho, SalvaPreVendaItem and AtualizaIdOrcamentoPreVenda write
                // through the same connection and transaction.
                conexaoSQL_TRAN = new DB.ConexaoSql();

                using (SqlConnection connTran = conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmPreVendaDAO = new PreVendaDAO(conn_TRAN);
                    rmPreVendaItemDAO = new PreVendaItemDAO(conn_TRAN);
                    rmOrdemServicoDAO = new OrdemServicoDAO(conn_TRAN);

                    // One ReadCommitted transaction covers the header, the items and both id
                    // links. The helpers rethrow, so a failure skips Commit and the connection
                    // closes at the end of the using with nothing committed.
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                    // The order matters: SalvarPreVendaCabecalho sets IdPreVenda, and the next two
                    // calls write that id.
                    SalvarPreVendaCabecalho();
                    AtualizaIdOrcamentoPreVenda();
                    // Links the other way round from the previous call, storing the pre-sale id on
                    // the service order inside the same transaction.
                    rmOrdemServicoDAO.AtualizarPreVendaId(Convert.ToInt32(ctl_ordem_servico_id.Text), IdPreVenda, tran);

                    tran.Commit();

                    MessageBox.Show("Pré-Venda gerada com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // After the commit, the pre-sale detail form is opened through MenuSistema
                    // with the new id, and this form closes.
                    Form tela = null;
                    tela = new PDV.FrmPreVendaDetalhe();
                    MenuSistema.menuPrincipal("PDV." + tela.Name, IdPreVenda.ToString(), "PDV");
                    this.Close();
                }
            }
            catch (Exception exc)
            {
                // Errors from the checks or from any database step end here and are only shown.
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Stores the service-order id on the new pre-sale inside tran. Errors are rethrown so
        /// GerarPreVenda skips the commit.
        /// </summary>
        private void AtualizaIdOrcamentoPreVenda()
        {
            try
            {
                rmPreVendaDAO.AtualizarOrcamentoId(Convert.ToInt32(ctl_ordem_servico_id.Text), IdPreVenda, tran);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Fills the pre-sale from the order totals, client, seller and the _entrega_ address. The
        /// remaining fields get fixed values: status A, venda V, tipo P, no home delivery, no route
        /// or romaneio. The sale type defaults to 1 when the combo is empty.
        /// </summary>
        private void SalvarPreVendaCabecalho()
        {
            try
            {
                int _OrcamentoId = 1;

                if (ctl_tipo_venda_id.Text != "")
                    _OrcamentoId = (int)ctl_tipo_venda_id.SelectedValue;

                PreVenda rmPreVenda = new PreVenda();

                rmPreVenda.empresa_id = UteisEmpresa.IdEmpresa;
                rmPreVenda.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
                rmPreVenda.vendedor_id = Convert.ToInt32(ctl_vendedor_id.Text);
                rmPreVenda.entrega_cep = _entrega_cep;
                rmPreVenda.entrega_logradouro = _entrega_logradouro;
                rmPreVenda.entrega_numero = _entrega_numero;
                rmPreVenda.entrega_complemento = _entrega_complemento;
                rmPreVenda.entrega_referencia = _entrega_referencia;
                rmPreVenda.entrega_bairro = _entrega_bairro;
                rmPreVenda.entrega_codibge = _entrega_codibge;
                rmPreVenda.entrega_telefone = "";
                rmPreVenda.entrega_email = "";
                rmPreVenda.data_emissao = UteisForms.DataServidor();
                rmPreVenda.observacao = txtObservacao.Text;
                rmPreVenda.subtotal = ctl_subtotal.Value;
                rmPreVenda.acrescimos = 0;
                rmPreVenda.descontos = ctl_descontos.Value;
                rmPreVenda.total_pre_venda = ctl_total_orcamento.Value;
                rmPreVenda.peso = ctl_peso.Value;
                rmPreVenda.tipo_venda_id = _OrcamentoId;
                rmPreVenda.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                rmPreVenda.romaneio_id = 0;
                rmPreVenda.rota_id = 0;
                rmPreVenda.status_pre_venda = "A";
                rmPreVenda.venda = "V";
                rmPreVenda.codigo_pre_venda = "";
                rmPreVenda.nome_cliente = txtPessoa.Text;
                rmPreVenda.venda_externa = "N";
                rmPreVenda.tipo_documento_fiscal_id = 0;
                rmPreVenda.tipo_pre_venda = "P";
                rmPreVenda.entrega_domicilio = "N";
                rmPreVenda.operacao_presencial = "N";


                // IdPreVenda is read from the model right after the insert, so InserirRegistro has
                // to set pre_venda_id on it.
                rmPreVendaDAO.InserirRegistro(rmPreVenda, tran);

                // REGISTRO DO PRE VENDA ID, PARA OUTRAS TELAS

                IdPreVenda = rmPreVenda.pre_venda_id;

                // Items are inserted only after IdPreVenda is known, because each item carries it.
                SalvaPreVendaItem();

            }
            catch (Exception exc)
            {
                throw exc;
            }

        }

        /// <summary>
        /// Reads the order's items through a second connection stored in the conn field, outside
        /// the transaction. Each item is inserted as a pre-sale item through rmPreVendaItemDAO on
        /// tran. An order with no items produces a pre-sale header with no items.
        /// </summary>
        private void SalvaPreVendaItem()
        {
            try
            {
                conexaoSQL = new DB.ConexaoSql();
                using (SqlConnection connItens = conn = conexaoSQL.Open())
                {
                    // The order id is parsed again from the text box; GerarPreVenda has already
                    // checked that it is not empty.
                    foreach (OrdemServicoItem ptDTO in new OrdemServicoItemDAO(conn).TodosRegistros(Convert.ToInt32(ctl_ordem_servico_id.Text),null))
                    {
                        PreVendaItem rmDto = new PreVendaItem();
                        rmDto.produto_id = ptDTO.produto_id;
                        rmDto.pre_venda_id = IdPreVenda;
                        rmDto.preco_custo = ptDTO.preco_custo;
                        rmDto.preco_venda = ptDTO.preco_venda;
                        rmDto.preco_venda = ptDTO.preco_venda;
                        rmDto.preco_vendido = ptDTO.preco_vendido;
                        rmDto.quantidade = ptDTO.quantidade;
                        rmDto.percentual_desconto = ptDTO.percentual_desconto;
                        // Service-order items carry no acréscimo, so both acréscimo fields are
                        // zero; the discount maps from valor_desconto.
                        rmDto.percentual_acrescimo = 0;
                        rmDto.acrescimos = 0;
                        rmDto.descontos = ptDTO.valor_desconto;
                        rmDto.total_item = ptDTO.total_item;
                        rmDto.observacao = ptDTO.observacao;
                        rmDto.data_validade = null;
                        // Every copied item gets entrega 1 and no expiry date, while the
                        // reservation flag and stock location are kept from the order item.
                        rmDto.entrega = 1;
                        rmDto.reservar_estoque = ptDTO.reservar_estoque;
                        rmDto.local_estoque_id = ptDTO.local_estoque_id;
                        rmPreVendaItemDAO.InserirRegistro(rmDto, tran);
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        private void txtFormaPagamento_Leave(object sender, EventArgs e)
        {
        }

        private void txtCondicaoPagamento_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Checks the percentage against the maximum first, so a rejected value is already reset to
        /// 0 before the total is recalculated.
        /// </summary>
        private void txtPerDescAcre_Leave(object sender, EventArgs e)
        {
            ValidaDesontoMaximo();

            calculaTotal();
        }

        /// <summary>
        /// Applies only in discount mode and only when the setting
        /// PermiteVendaAcimaDescontoMaximoItem is N. A percentage above DescontoMaximoItem shows a
        /// message and asks for an override. Without the override, both discount boxes are reset to
        /// 0 and focus goes back to the percentage. For example, with a maximum of 10, entering 10
        /// passes, while 15 triggers the check.
        /// </summary>
        private void ValidaDesontoMaximo()
        {
            if (txtDesconto.Checked && ConfiguracaoSistema.PermiteVendaAcimaDescontoMaximoItem == "N")
            {
                if (txtPerDescAcre.Value > DescontoMaximoItem)
                {
                    MessageBox.Show("Desconto abaixo do Máximo não permitido.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (!VerificaPermissaoDescontoItem())
                    {
                        txtPerDescAcre.Text = "0";
                        this.txtDescAcres.Text = "0";
                        this.txtPerDescAcre.Focus();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the logged-in user already has the Desconto Excedido permission.
        /// Otherwise it opens FrmLogin and checks the permission for the id entered there. An empty
        /// login id returns false without any check.
        /// </summary>
        private bool VerificaPermissaoDescontoItem()
        {
            bool _ok = UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Desconto Excedido", "PDV");

            if (!_ok)
            {
                FrmLogin rmFormLogin = new FrmLogin();
                rmFormLogin.ShowDialog();

                if (rmFormLogin.txtIdLogin.Text == "")
                    return false;

                _ok = UteisForms.VerificarPermissao(Convert.ToInt32(rmFormLogin.txtIdLogin.Text), "Desconto Excedido", "PDV");
            }
            else
                _ok = true;

            return _ok;

        }

        /// <summary>
        /// Converts the discount value into a percentage of quantity times sold price, for example
        /// 2 × 50 = 100 as the base. Setting the percentage text raises its TextChanged handler,
        /// which recomputes the value box from that percentage.
        /// </summary>
        private void txtDescAcres_Leave(object sender, EventArgs e)
        {
            decimal _subItem = (ctl_quantidade.Value * ctl_preco_vendido.Value);
            txtPerDescAcre.Text = UteisForms.calculaPercentual(_subItem, this.txtDescAcres.Value).ToString();

            ValidaDesontoMaximo();

            calculaTotal();
        }

        /// <summary>
        /// Recomputes the discount value from the percentage each time the text changes, on the
        /// same quantity-times-price base. Editing either box therefore keeps the other in step.
        /// </summary>
        private void txtPerDescAcre_TextChanged(object sender, EventArgs e)
        {
            decimal _subItem = (ctl_quantidade.Value * ctl_preco_vendido.Value);

            this.txtDescAcres.Text = UteisForms.calculaValor(_subItem, this.txtPerDescAcre.Value).ToString();
        }

        /// <summary>
        /// F7 searches for an order, F11 picks a stock location, F10 saves and Ctrl+N moves focus
        /// to the item grid.
        /// </summary>
        private void FrmOrdemServicoDetalhe_KeyDown(object sender, KeyEventArgs e)
        {


            if (e.KeyCode == Keys.F7)
            {
                // The static id is reset before the search, so only a positive value after the
                // dialog counts as a new choice.
                OrdemServicoBLL.ordem_servico_id = 0;
                FrmOrdemServicoPesquisa rmPesquisa = new FrmOrdemServicoPesquisa();
                rmPesquisa.ShowDialog();

                if (OrdemServicoBLL.ordem_servico_id > 0)
                {
                    ctl_ordem_servico_id.Text = OrdemServicoBLL.ordem_servico_id.ToString();
                }
                // Quantity and service mode are reset after the search whether or not an order was
                // chosen.
                ctl_quantidade.Text = "1";
                ctl_servico.Checked = true;

            }

            if (e.KeyCode == Keys.F11)
            {
                FrmSelecionarLocalEstoque fLocalEstoque = new FrmSelecionarLocalEstoque();
                DialogResult resultado = fLocalEstoque.ShowDialog();
                if (resultado == DialogResult.OK)
                {
                    // Copies the index, not the value, so the dialog's combo must list the same
                    // locations in the same order as this one.
                    txtLocalEstoque.SelectedIndex = fLocalEstoque.txtLocalEstoque.SelectedIndex;
                }
                ctl_ean.Focus();
            }

            if (e.KeyCode == Keys.F10)
            {
                btnSalvar_Click(null, null);
            }


            if (e.Control)
            {
                if (e.KeyCode.ToString() == "N")
                {
                    gridOrcamentoItem.Focus();
                }
            }

        }

        /// <summary>
        /// Returns false, with a message naming the turn's operator, when a cash turn is open
        /// (IdCaixaTurnos not 0) for an operator other than the current one. Otherwise it returns
        /// true.
        /// </summary>
        private bool verificaOperadorCaixa()
        {

            if ((ConfigFrenteCaixa.IdCaixaTurnos != 0) && (ConfigFrenteCaixa.IdOperadorTurno != ConfigFrenteCaixa.IdOperador))
            {
                MessageBox.Show("Existe um turno aberto para outro operador! " +
                                "\nOperador : " + ConfigFrenteCaixa.NomeOperadorTurno, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clears every text box, reloads the item grid with id -1 and resets the static invoice
        /// state (GerouNota N, NumeroNotaGerada 0). It deletes the file at strPathFile if one
        /// exists, writing log lines before and after each step.
        /// </summary>
        private void LimpaDadosVenda()
        {
            UteisForms.ArquivoLog(ArquivoMensagem1, "gerNFSaida : antes LimpaDadosVenda");
            UteisForms.limparTextBoxes(this);
            carregaOrcamentoItens(-1);
            ConfigFrenteCaixa.GerouNota = "N";
            FORMSNFCE.FrmFechamentoCupom.NumeroNotaGerada = 0;
            UteisForms.ArquivoLog(ArquivoMensagem1, "gerNFSaida : depois LimpaDadosVenda");
            if (File.Exists(strPathFile))
            {
                UteisForms.ArquivoLog(ArquivoMensagem1, "gerNFSaida : antes apagar arquivo");
                File.Delete(strPathFile);
                UteisForms.ArquivoLog(ArquivoMensagem1, "gerNFSaida : depois apagar arquivo");
            }

        }

        /// <summary>
        /// Goes through the items of invoice NumeroNotaGerada, read on their own connection. Only
        /// items whose consolida_estoque is N are passed to atualizaEstoque with the given
        /// operation. An item with quantidade_anterior above 0 gets estorno id 10; the others get
        /// 0.
        /// </summary>
        private void acertaEstoque(int Operacao)
        {
            try
            {
                using (SqlConnection conn = new DB.ConexaoSql().Open())
                {
                    foreach (NfSaidaItens item in new NfSaidaItensDAO(conn).TodosRegistros(FORMSNFCE.FrmFechamentoCupom.NumeroNotaGerada, null))
                    {
                        if (item.consolida_estoque == "N")
                        {
                            int _ID = 0;
                            int _produtoId = item.produto_id;
                            int _LocalEstoqueId = item.local_estoque_id;
                            decimal _quantidadeVendida = item.quantidade;
                            decimal _preco_venda = item.preco_venda;
                            decimal _quantidadeAnterior = item.quantidade_anterior;
                            string _cfop = item.cfop;
                            string strHistorico = "";
                            int _NfItensId = item.nf_saida_itens_id;
                            decimal _valorCusto = item.valor_custo;

                            // The history reads like Terminal : 3 - NFCE : 1520, using the
                            // terminal id and the invoice number.
                            strHistorico = "Terminal : " + ConfigFrenteCaixa.IdTerminal.ToString() +
                                " - NFCE : " + FORMSNFCE.FrmFechamentoCupom.NumeroNotaGerada;


                            if (_quantidadeAnterior > 0)
                                _ID = 10;

                            atualizaEstoque(_produtoId, _LocalEstoqueId, _quantidadeVendida, _preco_venda, strHistorico, _NfItensId, _quantidadeAnterior, Operacao, _ID, _cfop, _valorCusto);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// Fills the rmMovimentaEstoque field and hands it to rmUteisEstoque with the tran field,
        /// dated by the server clock. Errors are shown and not rethrown, so acertaEstoque goes on
        /// with the next item. Operation 6 additionally shows a deletion message.
        /// </summary>
        private void atualizaEstoque(int IdProduto, int IdLocalEstoque, decimal Quantidade, decimal PrecoVenda, string Historico, int IdNfItens, decimal QuantidadeAnterior, int Operacao, int IdOperacaoEstorno, string Cfop, decimal PrecoCusto)
        {
            try
            {
                rmMovimentaEstoque = new MovimentaEstoque();
                rmMovimentaEstoque.IdEmpresa = UteisEmpresa.IdEmpresa;
                rmMovimentaEstoque.IdLocalEstoque = IdLocalEstoque;
                rmMovimentaEstoque.IdProduto = IdProduto;
                rmMovimentaEstoque.IdOperacaoMovimentaEstoque = Operacao;
                rmMovimentaEstoque.Quantidade = Quantidade;
                rmMovimentaEstoque.PrecoCusto = PrecoCusto;
                rmMovimentaEstoque.Historico = Historico;
                rmMovimentaEstoque.IdUsuarioCadastro = ConfigFrenteCaixa.IdOperador;
                rmMovimentaEstoque.IdNfItens = IdNfItens;
                rmMovimentaEstoque.QuantidadeAnterior = QuantidadeAnterior;
                rmMovimentaEstoque.IdOperacaoEstorno = IdOperacaoEstorno;
                rmMovimentaEstoque.CFOP = Cfop;
                rmMovimentaEstoque.data_movimento = UteisForms.DataServidor();

                rmUteisEstoque.atualizaEstoque(rmMovimentaEstoque, tran);

                if (rmMovimentaEstoque.IdOperacaoMovimentaEstoque == 6)
                    MessageBox.Show("Item Excluído com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        /// <summary>
        /// Loads the invoice into the rmNotaFiscal field. On an error, the message is shown and
        /// rmNotaFiscal keeps whatever it held before.
        /// </summary>
        private void DadosNotaFiscal(int IdNotaFiscal)
        {
            try
            {

                DB.ConexaoSql conTMP = new DB.ConexaoSql();
                using (SqlConnection conn = conTMP.Open())
                {

                    NfSaidaDAO myLojaConfigDTO = new NfSaidaDAO(conn);
                    rmNotaFiscal = myLojaConfigDTO.LocalizarRegistro(IdNotaFiscal);
                }
                conTMP.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }

        }

        /// <summary>
        /// Writes the generated invoice to a text file named after its number under
        /// strPathFileLogVendas. The first line holds the header values; then come one line per
        /// item, PAGAMENTO lines for payments and RECEBER lines for receivables, each field ending
        /// in a semicolon. File.Create replaces an existing file with the same name.
        /// </summary>
        private void gerarArquivoLogVenda()
        {
            DadosNotaFiscal(FORMSNFCE.FrmFechamentoCupom.NumeroNotaGerada);
            string _arquivo = rmNotaFiscal.numero_nota.ToString();
            string PathFile = strPathFileLogVendas + _arquivo + ".txt";
            string DataValidade = "";

            try
            {
                using (FileStream fs = File.Create(PathFile))
                {
                    using (StreamWriter log = new StreamWriter(fs))
                    {
                        // The field order is fixed, so anything reading these lines by position
                        // depends on it; for example the fourth field is the series.
                        log.WriteLine(rmNotaFiscal.numero_nota.ToString() + ";" +
                            ConfigFrenteCaixa.CpfCnpj + ";" +

                            rmNotaFiscal.modelo + ";" +
                            rmNotaFiscal.serie + ";" +
                            rmNotaFiscal.subserie + ";" +
                            rmNotaFiscal.data_emissao.ToString() + ";" +

                            rmNotaFiscal.valor_produtos.ToString() + ";" +
                            rmNotaFiscal.valor_nf.ToString() + ";" +
                            rmNotaFiscal.chavenfe + ";" +
                            rmNotaFiscal.valor_frete.ToString() + ";" +
                            rmNotaFiscal.valor_ipi.ToString() + ";" +
                            rmNotaFiscal.valor_despesas.ToString() + ";" +
                            rmNotaFiscal.valor_seguro.ToString() + ";" +
                            rmNotaFiscal.valor_desconto.ToString() + ";" +
                            rmNotaFiscal.valor_icms.ToString() + ";" +
                            rmNotaFiscal.valor_icms_st.ToString() + ";" +
                            rmNotaFiscal.valor_iss.ToString() + ";" +
                            rmNotaFiscal.valor_pis.ToString() + ";" +
                            rmNotaFiscal.valor_cofins.ToString() + ";" +
                            rmNotaFiscal.base_icms.ToString() + ";" +
                            rmNotaFiscal.base_icms_st.ToString() + ";" +
                            rmNotaFiscal.base_pis.ToString() + ";" +
                            rmNotaFiscal.base_cofins.ToString() + ";");

                        try
                        {
                            DB.ConexaoSql conItens = new DB.ConexaoSql();
                            using (SqlConnection conn = conItens.Open())
                            {

                                NfSaidaItensDAO myLojaConfigDTO = new NfSaidaItensDAO(conn);

                                foreach (POJOS.NfSaidaItens rmDTO in myLojaConfigDTO.TodosRegistros(" WHERE nf_saida_id = " + FORMSNFCE.FrmFechamentoCupom.NumeroNotaGerada.ToString()))
                                {
                                    // An item without an expiry date is written as the text null
                                    // instead of an empty field.
                                    if (rmDTO.data_validade.ToString().Trim() != "")
                                    {
                                        DataValidade = rmDTO.data_validade.ToString();
                                    }
                                    else
                                    {
                                        DataValidade = "null";

                                    }
                                    log.WriteLine(rmDTO.EAN + ";" +
                                        rmDTO.unidademedida_id + ";" +
                                        rmDTO.quantidade + ";" +
                                        rmDTO.preco_venda + ";" +
                                        rmDTO.valor_frete + ";" +
                                        rmDTO.valor_ipi + ";" +
                                        rmDTO.valor_despesas + ";" +
                                        rmDTO.valor_seguro + ";" +
                                        rmDTO.valor_desconto + ";" +
                                        rmDTO.valor_icms + ";" +
                                        rmDTO.valor_iss + ";" +
                                        rmDTO.valor_pis + ";" +
                                        rmDTO.valor_cofins + ";" +
                                        rmDTO.valor_icms_st + ";" +
                                        rmDTO.valor_simples_nacional + ";" +

                                        rmDTO.percentual_frete + ";" +
                                        rmDTO.percentual_ipi + ";" +
                                        rmDTO.percentual_despesas + ";" +
                                        rmDTO.percentual_seguro + ";" +
                                        rmDTO.percentual_desconto + ";" +
                                        rmDTO.percentual_mva + ";" +
                                        rmDTO.aliquota_icms_debito + ";" +
                                        rmDTO.aliquota_icms_st_credito + ";" +
                                        rmDTO.aliquota_icms_st_debito + ";" +
                                        rmDTO.aliquota_iss + ";" +
                                        rmDTO.aliquota_pis + ";" +
                                        rmDTO.aliquota_cofins + ";" +
                                        rmDTO.aliquota_simples_nacional + ";" +
                                        rmDTO.base_calc_icms + ";" +
                                        rmDTO.base_calc_icms_st + ";" +
                                        rmDTO.base_pis + ";" +
                                        rmDTO.base_cofins + ";" +
                                        rmDTO.cfop + ";" +
                                        rmDTO.cst + ";" +
                                        rmDTO.tipo_pis_cofins_id.ToString() + ";" +
                                        rmDTO.reducao_base_caulculo.ToString() + ";" +
                                        rmDTO.local_estoque_id.ToString() + ";" +
                                        DataValidade + ";" +
                                        rmDTO.consolida_estoque + ";" +
                                        rmDTO.quantidade_anterior + ";" +
                                        rmDTO.valor_total + ";"
                                        );
                                }
                            }
                            // Each detail section opens and closes its own connection, so a
                            // failure in one leaves the lines already written in the file.
                            conItens.Close();


                            DB.ConexaoSql conPagamentos = new DB.ConexaoSql();
                            using (SqlConnection conn = conPagamentos.Open())
                            {

                                CaixaFormaPagamentosDAO myLojaConfigDTO = new CaixaFormaPagamentosDAO(conn);

                                foreach (POJOS.CaixaFormaPagamentos rmDTO in myLojaConfigDTO.TodosRegistros(" WHERE nf_saida_id = " + FORMSNFCE.FrmFechamentoCupom.NumeroNotaGerada.ToString()))
                                {
                                    // Payment lines carry only the payment form id and the amount,
                                    // for example PAGAMENTO;1;50.00; with those values.
                                    log.WriteLine("PAGAMENTO" + ";" +
                                        rmDTO.IdFormaPagamento + ";" +
                                        rmDTO.Valor + ";"
                                        );
                                }
                            }
                            conPagamentos.Close();

                            DB.ConexaoSql conLocal = new DB.ConexaoSql();
                            using (SqlConnection conn = conLocal.Open())
                            {

                                ContaPagarReceberDAO myLojaConfigDTO = new ContaPagarReceberDAO(conn);

                                // The filter uses the alias CP for the receivables query, matching
                                // the alias that this DAO's query is expected to use.
                                foreach (POJOS.ContaPagarReceber rmDTO in myLojaConfigDTO.TodosRegistros(" WHERE CP.nf_saida_id = " + FORMSNFCE.FrmFechamentoCupom.NumeroNotaGerada.ToString(), null))
                                {
                                    log.WriteLine("RECEBER" + ";" +
                                    rmDTO.pessoa_id + ";" +
                                    rmDTO.valor + ";" +
                                    rmDTO.data_emissao + ";" +
                                    rmDTO.data_vencimento + ";");
                                }
                            }
                            conLocal.Close();

                        }
                        catch (Exception err)
                        {
                            // Detail errors are shown with the full exception text. The header
                            // line is already written, so the file is still closed and kept with
                            // partial content.
                            MessageBox.Show(err.ToString());
                        }
                        log.Close();
                        log.Dispose();
                    }
                }

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }

        }
        #endregion

    }
}
