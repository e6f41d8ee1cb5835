/*
 * Lists delivery orders fetched through QueroApiClient, shows the selected order's customer,
 * address, items and payments, and exports that order into static ConfigFrenteCaixa fields. On
 * Load, the grids get their fixed columns and BindingSources, and the event-type combo is filled.
 * F5 or the button runs AtualizarPedidosAsync, which fills bsPedidos. Changing the selected row
 * then runs CarregarDetalhesPedidoSelecionadoAsync, which fetches the full order, writes the
 * detail labels and fills bsItens and bsPagamentos. F6 runs ExportarPedido, which reads those
 * labels and bound rows back into ConfigFrenteCaixa and closes the form. Each API call builds and
 * disposes its own client from configuration.
 */
using INTEGRACOES.ApiQuero;
using MercaFacilv2._2.FORMS;
using POJOS;
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using UTEIS;

namespace FORMSNFCE
{
    public class FrmPedidosQuero : Form
    {
        private IContainer components;
        private Panel panelTop;
        private Label label4;
        private ComboBox cboEventType;
        private Button btnAtualizar;
        private Label lblStatus;
        private SplitContainer splitMain;
        private SplitContainer splitBottom;
        private DataGridView dgvPedidos;
        private DataGridView dgvItens;
        private DataGridView dgvPagamentos;
        private GroupBox grpDetalhes;
        private Label txtEnderecoFormatado;
        private Label label7;
        private Label txtClientePedidosNoLojista;
        private Label label6;
        private Label txtClienteTelefone;
        private Label label5;
        private Label txtClienteDoc;
        private Label label3;
        private Label txtClienteNome;
        private Label label1;
        private Label txtDeliveryEstimado;
        private Label label9;
        private Label txtDeliveryEntreguePor;
        private Label label8;
        private Label label2;
        private Label label11;
        private Label label10;
        private Label txtEnderecoReferencia;
        private Label txtEnderecoComplemento;
        private Label txtEnderecoCidadeUF;
        private Label txtEnderecoBairro;
        private Label txtEnderecoNumero;
        private Label txtEnderecoRua;
        private Label txtEnderecoCEP;
        private Label label14;
        private Label label13;
        private Label label12;

        /// <summary>
        /// True only while the form is hosted by the Visual Studio designer; the handlers below
        /// check it so no runtime setup or API call happens there.
        /// </summary>
        private static bool IsDesignTime => LicenseManager.UsageMode == LicenseUsageMode.Designtime;

        /// <summary>
        /// The three sources sit between the grids and the row lists. Replacing a source's
        /// DataSource is how each grid is refreshed.
        /// </summary>
        private readonly BindingSource bsPedidos = new BindingSource();
        private readonly BindingSource bsItens = new BindingSource();
        private readonly BindingSource bsPagamentos = new BindingSource();

        /// <summary>
        /// Read once when the form is built from the Quero.Url app setting, with a fixed fallback
        /// address when the key is absent.
        /// </summary>
        private string ApiUrl = System.Configuration.ConfigurationManager.AppSettings["Quero.Url"] ?? "https://api.quero.io/";
        private string ApiUrlHomologacao = "https://stageapi.quero.io/";

        public FrmPedidosQuero()
        {
            InitializeComponent();
            TemaVisual.AplicarTemaCompleto(this);

            // In the designer, returning here means Load is never subscribed, so none of the grid
            // or combo setup below runs there.
            if (IsDesignTime) return;   // ✅ NÃO mexe em control.Text no designer

            Load += FrmPedidosQuero_Load;
        }

        private void FrmPedidosQuero_Load(object sender, EventArgs e)
        {
            if (IsDesignTime) return;   // ✅ NÃO mexe em control.Text no designer

            // Columns must exist before the sources are attached, since AutoGenerateColumns is off
            // and the grids would otherwise show nothing.
            SetupGrids();
            SetupBindings();

            // Subscribed only after bindings exist, so selection events raised while the grids are
            // first configured do not start detail loads.
            dgvPedidos.SelectionChanged += dgvPedidos_SelectionChanged;

            // Filled only when empty, so an item list set in the designer is kept. The default
            // selection is "CONFIRMED", which AtualizarPedidosAsync sends as the polling filter.
            if (cboEventType.Items.Count == 0)
            {
                cboEventType.Items.AddRange(new object[]
                {
                    "CREATED", "CONFIRMED", "DISPATCHED", "READY_FOR_PICKUP",
                    "PICKUP_AREA_ASSIGNED", "CONCLUDED", "CANCELLED",
                    "CANCELLATION_REQUESTED", "CANCELLATION_REQUEST_DENIED",
                    "ORDER_CANCELLATION_REQUEST"
                });
                cboEventType.SelectedItem = "CONFIRMED";
            }
        }

        /// <summary>
        /// AutoGenerateColumns is set to false again here before each DataSource assignment.
        /// Otherwise binding would add a column for every property of the row type.
        /// </summary>
        private void SetupBindings()
        {
            dgvPedidos.AutoGenerateColumns = false;
            dgvItens.AutoGenerateColumns = false;
            dgvPagamentos.AutoGenerateColumns = false;

            dgvPedidos.DataSource = bsPedidos;
            dgvItens.DataSource = bsItens;
            dgvPagamentos.DataSource = bsPagamentos;
        }

        /// <summary>
        /// Clearing first removes any designer columns. DataPropertyName uses nameof, so renaming a
        /// DTO or row property breaks the build instead of silently emptying a column. N2 shows two
        /// decimals, and the item quantity uses N3.
        /// </summary>
        private void SetupGrids()
        {
            ConfigureGrid(dgvPedidos);
            ConfigureGrid(dgvItens);
            ConfigureGrid(dgvPagamentos);

            dgvPedidos.Columns.Clear();
            dgvPedidos.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "OrderId", DataPropertyName = nameof(OrderEventPollingDto.OrderId), Width = 220 });
            dgvPedidos.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Código", DataPropertyName = nameof(OrderEventPollingDto.OrderCode), Width = 90 });
            dgvPedidos.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Status", DataPropertyName = nameof(OrderEventPollingDto.Status), Width = 140 });
            dgvPedidos.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Pagamento", DataPropertyName = nameof(OrderEventPollingDto.TypeOfPayment), Width = 110 });
            dgvPedidos.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Total", DataPropertyName = nameof(OrderEventPollingDto.TotalPrice), Width = 90, DefaultCellStyle = { Format = "N2" } });
            dgvPedidos.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Criado em", DataPropertyName = nameof(OrderEventPollingDto.CreatedAt), Width = 150, DefaultCellStyle = { Format = "dd/MM/yyyy HH:mm:ss" } });

            dgvItens.Columns.Clear();
            dgvItens.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "#", DataPropertyName = nameof(ItemGridRow.Index), Width = 40 });
            dgvItens.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Nome", DataPropertyName = nameof(ItemGridRow.Name), Width = 260 });
            dgvItens.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Cod. Externo", DataPropertyName = nameof(ItemGridRow.ExternalCode), Width = 110 });
            dgvItens.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "EAN", DataPropertyName = nameof(ItemGridRow.Ean), Width = 130 });
            dgvItens.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Qtde", DataPropertyName = nameof(ItemGridRow.Quantity), Width = 70, DefaultCellStyle = { Format = "N3" } });
            dgvItens.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Preço Un.", DataPropertyName = nameof(ItemGridRow.UnitPriceValue), Width = 85, DefaultCellStyle = { Format = "N2" } });
            dgvItens.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Opções", DataPropertyName = nameof(ItemGridRow.OptionsPriceValue), Width = 85, DefaultCellStyle = { Format = "N2" } });
            dgvItens.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Total", DataPropertyName = nameof(ItemGridRow.TotalPriceValue), Width = 85, DefaultCellStyle = { Format = "N2" } });
            dgvItens.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Obs.", DataPropertyName = nameof(ItemGridRow.SpecialInstructions), AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });

            dgvPagamentos.Columns.Clear();
            dgvPagamentos.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Tipo", DataPropertyName = nameof(PaymentGridRow.Type), Width = 90 });
            dgvPagamentos.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Método", DataPropertyName = nameof(PaymentGridRow.Method), Width = 90 });
            dgvPagamentos.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Valor", DataPropertyName = nameof(PaymentGridRow.Value), Width = 90, DefaultCellStyle = { Format = "N2" } });
            dgvPagamentos.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Moeda", DataPropertyName = nameof(PaymentGridRow.Currency), Width = 60 });
            dgvPagamentos.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Info", DataPropertyName = nameof(PaymentGridRow.MethodInfo), AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            dgvPagamentos.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Troco p/", DataPropertyName = nameof(PaymentGridRow.ChangeFor), Width = 90, DefaultCellStyle = { Format = "N2" } });
        }

        /// <summary>
        /// Applied to all three grids: read-only, single full-row selection, no blank add row, and
        /// filling their container.
        /// </summary>
        private void ConfigureGrid(DataGridView dgv)
        {
            dgv.ReadOnly = true;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.MultiSelect = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.RowHeadersVisible = false;
            dgv.AutoGenerateColumns = false;
            dgv.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// The task is discarded deliberately. AtualizarPedidosAsync catches its own exceptions and
        /// reports them through SetStatus and message boxes.
        /// </summary>
        private void btnAtualizar_Click(object sender, EventArgs e)
        {
            if (IsDesignTime) return;   // ✅ NÃO mexe em control.Text no designer
            _ = AtualizarPedidosAsync();
        }

        /// <summary>
        /// Fired each time the current row moves, including when bsPedidos gets a new list. A fresh
        /// poll can therefore start a detail load for the new first row.
        /// </summary>
        private void dgvPedidos_SelectionChanged(object sender, EventArgs e)
        {
            if (IsDesignTime) return;   // ✅ NÃO mexe em control.Text no designer

            _ = CarregarDetalhesPedidoSelecionadoAsync();
        }

        /// <summary>
        /// Blank settings raise a plain Exception whose message becomes the error dialog text in
        /// the callers' general catch. Each caller disposes the returned client through its using
        /// block.
        /// </summary>
        private QueroApiClient CriarClient()
        {
            // Null settings become empty strings, so one IsNullOrWhiteSpace check covers null,
            // empty and spaces.
            string apiUrl = (ApiUrl ?? "").Trim();
            string placeId = (ConfiguracaoSistema.querodelivery_placeId ?? "").Trim();
            string tokenBase64 = (ConfiguracaoSistema.querodelivery_token ?? "").Trim();

            if (string.IsNullOrWhiteSpace(apiUrl)) throw new Exception("Informe API URL.");
            if (string.IsNullOrWhiteSpace(placeId)) throw new Exception("Informe placeId.");
            if (string.IsNullOrWhiteSpace(tokenBase64)) throw new Exception("Informe o Token Base64 (Basic).");

            return new QueroApiClient(apiUrl, placeId, tokenBase64);
        }

        /// <summary>
        /// The null check allows calls before InitializeComponent has created the label.
        /// </summary>
        private void SetStatus(string msg)
        {
            if (lblStatus != null)
                lblStatus.Text = "Status: " + msg;
        }

        /// <summary>
        /// The button stays disabled for the whole request and is re-enabled in finally on both
        /// success and failure, so a second click cannot start a parallel poll.
        /// </summary>
        private async Task AtualizarPedidosAsync()
        {
            try
            {
                btnAtualizar.Enabled = false;
                SetStatus("Buscando pedidos...");

                using (var api = CriarClient())
                {
                    string eventType = cboEventType.SelectedItem?.ToString();
                    // ConfigureAwait(true) resumes on the UI thread, which the following writes to
                    // bsPedidos and the status label require.
                    var lista = await api.GetOrdersEventsPollingAsync(eventType).ConfigureAwait(true);

                    // A null list becomes an empty grid. Orders are newest first, and a missing
                    // CreatedAt is treated as DateTime.MinValue so those rows sort last.
                    bsPedidos.DataSource = (lista ?? new List<OrderEventPollingDto>())
                        .OrderByDescending(x => x.CreatedAt ?? DateTime.MinValue)
                        .ToList();
                }

                SetStatus("OK.");
            }
            catch (QueroApiBusinessException bex)
            {
                SetStatus("Erro API (r=false).");
                MessageBox.Show(string.Join(Environment.NewLine, bex.Errors), "Erro API", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                SetStatus("Erro.");
                MessageBox.Show(ex.Message, "Falha", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                btnAtualizar.Enabled = true;
            }
        }

        private async Task CarregarDetalhesPedidoSelecionadoAsync()
        {
            // Nothing is loaded when no row is current or the row has no OrderId, which can happen
            // while the list is being replaced.
            if (this.dgvPedidos.CurrentRow == null)
                return;

            var ordersEventsPollingDto = this.dgvPedidos.CurrentRow.DataBoundItem as OrderEventPollingDto;

            if (ordersEventsPollingDto == null || string.IsNullOrWhiteSpace(ordersEventsPollingDto.OrderId))
                return;


            try
            {
                // The labels are cleared before the request so another order's customer is not
                // left visible while loading or after an error. The item and payment grids are
                // only replaced after a successful fetch.
                LimparDetalhesCustomerDelivery();

                SetStatus("Carregando pedido " + ordersEventsPollingDto.OrderCode + "...");

                using (var api = CriarClient())
                {
                    // The order is fetched again by id because the polling row only carries
                    // summary fields.
                    var pedido = await api.GetOrderByIdAsync(ordersEventsPollingDto.OrderId).ConfigureAwait(true);

                    // Items are shown in their Index order. Each nested price object is flattened
                    // to a decimal, and a missing price becomes 0.
                    var itens = (pedido?.Items ?? new List<OrderItemDto>())
                        .OrderBy(x => x.Index)
                        .Select(i => new ItemGridRow
                        {
                            Index = i.Index,
                            Name = i.Name,
                            ExternalCode = i.ExternalCode,
                            Ean = i.Ean,
                            Quantity = i.Quantity,
                            SpecialInstructions = i.SpecialInstructions,
                            UnitPriceValue = i.UnitPrice?.Value ?? 0,
                            OptionsPriceValue = i.OptionsPrice?.Value ?? 0,
                            TotalPriceValue = i.TotalPrice?.Value ?? 0
                        })
                        .ToList(); //ItemGridRow

                    // Receives the order even when it is null; PreencherCustomerDelivery then
                    // clears the labels instead of filling them.
                    PreencherCustomerDelivery(pedido);

                    // A missing Payments object or Methods list gives an empty payment grid rather
                    // than an exception.
                    var pagamentos = (pedido?.Payments?.Methods ?? new List<PaymentMethodDto>())
                        .Select(m => new PaymentGridRow
                        {
                            Type = m.Type,
                            Method = m.Method,
                            Value = m.Value,
                            Currency = m.Currency,
                            MethodInfo = m.MethodInfo,
                            ChangeFor = m.ChangeFor
                        })
                        .ToList();

                    // Both sources are swapped only after both lists are built, so the two grids
                    // change together.
                    bsItens.DataSource = itens;
                    bsPagamentos.DataSource = pagamentos;
                }

                SetStatus("Detalhes OK.");
            }
            catch (QueroApiBusinessException bex)
            {
                SetStatus("Erro API (r=false).");
                MessageBox.Show(string.Join(Environment.NewLine, bex.Errors), "Erro API", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                SetStatus("Erro ao carregar.");
                MessageBox.Show(ex.Message, "Falha", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Blanks every detail label that PreencherCustomerDelivery writes. label2 holds the actual
        /// delivery time.
        /// </summary>
        private void LimparDetalhesCustomerDelivery()
        {
            this.txtClienteNome.Text = "";
            this.txtClienteDoc.Text = "";
            this.txtClienteTelefone.Text = "";
            this.txtClientePedidosNoLojista.Text = "";

            this.txtDeliveryEntreguePor.Text = "";

            this.txtEnderecoFormatado.Text = "";
            this.txtEnderecoRua.Text = "";
            this.txtEnderecoNumero.Text = "";
            this.txtEnderecoBairro.Text = "";
            this.txtEnderecoCidadeUF.Text = "";
            this.txtEnderecoComplemento.Text = "";
            this.txtEnderecoReferencia.Text = "";
            this.txtEnderecoCEP.Text = "";
            this.txtDeliveryEstimado.Text = "";
            this.label2.Text = "";
        }

        /// <summary>
        /// The customer, delivery and address parts may each be null. Every label then falls back
        /// to an empty string, so no stale value from a previous order survives.
        /// </summary>
        private void PreencherCustomerDelivery(OrderDto pedido)
        {
            if (pedido == null)
            {
                LimparDetalhesCustomerDelivery();
                return;
            }

            CustomerDto customer = pedido.Customer;

            this.txtClienteNome.Text = customer?.Name ?? "";
            this.txtClienteDoc.Text = customer?.DocumentNumber ?? "";

            string telefone = "";
            // The extension is appended only when it has text. For example, number "3333-0000"
            // with extension "12" gives "3333-0000 Ramal: 12".
            if (customer?.Phone != null)
            {
                telefone = customer.Phone.Number ?? "";
                if (!string.IsNullOrWhiteSpace(customer.Phone.Extension))
                    telefone += " Ramal: " + customer.Phone.Extension;
            }
            this.txtClienteTelefone.Text = telefone;

            // The count is nullable; null yields an empty label rather than "0".
            this.txtClientePedidosNoLojista.Text = customer?.OrdersCountOnMerchant?.ToString() ?? "";

            DeliveryDto delivery = pedido.Delivery;

            this.txtDeliveryEntreguePor.Text = delivery?.DeliveredBy ?? "";

            var addr = delivery?.DeliveryAddress;

            this.txtEnderecoFormatado.Text = addr?.FormattedAddress ?? "";
            this.txtEnderecoRua.Text = addr?.Street ?? "";
            this.txtEnderecoNumero.Text = addr?.Number ?? "";
            this.txtEnderecoBairro.Text = addr?.District ?? "";
            // Null parts concatenate as empty text and the dangling separator is trimmed away.
            // "Recife" with a null state gives "Recife / ", then "Recife /", then "Recife ", then
            // "Recife". Two nulls give " / ", which ends as "".
            this.txtEnderecoCidadeUF.Text = (addr?.City + " / " + addr?.State).Trim().Trim('/').Trim();
            this.txtEnderecoComplemento.Text = addr?.Complement ?? "";
            this.txtEnderecoReferencia.Text = addr?.Reference ?? "";
            this.txtEnderecoCEP.Text = addr?.PostalCode ?? "";

            // Shown only when both the delivery object and its estimated time exist, in the same
            // format as the orders grid.
            this.txtDeliveryEstimado.Text =
                (delivery != null && delivery.EstimatedDeliveryDateTime.HasValue)
                    ? delivery.EstimatedDeliveryDateTime.Value.ToString("dd/MM/yyyy HH:mm:ss")
                    : "";

            this.label2.Text =
                (delivery != null && delivery.DeliveryDateTime.HasValue)
                    ? delivery.DeliveryDateTime.Value.ToString("dd/MM/yyyy HH:mm:ss")
                    : "";
        }


        /// <summary>
        /// Flat row for the item grid, so the columns bind to plain decimals instead of the
        /// nullable price objects on OrderItemDto. ExportarPedido also reads these rows back.
        /// </summary>
        private class ItemGridRow
        {
            public int Index { get; set; }
            public string Name { get; set; }
            public string ExternalCode { get; set; }
            public string Ean { get; set; }
            public decimal Quantity { get; set; }
            public string SpecialInstructions { get; set; }
            public decimal UnitPriceValue { get; set; }
            public decimal OptionsPriceValue { get; set; }
            public decimal TotalPriceValue { get; set; }
        }

        /// <summary>
        /// ChangeFor stays nullable so a payment without a change amount shows an empty cell
        /// instead of 0.
        /// </summary>
        private class PaymentGridRow
        {
            public string Type { get; set; }
            public string Method { get; set; }
            public decimal Value { get; set; }
            public string Currency { get; set; }
            public string MethodInfo { get; set; }
            public decimal? ChangeFor { get; set; }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these keys reach the form even while a grid
        /// has focus.
        /// </summary>
        private void FrmPedidosQuero_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                // F5 reuses the button handler; its arguments are not read, so null is passed.
                this.btnAtualizar_Click(null, null);
            }

            if (e.KeyCode == Keys.F6)
            {
                this.ExportarPedido();
            }

            if (e.KeyCode == Keys.Escape)
            {
                // Escape disposes the form directly, without writing anything to
                // ConfigFrenteCaixa.
                this.Dispose();
            }
        }

        /// <summary>
        /// Builds the sale from what is on screen, not from the DTO. Customer and address come from
        /// the labels, payment and items from the bound rows. Before any order is loaded, the
        /// labels still hold their "." designer text.
        /// </summary>
        private void ExportarPedido()
        {
            try
            {
                // The list, id and recovered order on ConfigFrenteCaixa are static and are all
                // replaced here. The catch sets them back to null and 0.
                ConfigFrenteCaixa.ListaItensQueroDelivery = new ArrayList();
                ConfigFrenteCaixa.PedidoIdQueroDelivery = 1;
                ConfigFrenteCaixa.PedidoQueroDeliveryRecuperado = new MercaFacilPedidoCliente();
                ConfigFrenteCaixa.PedidoQueroDeliveryRecuperado.cpf = this.txtClienteDoc.Text;
                ConfigFrenteCaixa.PedidoQueroDeliveryRecuperado.nome_cliente = this.txtClienteNome.Text;
                ConfigFrenteCaixa.PedidoQueroDeliveryRecuperado.Telefone = this.txtClienteTelefone.Text;
                EnderecoEntregaPOJO endr = new EnderecoEntregaPOJO();
                endr.Rua = this.txtEnderecoRua.Text;
                endr.Cep = this.txtEnderecoCEP.Text;
                endr.Numero = this.txtEnderecoNumero.Text;
                endr.Bairro = this.txtEnderecoBairro.Text;
                // Cidade receives the combined "City / State" text built in
                // PreencherCustomerDelivery.
                endr.Cidade = this.txtEnderecoCidadeUF.Text;
                endr.Complemento = this.txtEnderecoComplemento.Text;
                endr.PontoReferencia = this.txtEnderecoReferencia.Text;
                ConfigFrenteCaixa.PedidoQueroDeliveryRecuperado.EnderecoEntrega = endr;
                // Each payment row overwrites FormaPagamento, so with several methods only the
                // last row's Method remains.
                foreach (FrmPedidosQuero.PaymentGridRow item in this.bsPagamentos.List)
                {
                    string method = item.Method;
                    ConfigFrenteCaixa.PedidoQueroDeliveryRecuperado.FormaPagamento = method;
                }
               
                // The item rows are read through dynamic. Each member access is bound at run time
                // against ItemGridRow.
                foreach (dynamic item in (IEnumerable)this.bsItens.List)
                {
                    string nomeProduto = item.Name;
                    string codigoBarraProduto = item.Ean;
                    decimal qtde = item.Quantity;
                    decimal totalValor = item.TotalPriceValue;
                    // The unit price is derived from the line total. A total of 10.00 for quantity
                    // 4 gives 2.50. A zero quantity throws DivideByZeroException, which the catch
                    // below handles.
                    decimal valor = totalValor / qtde;
                    string codInterno = item.ExternalCode;


                    int idProduto = 0;
                    // A non-empty external code is taken as the product id and must parse as an
                    // int. Otherwise the EAN, left-padded with zeros to 14 digits, is looked up,
                    // so "7891234567890" becomes "07891234567890".
                    if(codInterno.Length > 0)
                    {
                        idProduto = Convert.ToInt32(codInterno);
                    }
                    else
                    {
                        idProduto = UteisForms.RetornaProdutoId(codigoBarraProduto.PadLeft(14, '0'));
                    }      

                    // A product id of -1 leaves the item out of the list without stopping the
                    // export.
                    if (idProduto != -1)
                    {
                        NfSaidaItemNFCe nfsaidaItem = new NfSaidaItemNFCe();
                        nfsaidaItem.IdProduto = idProduto;
                        // The EAN is stored in the same 14-digit padded form used for the lookup
                        // above.
                        nfsaidaItem.EAN = codigoBarraProduto.PadLeft(14, '0');
                        nfsaidaItem.NomeProduto = nomeProduto;
                        nfsaidaItem.Quantidade = qtde;
                        nfsaidaItem.PrecoVenda = valor;
                        nfsaidaItem.ValorTotal = totalValor;
                        ConfigFrenteCaixa.ListaItensQueroDelivery.Add(nfsaidaItem);
                    }
                }
                MessageBox.Show("Pedido exportado com sucesso!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // The form closes only after every item has been processed and the confirmation
                // shown.
                this.Close();
            }
            catch (Exception ex)
            {
                // Any failure resets the three static fields so a partial export is not left
                // behind. The exception is then shown and rethrown to the key handler's caller.
                ConfigFrenteCaixa.ListaItensQueroDelivery = null;
                ConfigFrenteCaixa.PedidoQueroDeliveryRecuperado = null;
                ConfigFrenteCaixa.PedidoIdQueroDelivery = 0;
                MessageBox.Show("erro : " + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                throw;
            }
        }

        /// <summary>
        /// Releases designer-owned components before the base Form disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: a 170-pixel top panel holds the event filter, the refresh button, the status
        /// label and the details group. Below it, splitMain stacks the orders grid above
        /// splitBottom, which puts items on the left and payments on the right. Handlers are wired
        /// for the button click and the form's KeyDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new Panel();
            this.label4 = new Label();
            this.cboEventType = new ComboBox();
            this.btnAtualizar = new Button();
            this.lblStatus = new Label();
            this.splitMain = new SplitContainer();
            this.dgvPedidos = new DataGridView();
            this.splitBottom = new SplitContainer();
            this.dgvItens = new DataGridView();
            this.dgvPagamentos = new DataGridView();
            this.grpDetalhes = new GroupBox();
            this.label1 = new Label();
            this.txtClienteNome = new Label();
            this.txtClienteDoc = new Label();
            this.label3 = new Label();
            this.txtClienteTelefone = new Label();
            this.label5 = new Label();
            this.txtClientePedidosNoLojista = new Label();
            this.label6 = new Label();
            this.txtEnderecoFormatado = new Label();
            this.label7 = new Label();
            this.txtDeliveryEntreguePor = new Label();
            this.label8 = new Label();
            this.txtDeliveryEstimado = new Label();
            this.label9 = new Label();
            this.label2 = new Label();
            this.txtEnderecoRua = new Label();
            this.txtEnderecoNumero = new Label();
            this.txtEnderecoBairro = new Label();
            this.txtEnderecoCidadeUF = new Label();
            this.txtEnderecoComplemento = new Label();
            this.txtEnderecoReferencia = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.label13 = new Label();
            this.label14 = new Label();
            this.txtEnderecoCEP = new Label();
            this.panelTop.SuspendLayout();
            ((ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            ((ISupportInitialize)(this.dgvPedidos)).BeginInit();
            ((ISupportInitialize)(this.splitBottom)).BeginInit();
            this.splitBottom.Panel1.SuspendLayout();
            this.splitBottom.Panel2.SuspendLayout();
            this.splitBottom.SuspendLayout();
            ((ISupportInitialize)(this.dgvItens)).BeginInit();
            ((ISupportInitialize)(this.dgvPagamentos)).BeginInit();
            this.grpDetalhes.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.grpDetalhes);
            this.panelTop.Controls.Add(this.label4);
            this.panelTop.Controls.Add(this.cboEventType);
            this.panelTop.Controls.Add(this.btnAtualizar);
            this.panelTop.Controls.Add(this.lblStatus);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(984, 170);
            this.panelTop.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(9, 18);
            this.label4.Name = "label4";
            this.label4.Size = new Size(68, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Tipo Evento:";
            // 
            // cboEventType
            // 
            this.cboEventType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboEventType.Location = new Point(79, 14);
            this.cboEventType.Name = "cboEventType";
            this.cboEventType.Size = new Size(250, 21);
            this.cboEventType.TabIndex = 8;
            // 
            // btnAtualizar
            // 
            this.btnAtualizar.Location = new Point(349, 12);
            this.btnAtualizar.Name = "btnAtualizar";
            this.btnAtualizar.Size = new Size(160, 28);
            this.btnAtualizar.TabIndex = 9;
            this.btnAtualizar.Text = "Atualizar ";
            this.btnAtualizar.Click += new EventHandler(this.btnAtualizar_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new Point(529, 18);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(73, 13);
            this.lblStatus.TabIndex = 10;
            this.lblStatus.Text = "Status: pronto";
            // 
            // splitMain
            // 
            this.splitMain.Dock = DockStyle.Fill;
            this.splitMain.Location = new Point(0, 170);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = Orientation.Horizontal;
            this.splitMain.Panel1.Controls.Add(this.dgvPedidos);
            this.splitMain.Panel2.Controls.Add(this.splitBottom);
            this.splitMain.Size = new Size(984, 410);
            this.splitMain.SplitterDistance = 290;
            this.splitMain.TabIndex = 0;
            // 
            // dgvPedidos
            // 
            this.dgvPedidos.Dock = DockStyle.Fill;
            this.dgvPedidos.Location = new Point(0, 0);
            this.dgvPedidos.Name = "dgvPedidos";
            this.dgvPedidos.Size = new Size(984, 290);
            this.dgvPedidos.TabIndex = 0;
            // 
            // splitBottom
            // 
            this.splitBottom.Dock = DockStyle.Fill;
            this.splitBottom.Location = new Point(0, 0);
            this.splitBottom.Name = "splitBottom";
            this.splitBottom.Panel1.Controls.Add(this.dgvItens);
            this.splitBottom.Panel2.Controls.Add(this.dgvPagamentos);
            this.splitBottom.Size = new Size(984, 116);
            this.splitBottom.SplitterDistance = 793;
            this.splitBottom.TabIndex = 0;
            // 
            // dgvItens
            // 
            this.dgvItens.Dock = DockStyle.Fill;
            this.dgvItens.Location = new Point(0, 0);
            this.dgvItens.Name = "dgvItens";
            this.dgvItens.Size = new Size(793, 116);
            this.dgvItens.TabIndex = 0;
            // 
            // dgvPagamentos
            // 
            this.dgvPagamentos.Dock = DockStyle.Fill;
            this.dgvPagamentos.Location = new Point(0, 0);
            this.dgvPagamentos.Name = "dgvPagamentos";
            this.dgvPagamentos.Size = new Size(187, 116);
            this.dgvPagamentos.TabIndex = 0;
            // 
            // grpDetalhes
            // 
            this.grpDetalhes.Controls.Add(this.txtEnderecoCEP);
            this.grpDetalhes.Controls.Add(this.label14);
            this.grpDetalhes.Controls.Add(this.label13);
            this.grpDetalhes.Controls.Add(this.label12);
            this.grpDetalhes.Controls.Add(this.label11);
            this.grpDetalhes.Controls.Add(this.label10);
            this.grpDetalhes.Controls.Add(this.txtEnderecoReferencia);
            this.grpDetalhes.Controls.Add(this.txtEnderecoComplemento);
            this.grpDetalhes.Controls.Add(this.txtEnderecoCidadeUF);
            this.grpDetalhes.Controls.Add(this.txtEnderecoBairro);
            this.grpDetalhes.Controls.Add(this.txtEnderecoNumero);
            this.grpDetalhes.Controls.Add(this.txtEnderecoRua);
            this.grpDetalhes.Controls.Add(this.label2);
            this.grpDetalhes.Controls.Add(this.txtDeliveryEstimado);
            this.grpDetalhes.Controls.Add(this.label9);
            this.grpDetalhes.Controls.Add(this.txtDeliveryEntreguePor);
            this.grpDetalhes.Controls.Add(this.label8);
            this.grpDetalhes.Controls.Add(this.txtEnderecoFormatado);
            this.grpDetalhes.Controls.Add(this.label7);
            this.grpDetalhes.Controls.Add(this.txtClientePedidosNoLojista);
            this.grpDetalhes.Controls.Add(this.label6);
            this.grpDetalhes.Controls.Add(this.txtClienteTelefone);
            this.grpDetalhes.Controls.Add(this.label5);
            this.grpDetalhes.Controls.Add(this.txtClienteDoc);
            this.grpDetalhes.Controls.Add(this.label3);
            this.grpDetalhes.Controls.Add(this.txtClienteNome);
            this.grpDetalhes.Controls.Add(this.label1);
            this.grpDetalhes.Location = new Point(12, 41);
            this.grpDetalhes.Name = "grpDetalhes";
            this.grpDetalhes.Size = new Size(960, 117);
            this.grpDetalhes.TabIndex = 11;
            this.grpDetalhes.TabStop = false;
            this.grpDetalhes.Text = "Detalhes";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(18, 29);
            this.label1.Name = "label1";
            this.label1.Size = new Size(70, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Nome Cliente";
            // 
            // txtClienteNome
            // 
            this.txtClienteNome.AutoSize = true;
            this.txtClienteNome.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtClienteNome.Location = new Point(94, 29);
            this.txtClienteNome.Name = "txtClienteNome";
            this.txtClienteNome.Size = new Size(11, 13);
            this.txtClienteNome.TabIndex = 1;
            this.txtClienteNome.Text = ".";
            // 
            // txtClienteDoc
            // 
            this.txtClienteDoc.AutoSize = true;
            this.txtClienteDoc.Location = new Point(307, 29);
            this.txtClienteDoc.Name = "txtClienteDoc";
            this.txtClienteDoc.Size = new Size(10, 13);
            this.txtClienteDoc.TabIndex = 3;
            this.txtClienteDoc.Text = ".";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(272, 29);
            this.label3.Name = "label3";
            this.label3.Size = new Size(27, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "CPF";
            // 
            // txtClienteTelefone
            // 
            this.txtClienteTelefone.AutoSize = true;
            this.txtClienteTelefone.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtClienteTelefone.Location = new Point(464, 29);
            this.txtClienteTelefone.Name = "txtClienteTelefone";
            this.txtClienteTelefone.Size = new Size(11, 13);
            this.txtClienteTelefone.TabIndex = 5;
            this.txtClienteTelefone.Text = ".";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(429, 29);
            this.label5.Name = "label5";
            this.label5.Size = new Size(25, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Tel.";
            // 
            // txtClientePedidosNoLojista
            // 
            this.txtClientePedidosNoLojista.AutoSize = true;
            this.txtClientePedidosNoLojista.Location = new Point(680, 29);
            this.txtClientePedidosNoLojista.Name = "txtClientePedidosNoLojista";
            this.txtClientePedidosNoLojista.Size = new Size(10, 13);
            this.txtClientePedidosNoLojista.TabIndex = 7;
            this.txtClientePedidosNoLojista.Text = ".";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(629, 29);
            this.label6.Name = "label6";
            this.label6.Size = new Size(45, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Pedidos";
            // 
            // txtEnderecoFormatado
            // 
            this.txtEnderecoFormatado.AutoSize = true;
            this.txtEnderecoFormatado.Location = new Point(29, 42);
            this.txtEnderecoFormatado.Name = "txtEnderecoFormatado";
            this.txtEnderecoFormatado.Size = new Size(10, 13);
            this.txtEnderecoFormatado.TabIndex = 9;
            this.txtEnderecoFormatado.Text = ".";
            this.txtEnderecoFormatado.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(18, 66);
            this.label7.Name = "label7";
            this.label7.Size = new Size(53, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Endereço";
            // 
            // txtDeliveryEntreguePor
            // 
            this.txtDeliveryEntreguePor.AutoSize = true;
            this.txtDeliveryEntreguePor.Location = new Point(94, 90);
            this.txtDeliveryEntreguePor.Name = "txtDeliveryEntreguePor";
            this.txtDeliveryEntreguePor.Size = new Size(10, 13);
            this.txtDeliveryEntreguePor.TabIndex = 11;
            this.txtDeliveryEntreguePor.Text = ".";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(18, 90);
            this.label8.Name = "label8";
            this.label8.Size = new Size(59, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "Entregador";
            // 
            // txtDeliveryEstimado
            // 
            this.txtDeliveryEstimado.AutoSize = true;
            this.txtDeliveryEstimado.Location = new Point(472, 90);
            this.txtDeliveryEstimado.Name = "txtDeliveryEstimado";
            this.txtDeliveryEstimado.Size = new Size(10, 13);
            this.txtDeliveryEstimado.TabIndex = 13;
            this.txtDeliveryEstimado.Text = ".";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(361, 90);
            this.label9.Name = "label9";
            this.label9.Size = new Size(93, 13);
            this.label9.TabIndex = 12;
            this.label9.Text = "Dados da Entrega";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(646, 90);
            this.label2.Name = "label2";
            this.label2.Size = new Size(10, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = ".";
            // 
            // txtEnderecoRua
            // 
            this.txtEnderecoRua.AutoSize = true;
            this.txtEnderecoRua.Location = new Point(94, 66);
            this.txtEnderecoRua.Name = "txtEnderecoRua";
            this.txtEnderecoRua.Size = new Size(10, 13);
            this.txtEnderecoRua.TabIndex = 15;
            this.txtEnderecoRua.Text = ".";
            // 
            // txtEnderecoNumero
            // 
            this.txtEnderecoNumero.AutoSize = true;
            this.txtEnderecoNumero.Location = new Point(231, 66);
            this.txtEnderecoNumero.Name = "txtEnderecoNumero";
            this.txtEnderecoNumero.Size = new Size(10, 13);
            this.txtEnderecoNumero.TabIndex = 16;
            this.txtEnderecoNumero.Text = ".";
            // 
            // txtEnderecoBairro
            // 
            this.txtEnderecoBairro.AutoSize = true;
            this.txtEnderecoBairro.Location = new Point(472, 66);
            this.txtEnderecoBairro.Name = "txtEnderecoBairro";
            this.txtEnderecoBairro.Size = new Size(10, 13);
            this.txtEnderecoBairro.TabIndex = 17;
            this.txtEnderecoBairro.Text = ".";
            // 
            // txtEnderecoCidadeUF
            // 
            this.txtEnderecoCidadeUF.AutoSize = true;
            this.txtEnderecoCidadeUF.Location = new Point(646, 66);
            this.txtEnderecoCidadeUF.Name = "txtEnderecoCidadeUF";
            this.txtEnderecoCidadeUF.Size = new Size(10, 13);
            this.txtEnderecoCidadeUF.TabIndex = 18;
            this.txtEnderecoCidadeUF.Text = ".";
            // 
            // txtEnderecoComplemento
            // 
            this.txtEnderecoComplemento.AutoSize = true;
            this.txtEnderecoComplemento.Location = new Point(339, 66);
            this.txtEnderecoComplemento.Name = "txtEnderecoComplemento";
            this.txtEnderecoComplemento.Size = new Size(10, 13);
            this.txtEnderecoComplemento.TabIndex = 19;
            this.txtEnderecoComplemento.Text = ".";
            // 
            // txtEnderecoReferencia
            // 
            this.txtEnderecoReferencia.AutoSize = true;
            this.txtEnderecoReferencia.Location = new Point(842, 66);
            this.txtEnderecoReferencia.Name = "txtEnderecoReferencia";
            this.txtEnderecoReferencia.Size = new Size(10, 13);
            this.txtEnderecoReferencia.TabIndex = 20;
            this.txtEnderecoReferencia.Text = ".";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(206, 66);
            this.label10.Name = "label10";
            this.label10.Size = new Size(19, 13);
            this.label10.TabIndex = 21;
            this.label10.Text = "Nº";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(280, 66);
            this.label11.Name = "label11";
            this.label11.Size = new Size(53, 13);
            this.label11.TabIndex = 22;
            this.label11.Text = "Complem.";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(429, 66);
            this.label12.Name = "label12";
            this.label12.Size = new Size(34, 13);
            this.label12.TabIndex = 23;
            this.label12.Text = "Bairro";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(546, 66);
            this.label13.Name = "label13";
            this.label13.Size = new Size(40, 13);
            this.label13.TabIndex = 24;
            this.label13.Text = "Cidade";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(797, 66);
            this.label14.Name = "label14";
            this.label14.Size = new Size(27, 13);
            this.label14.TabIndex = 25;
            this.label14.Text = "Ref.";
            // 
            // txtEnderecoCEP
            // 
            this.txtEnderecoCEP.AutoSize = true;
            this.txtEnderecoCEP.Location = new Point(592, 66);
            this.txtEnderecoCEP.Name = "txtEnderecoCEP";
            this.txtEnderecoCEP.Size = new Size(10, 13);
            this.txtEnderecoCEP.TabIndex = 26;
            this.txtEnderecoCEP.Text = ".";
            // 
            // FrmPedidosQuero
            // 
            this.ClientSize = new Size(984, 580);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.panelTop);
            this.KeyPreview = true;
            this.Name = "FrmPedidosQuero";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Quero Delivery - Pedidos                   || F5-Atualizar     ||F6 Gerar Venda   || ESC - Sair";
            this.KeyDown += new KeyEventHandler(this.FrmPedidosQuero_KeyDown);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvPedidos)).EndInit();
            this.splitBottom.Panel1.ResumeLayout(false);
            this.splitBottom.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitBottom)).EndInit();
            this.splitBottom.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvItens)).EndInit();
            ((ISupportInitialize)(this.dgvPagamentos)).EndInit();
            this.grpDetalhes.ResumeLayout(false);
            this.grpDetalhes.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
