/*
 * Backs a purchase order detail form: it looks up the supplier, product, buyer and unit of
 * measure, keeps the forecast date and delivery days in step, and writes order headers and items
 * to the database. Supplier lookup stores CpfCnpj, IE and the state, which ValidacoesNota checks
 * before any save, order generation or item entry. The two write paths each open a connection and
 * a transaction held in the form fields tran, conn and conn_TRAN, and the Salvar methods read
 * those fields. The header insert must run first because it sets IdNota, which every item insert
 * then uses as its order id. Several lookups chain through TextChanged handlers: setting a product
 * id loads the product, and that sets the unit id, which loads the unit's codes and factor.
 */
using DAO;
using POJOS;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using DB;
using FORMSPADRAO;
using System.Data;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmPedidoCompraDetalhe : FrmCadPadraoDetalhes
    {
        
        /// <summary>
        /// Looks up the supplier by id and fills the name, state and fiscal fields. An empty id is
        /// ignored, and so is a non-numeric one, which leaves whatever supplier was shown before.
        /// </summary>
        private void buscaFornecedor(String IdFornecedor)
        {
            if (!String.IsNullOrEmpty(IdFornecedor))
            {

                if (!UteisForms.IsNumeric(IdFornecedor))
                {
                    return;
                }

                try
                {
                    ConexaoSql Conn = new ConexaoSql();
                    using (SqlConnection conn = Conn.Open())
                    {
                        PedidoCompraDAO rm = new PedidoCompraDAO(conn);
                        PedidoCompra RetornaDados = null;


                        // The extra condition limits the match to people flagged tipo_fornecedor =
                        // 'S', so a valid person id that isn't a supplier comes back as null.
                        RetornaDados = rm.LocalizarPessoa(int.Parse(IdFornecedor)," tipo_fornecedor = 'S' ");

                        if (RetornaDados != null)
                        {
                            txtFornecedor.Text = RetornaDados.Pessoa;
                            txtEstado.Text = RetornaDados.Estado;

                            // These form-level values are read later by ValidacoesNota through
                            // validaDadosNf, so they must match the supplier on screen.
                            CodigoUf = RetornaDados.CodigoUf;
                            CpfCnpj = RetornaDados.cpfCnpj;
                            IE = RetornaDados.IE;

                            // An 11-character document with an empty IE sets Contribuinte to "N",
                            // for example "12345678901" with IE "". Any other combination leaves
                            // Contribuinte as it was.
                            if (CpfCnpj.Length == 11 && IE == "")
                            {
                                Contribuinte = "N";
                            }
                            // The representative combo is reloaded only when the supplier is
                            // found. The not-found branch below leaves the previous list in place.
                            carregaRepresentante(Convert.ToInt32(IdFornecedor));
                        }
                        else
                        {
                            // Clearing the fiscal fields here stops ValidacoesNota from checking
                            // data that belongs to a supplier no longer shown.
                            txtFornecedor.Text = "";
                            txtEstado.Text = "";
                            CodigoUf = "";
                            CpfCnpj = "";
                            IE = "";

                        }
                        // The using block disposes the connection anyway, so this close only ends
                        // it a little earlier.
                        Conn.Close();

                    }// Using conectibility

                }
                catch (Exception ex)
                {
                    // Lookup errors are shown to the user and not rethrown, so the event that
                    // triggered the lookup carries on.
                    MessageBox.Show(" Erro :: " + ex.Message);

                }



            }

        }

        /// <summary>
        /// Keeps the forecast date and the delivery days consistent. Entry point 2 means the user
        /// typed the forecast, so the days are derived from emission to forecast. Then, whatever
        /// the entry point, the forecast is rebuilt as emission plus days. For example, emission on
        /// day D and a typed forecast of D+10 give 10 days, and the forecast is rewritten as D+10.
        /// </summary>
        private void CalculaPrazoEntrega(Int32 PontoEntrada)
        {

            TimeSpan TimeSpan;
            DateTime Data;

            if (PontoEntrada == 2)
            {
                // ONDE O USUARIO INFORMA A DATA DA PREVISAO 
                if ((UteisForms.IsDate(txtEmissao.Text)) && (UteisForms.IsDate(txtPrevisao.Text)))
                {

                    Data = Convert.ToDateTime(txtPrevisao.Text);
                    // TimeSpan.Days keeps only whole days and is negative when the forecast comes
                    // before the emission.
                    TimeSpan = Data.Subtract(Convert.ToDateTime(txtEmissao.Text));
                    ctl_prazo_entrega.Text = Convert.ToInt32(TimeSpan.Days.ToString()).ToString();
                }
            }

            // This runs for every entry point, so after case 2 it also rewrites txtPrevisao in
            // DateTime.ToString's format, time of day included.
            if ((UteisForms.IsDate(txtEmissao.Text)) && (UteisForms.IsNumeric(ctl_prazo_entrega.Text)))
            {
                Data = Convert.ToDateTime(txtEmissao.Text);
                Data = Data.AddDays(Convert.ToInt32(ctl_prazo_entrega.Text));
                txtPrevisao.Text = Data.ToString();

            }

        }



        /// <summary>
        /// Resets the form for a new order. It clears the text boxes, stamps the server date as the
        /// emission date, shows the buyer for the logged-in user and empties the item grid.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.limparTextBoxes(this); 
            // The order code is filled only from a saved IdNota, so the user can't type it.
            txtCodigo.Enabled = false;
            txtEmissao.Text = UteisForms.DataServidor().ToString();
            txtCodFornecedor.Focus();
            RetornaComprador(ConfigRetaguarda.IdUsuario);
            this.gridItensPedido.DataSource = null;
            // ValidacoesNota and btnSalvar_Click test this label for "Baixado", so resetting it to
            // "Aberto" allows saving again.
            lblSituacaoNota.Text = "Aberto";
            lblSituacaoNota.ForeColor = Color.Red;
            // Default values for a new order: 30 in ctl_MGD and 15 in ctl_dias_cobertura.
            ctl_MGD.Text = "30";
            ctl_dias_cobertura.Text = "15";

        }

        private void btnInserirItem_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Header gate used before closing an order, generating one from a quote and adding an
        /// item. It stops at the first failed check, shows its message and returns false. The
        /// checks, in order, are: not already Baixado, representative, supplier, payment form, both
        /// dates valid, forecast not before server time, emission not after forecast, and the
        /// fiscal data.
        /// </summary>
        private Boolean ValidacoesNota()
        {

            if (lblSituacaoNota.Text == "Baixado")
            {
                MessageBox.Show("Pedido já Baixado", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (txtRepresentante.Text == "")
            {
                MessageBox.Show("Representante é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            if (txtCodFornecedor.Text == "")
            {
                MessageBox.Show("Fornecedor é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            if (txtFormaPagamento.Text == "")
            {
                MessageBox.Show("Forma de Pagamento é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }


            // The date format is checked before the comparisons below, because Convert.ToDateTime
            // would throw on text that isn't a date.
            if (!UteisForms.IsDate(txtPrevisao.Text.Trim()))
            {
                MessageBox.Show("Data de entrada é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            if (!UteisForms.IsDate(txtEmissao.Text.Trim()))
            {
                MessageBox.Show("Data de emissão é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            // The forecast is compared with the server clock from DataServidor, not the local
            // machine's clock.
            if (Convert.ToDateTime(txtPrevisao.Text) < UteisForms.DataServidor())
            {
                MessageBox.Show("Data de Previsão não pode ser menor que a data do Servidor", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            if (Convert.ToDateTime(txtEmissao.Text) > Convert.ToDateTime(txtPrevisao.Text))
            {
                MessageBox.Show("Data de emissão não pode ser maior que a data de Previsão!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            // The final check uses the CpfCnpj and IE saved by buscaFornecedor and the state text.
            // This method shows no message of its own when that check fails.
            if (!UteisForms.validaDadosNf(CpfCnpj, IE, txtEstado.Text))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validates the header, then opens the quote import dialog with the supplier code and
        /// name. If the dialog reports an import, it builds a new order from the dialog's item
        /// grid.
        /// </summary>
        private void btnGerarExcel_Click(object sender, EventArgs e)
        {
            if (!ValidacoesNota())
            {
                // After a failed validation, focus goes back to the EAN field where item entry
                // starts.
                ctl_ean.Focus();
                return;
            }
            FrmPedidoComprarImportarCotacao Frm = new FrmPedidoComprarImportarCotacao(txtCodFornecedor.Text, txtFornecedor.Text);
            Frm.ShowDialog();
            if (Frm.importou)
            {
                GerarPedido(Frm.gridItens);
            }

        }
        /// <summary>
        /// Creates one order from the imported grid inside a single connection and transaction. The
        /// header is inserted on the first row only, so every item shares the same IdNota. After
        /// the commit, the saved order is reloaded through txtCodigo_TextChanged.
        /// </summary>
        private void GerarPedido(DataGridView gridResultadoCotacao)
        {


            Int32 QtdeProduto = 0;

            try
            {

                conexaoSQL = new ConexaoSql();
                // The connection is also kept in the conn field because the DAO fields and tran
                // set up below are what the Salvar methods use.
                using (SqlConnection connection = conn = conexaoSQL.Open())
                {
                    rmUteisEstoque = new UteisEstoque(conn);
                    rmPedidoCompraItemDAO = new PedidoCompraItemDAO(conn);
                    rmPedidoCompraDAO = new PedidoCompraDAO(conn);

                    // tran is a form field read by SalvarRegistroPedido and
                    // SalvarRegistroPedidoItem, so those methods must run while this transaction
                    // is open.
                    tran = conn.BeginTransaction();

                    foreach (DataGridViewRow r in gridResultadoCotacao.Rows)
                    {
                        // The imported grid must have produto_id and preco_custo columns. A null
                        // cell value throws at the ToString calls below.
                        Object id = r.Cells["produto_id"].Value;
                        Object PrecoUnitario = r.Cells["preco_custo"].Value;
                        String IdFornecedor = txtCodFornecedor.Text;

                        // A header object is built for every row, but only the one from the first
                        // row is saved.
                        PedidoCompra novo = new PedidoCompra();
                        novo.IdFornecedor = Convert.ToInt32(IdFornecedor);
                        novo.DataEmissao = UteisForms.DataServidor();
                        // The imported order's forecast is always the server date plus 15 days.
                        // The dates typed in the form are not used.
                        novo.DataPrevisaoEntrega = UteisForms.DataServidor().AddDays(15);

                        PedidoCompraItem nv = new PedidoCompraItem();
                        {
                            nv.IdProduto = Convert.ToInt32(id.ToString());
                            nv.PrecoCustoFornecedor = Convert.ToDecimal(PrecoUnitario.ToString());
                            // Every imported item gets unit of measure id 2.
                            nv.IdUnidadeMedida = 2;
                        }


                        QtdeProduto++;

                        // Counting before the check means the first row inserts the header, which
                        // sets IdNota before that row's item is inserted.
                        if (QtdeProduto == 1)
                        {
                            SalvarRegistroPedido(novo);
                        }

                        // The boolean result isn't checked. A failed insert shows its own message
                        // and returns false, and the loop moves on to the next row and then to the
                        // commit.
                        SalvarRegistroPedidoItem(nv);

                    }
                    tran.Commit();
                    // Writing IdNota into the code box and calling its handler reloads the order
                    // just generated.
                    txtCodigo.Text = IdNota.ToString();
                    txtCodigo_TextChanged(null, null);

                    // With an empty grid no header is inserted, the empty transaction still
                    // commits, and txtCodigo gets whatever IdNota held before.
                    if (QtdeProduto == 0)
                    {
                        MessageBox.Show("Nenhum produto foi gerado no Pedido !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else
                    {
                        MessageBox.Show("Pedido gerado com " + QtdeProduto.ToString() + " itens. ", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                } // Trans
            }
            catch (Exception)
            {
                // Rethrows unchanged, so the exception reaches the click handler that started the
                // import.
                throw;
            }


        }

        /// <summary>
        /// Inserts an order header inside the current tran. It copies the supplier and both dates
        /// from rm, sets every total and tax field to zero, every inclusion flag to "N", status
        /// "A", operation nature 2, payment form 1, payment condition -1, and the current user and
        /// company. It stores the new id in IdNota.
        /// </summary>
        private Boolean SalvarRegistroPedido(PedidoCompra rm)
        {

            try
            {
                try
                {
                    PedidoCompra reg = new PedidoCompra();
                    reg.IdRepresentante = 0;
                    reg.IdFornecedor = rm.IdFornecedor;
                    reg.IdNaturezaOperacao = 2;
                    reg.DataPrevisaoEntrega = rm.DataPrevisaoEntrega;
                    reg.DataEmissao = rm.DataEmissao;
                    reg.Observacao = "";
                    reg.BaseIcms = 0;
                    reg.BaseIcmsSt = 0;
                    reg.BaseCofins = 0;
                    reg.BasePis = 0;
                    reg.ValorDespesaFinanceira = 0;
                    reg.ValorInss = 0;
                    reg.ValorIcms = 0;
                    reg.ValorIcmsSt = 0;
                    reg.ValorCofins = 0;
                    reg.ValorPis = 0;
                    reg.ValorBonificacao = 0;
                    reg.ValorIss = 0;
                    reg.ValorFrete = 0;
                    reg.ValorDespesas = 0;
                    reg.ValorIpi = 0;
                    reg.ValorSeguro = 0;
                    reg.ValorDesconto = 0;
                    reg.ValorDescontoDigitado = 0;
                    reg.ValorSeguroDigitado = 0;
                    reg.ValorFreteDigitado = 0;
                    reg.ValorDespesasDigitado = 0;
                    reg.ValorProdutos = 0;
                    reg.ValorPedidoCompra = 0;
                    reg.ValorDiferenca = 0;
                    reg.IdCondicaoPagamento = -1;
                    reg.IdFormaPagamento = 1;
                    reg.QuantidadeParcelas = 0;
                    reg.SubstituicaoTributacaoNaoIncluso = "N";
                    reg.FreteNaoIncluso = "N";
                    reg.DespesaNaoIncluso = "N";
                    reg.SeguroNaoIncluso = "N";
                    reg.IpiNaoInclusoBaseIcms = "N";
                    reg.FreteNaoInclusoBaseIcms = "N";
                    reg.DespesaNaoInclusoBaseIcms = "N";
                    reg.BloquearMva = "N";
                    reg.DespesasTotalBruto = "N";
                    reg.PautaFiscal = "N";
                    reg.DescontoNaoIncluso = "N";
                    reg.StatusPedidoCompra = "A";
                    reg.IdUsuarioCadastro = ConfigRetaguarda.IdUsuario;
                    reg.IdEmpresa = UteisEmpresa.IdEmpresa;
                    rmPedidoCompraDAO.InserirRegistro(reg, tran);
                    // The id is read back from reg after the insert. IdNota is the shared value
                    // that SalvarRegistroPedidoItem and GerarPedido rely on.
                    IdNota = reg.IdPedidoCompra;

                }
                catch (Exception)
                {
                    // The inner rethrow lands in the outer catch, so callers get false and a
                    // message box instead of an exception.
                    throw;
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(" Erro :: " + ex.Message);
                return false;

            }

            return true;

        }
        /// <summary>
        /// Inserts one order item linked to IdNota inside the current tran. The quantity and pack
        /// quantity are 1, every tax, percentage and base is zero, CFOP is "1102", CST is "000",
        /// the stock location comes from the entry location setting, and ReservarEstoque is "S".
        /// </summary>
        private Boolean SalvarRegistroPedidoItem(PedidoCompraItem rm)
        {

            try
            {
                try
                {


                    PedidoCompraItem reg = new PedidoCompraItem();
                    // IdNota must already hold the header id inserted in the same transaction,
                    // otherwise the item is attached to a stale or zero id.
                    reg.IdPedidoCompra = IdNota;
                    reg.IdProduto = rm.IdProduto;
                    reg.RefFornecedor = "";
                    reg.IdUnidadeMedida = rm.IdUnidadeMedida;
                    reg.Quantidade = 1;
                    reg.QuantidadeEmb = 1;
                    reg.PrecoCustoFornecedor = rm.PrecoCustoFornecedor;
                    // With no discounts or taxes applied, all four cost fields equal the supplier
                    // price. For example, 12.50 gives 12.50 for descontado, liquido and final.
                    reg.PrecoCustoDescontado = rm.PrecoCustoFornecedor;
                    reg.PrecoCustoLiquido = rm.PrecoCustoFornecedor;
                    reg.PrecoCustoFinal = rm.PrecoCustoFornecedor;
                    reg.PrecoVendaAtual = 0;
                    reg.PrecoVendaSugerido = 0;
                    reg.MargemPadrao = 0;
                    reg.MargemLucro = 0;
                    reg.Markup = 0;

                    decimal valorIpi;
                    valorIpi = 0;
                    
                    decimal valorFrete = 0;
                    valorFrete = 0;
                    
                    decimal valorSubTributario;
                    valorSubTributario = 0;

                    
                    decimal valorICMSCredito = 0;
                    valorICMSCredito = 0;

                  

                    reg.ValorFrete = valorFrete;
                    reg.ValorIpi = valorIpi;
                    reg.ValorDespesas = 0;
                    reg.ValorSeguro = 0;
                    reg.ValorDesconto = 0;
                    reg.ValorIcms = valorICMSCredito;
                    reg.ValorIss = 0;
                    reg.ValorInss = 0;
                    reg.ValorBonificacao = 0;
                    reg.ValorDespesaFinanceira = 0;
                    reg.ValorIcmsSt = valorSubTributario;
                    reg.ValorPautaFiscal = 0;
                    reg.ValorAntecipacaoParcial = 0;
                    reg.ValorSimplesNacional = 0;

                    reg.PercentualFrete = 0;
                    reg.PercentualIpi = 0;
                    reg.PercentualDespesas = 0;
                    reg.PercentualSeguro = 0;
                    reg.PercentualDesconto = 0;
                    reg.PercentualMva = 0;
                    reg.PercentualInss = 0;
                    reg.PercentualAntecipacaoParcial = 0;
                    reg.PercentualDespesaFinanceira = 0;

                    reg.AliquotaIcmCredito = 0;
                    reg.AliquotaIcmDebito = 0;
                    reg.AliquotaIcmStCredito = 0;
                    reg.AliquotaIcmStDebito = 0;
                    reg.AliquotaIss = 0;
                    reg.AliquotaSimplesNacional = 0;
                    reg.BaseCalcIcmsSimplesNacional = 0;
                    reg.BaseCalcIcms = 0;
                    reg.BaseCalcIcmsSt = 0;
                    reg.BasePis = 0;
                    reg.BaseCofins = 0;
                    reg.Cfop = "1102";
                    reg.Cst = "000";
                    reg.ValorPis = 0;
                    reg.AliquotaPis = 0;
                    reg.ValorCofins = 0;
                    reg.AliquotaCofins = 0;
                    reg.IdTipoPisCofins = 0;
                    reg.CstPisCofins = "";
                    reg.CodNaturezaReceita = "";
                    reg.ReducaoBaseCalculo = 0;
                    // The setting is converted with Convert.ToInt32, so a non-numeric value throws
                    // and the outer catch returns false.
                    reg.IdLocalEstoque = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueEntrada);

                    reg.MarcacaoPreco = "N";

                    reg.DataValidade = null;
                    reg.Lote = "";

                    // The PIS and COFINS fields are set to zero a second time, with the same
                    // values as above.
                    reg.AliquotaPis = 0;
                    reg.AliquotaCofins = 0;
                    reg.BasePis = 0;
                    reg.BaseCofins = 0;
                    reg.ValorPis = 0;
                    reg.ValorCofins = 0;
                    reg.ReservarEstoque = "S";

                    reg.ConsolidaEstoque = "N";

                    // The insert joins the transaction opened by GerarPedido, so it is committed
                    // or lost together with the header.
                    rmPedidoCompraItemDAO.InserirRegistro(reg, tran);

                }
                catch (Exception)
                {
                    throw;
                }
            }
            catch (Exception ex)
            {

                // Any failure, the insert included, ends here: a message is shown and false is
                // returned instead of an exception.
                MessageBox.Show(" Erro :: " + ex.Message);
                return false;

            }
            return true;

        }
        /// <summary>
        /// Closes the current order after several checks: the header is valid, a saved code exists,
        /// no delivery date has been entered and the order is not already Baixado. The user
        /// confirms before FecharPedido runs.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (!ValidacoesNota())
            {
                return;
            }
            // An empty code means no header has been saved yet, so there is no order to close.
            if (txtCodigo.Text == "")
            {
                MessageBox.Show("Não existe nenhum pedido Aberto !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // Any valid date in txtEntrega blocks closing, because that field is meant to be
            // filled only once the goods arrive.
            if (UteisForms.IsDate(txtEntrega.Text.Trim()))
            {
                MessageBox.Show("Informar Data de Baixa somente após o recebimento da Mercadoria !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;

            }
            if (lblSituacaoNota.Text == "Baixado")
            {

                MessageBox.Show("Pedido já Baixado", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show("Deseja Fechar o Pedido ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                FecharPedido();
            }

            // The form is reset whether the user answered Yes or No.
            btnNovo_Click(null, null);
        }

        /// <summary>
        /// When Enter is pressed, checks the unit entered for the item. The output code must equal
        /// the product's sale unit UnVenda, ignoring case. The entry and output codes must be equal
        /// when the factor is 1 and different otherwise. Only then is the matching unit looked up
        /// or created.
        /// </summary>
        private void ctl_sigla_saida_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_sigla_saida.Text.ToUpper() != UnVenda.ToUpper())
                {
                    MessageBox.Show("A Sigla da Unidade de Compra de Conversão está diferente da Unidade de Venda !" + "\n" +
                                    "Sigla de Conversão de Entrada:" + ctl_sigla_saida.Text + "\n" +
                                    "Sigla de Venda:" + UnVenda, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    // The field is put back to the sale unit so the next attempt starts from a
                    // valid output code.
                    ctl_sigla_saida.Text = UnVenda;
                    ctl_sigla_saida.Focus();
                    return;
                }


                //Unidade de entrada tem que ser igual se o fator for 1
                if (txtQtdeEmb.Value == 1)///SE FATOR DE CONVERSÃO FOR 1 ENTÃO  A SIGLA DE ENTRADA TEM QUE SER IGUAL A SIGLA DE SAIDA
                {
                    // For example, UN to UN with factor 1 passes, while CX to UN with factor 1 is
                    // rejected and the unit fields are cleared.
                    if (ctl_sigla_entrada.Text != ctl_sigla_saida.Text)
                    {
                        MessageBox.Show("Unidade de Medida tem que ser igual se o fator de conversão for 1!", "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        LimpaDadosUnidade();
                        ctl_sigla_entrada.Focus();
                        return;
                    }


                }
                else
                {///SE O FATOR DE CONVERSÃO FOR MAIOR QUE 1 ENTÃO A SIGLA DE ENTRADA TEM QUE SER DIFERENTE DA SIGLA DE SAIDA
                    // Any factor other than 1, values below 1 included, lands here. For example,
                    // CX with 12 UN passes, while UN with 12 UN is rejected.
                    if (ctl_sigla_entrada.Text == ctl_sigla_saida.Text)
                    {
                        MessageBox.Show("Unidade de Medida não pode ser igual se o fator de conversão for maior 1!", "Aviso",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        LimpaDadosUnidade();
                        ctl_sigla_entrada.Focus();
                        return;


                    }


                }
                // The lookup needs both codes and a positive factor, so cleared fields or a zero
                // factor skip it.
                if (ctl_sigla_entrada.Text != "" && ctl_sigla_saida.Text != "" && txtQtdeEmb.Value > 0)
                {
                    LocalizaUnidadeMedida(ctl_sigla_entrada.Text, ctl_sigla_saida.Text, txtQtdeEmb.Value);

                }
            }

        }
        /// <summary>
        /// Finds the unit with this entry code, output code and factor, and writes its id into
        /// txtUnidade, which reloads the unit fields through txtUnidade_TextChanged. If no unit
        /// matches, the user can register one under a built description or decline and clear the
        /// unit fields.
        /// </summary>
        private void LocalizaUnidadeMedida(string SiglaEntrada, string SiglaSaida, decimal QtdeEmb)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    UnidadeMedidaDAO rm = new UnidadeMedidaDAO(conn);
                    UnidadeMedida RetornaDados = null;
                    RetornaDados = rm.LocalizaUnidadeMedida(SiglaEntrada, SiglaSaida, QtdeEmb);

                    if (RetornaDados != null)
                    {
                        txtUnidade.Text = RetornaDados.unidade_medida_id.ToString();
                    }
                    else
                    {
                        String Descricao = "";
                        // For example, CX, 12 and UN give "CX C/ 12 UN". The number appears as
                        // QtdeEmb.ToString formats it.
                        Descricao = SiglaEntrada + " C/ " + QtdeEmb.ToString() + " " + SiglaSaida;
                        if (MessageBox.Show(" Unidade " + Descricao + " não existe!\n Deseja cadastrar? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {

                            // Any exception rethrown by CadastrarUnidade is caught by the catch
                            // below, which logs it and shows it.
                            CadastrarUnidade(Descricao, SiglaEntrada, SiglaSaida, QtdeEmb);

                        }
                        else
                        {
                            LimpaDadosUnidade();
                        }

                    }


                }

            }
            catch (Exception ex)
            {
                // The error is written to the log file before the message box is shown.
                UteisForms.ArquivoLogErros("FrmNfEntradaItens", "CarregaUnidade  ", ex.Message);

                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);


            }

        }
        /// <summary>
        /// Resets the unit fields with a factor of 1. Setting txtUnidade to "" does not start a
        /// reload, because txtUnidade_TextChanged skips empty text.
        /// </summary>
        private void LimpaDadosUnidade()
        {
            txtUnidade.Text = "";
            ctl_sigla_entrada.Text = "";
            ctl_sigla_saida.Text = "";
            txtQtdeEmb.Text = "1";

        }
        /// <summary>
        /// Clears the item entry fields after an item is saved. The unit fields are left alone, so
        /// the next item starts with the same unit.
        /// </summary>
        private void LimpaDados()
        {
            ctl_produto_id.Text = "";
            ctl_ean.Text = "";
            txtProduto.Text = "";
            ctl_quantidade.Text = "0";
            ctl_preco_custo.Text = "0";
            ctl_icms_credito.Text = "0";
            ctl_icms_st.Text = "0";
            ctl_ipi.Text = "0";
            ctl_frete.Text = "0";
            ctl_total_item.Text = "0";
            ctl_pedido_compra_item_id.Text = "";

        }
        /// <summary>
        /// Inserts a new unit with entry factor QtdeEmb, output factor 1, operator "*" and
        /// fractional sale "S", then writes the new id into txtUnidade.
        /// </summary>
        private void CadastrarUnidade(string Descricao, string SiglaEntrada, string SiglaSaida, decimal QtdeEmb)
        {
            try
            {
                ConexaoSql Conn = new ConexaoSql();
                using (SqlConnection conn = Conn.Open())
                {

                    UnidadeMedidaDAO rm = new UnidadeMedidaDAO(conn);

                    UnidadeMedida reg = new UnidadeMedida();
                    reg.nome_unidade_medida = Descricao;
                    reg.fator_conversao_entrada = QtdeEmb;
                    reg.fator_conversao_saida = 1;
                    reg.sigla_entrada = SiglaEntrada;
                    reg.sigla_saida = SiglaSaida;
                    reg.operador = "*";
                    reg.venda_fracionada = "S";
                    reg.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;

                    rm.InserirRegistro(reg);
                    // Clearing first makes sure TextChanged fires even when the new id's text
                    // equals the current text, so CarregaUnidade always reloads.
                    txtUnidade.Text = "";
                    txtUnidade.Text = reg.unidade_medida_id.ToString();
                }
                Conn.Close();
            }
            catch (Exception ex)
            {



                // A message is built and then the exception is rethrown to LocalizaUnidadeMedida,
                // whose catch logs it and shows it again.
                MsgErroException.GeraMsgException("Metodo : UnidadeMedidaBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;

            }


        }

        /// <summary>
        /// Every change to the product id, typed or set by PesquisaEan, runs a database lookup.
        /// </summary>
        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            buscaProduto(ctl_produto_id.Text);
        }

        private void ctl_preco_custo_KeyDown(object sender, KeyEventArgs e)
        {

        }
        /// <summary>
        /// Loads the product by id for the current company. It fills the last-purchase unit, the
        /// sale unit, the main EAN and the name. When the product isn't found, only the name is
        /// cleared, and PesquisaEan relies on that empty name to detect a missing product.
        /// </summary>
        private void buscaProduto(String IdProduto)
        {
            if (!String.IsNullOrEmpty(IdProduto))
            {

                if (!UteisForms.IsNumeric(IdProduto))
                {
                    return;
                }

                try
                {
                    ConexaoSql Conn = new ConexaoSql();
                    using (SqlConnection conn = Conn.Open())
                    {
                        ProdutoDAO rm = new ProdutoDAO(conn);
                        Produto RetornaDados = null;


                        RetornaDados = rm.LocalizarRegistro(IdProduto, "produto_id", null, UteisEmpresa.IdEmpresa, true);

                        if (RetornaDados != null)
                        {
                            // Setting this id raises txtUnidade_TextChanged, which loads the
                            // unit's codes and factor through CarregaUnidade.
                            txtUnidade.Text = RetornaDados.unidade_medida_ult_compra_id.ToString();
                            // UnVenda is the sale unit that ctl_sigla_saida_KeyDown compares the
                            // typed output code against.
                            UnVenda = RetornaDados.UnidadeMedida;
                            // When called from PesquisaEan, this runs after the EAN box was
                            // cleared there, so the box ends up showing the product's main EAN.
                            ctl_ean.Text = RetornaDados.ean_principal;
                            txtProduto.Text = RetornaDados.nome_produto;
                        }
                        else
                        {
                            txtProduto.Text = "";
                        }
                        Conn.Close();

                    }// Using conectibility

                }
                catch (Exception ex)
                {
                    MessageBox.Show(" Erro :: " + ex.Message);

                }



            }

        }
        /// <summary>
        /// Fills the representative combo with the representatives of the given person. Setting
        /// SelectedIndex to -1 leaves nothing chosen, so the user must pick one before
        /// ValidacoesNota passes.
        /// </summary>
        private void carregaRepresentante(int idPessoa)
        {

            try
            {

                // carregaCombo returns the filled combo, and it is assigned back to the field.
                txtRepresentante = UteisForms.carregaCombo(@"SELECT pessoa_representante_id ,nome_representante FROM pessoa_representante (NOLOCK) where pessoa_id = " + idPessoa.ToString(), txtRepresentante, "pessoa_representante_id", "nome_representante");
                txtRepresentante.SelectedIndex = -1;
            }
            catch (Exception ex)
            {

                // A failure here shows a message but leaves the supplier lookup that called it in
                // place.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);

            }


        }

        private void ctl_ean_Leave_1(object sender, EventArgs e)
        {
            // Leaving the EAN box starts the product search.
            PesquisaEan();
        }
        /// <summary>
        /// Resolves the text typed in the EAN box to a product id. "#" searches by internal code,
        /// "@" by reference, and anything else is treated as an EAN left-padded with zeros to 14
        /// digits, for example "7891234" becomes "00000007891234". A result of "-1" means no match.
        /// </summary>
        private void PesquisaEan()
        {
            if (ctl_ean.Text != "")
            {

                try
                {

                    string ProdutoId = "";
                    //TESTA PARA SABER SE A PESQUISA SERA POR CODIGO INTERNO 

                    if (ctl_ean.Text.Substring(0, 1) == "#")
                    {

                        // Replace removes every '#' in the text, not only the leading one.
                        ProdutoId = UteisForms.RetornaProdutoId_porReferencia_porEan(ctl_ean.Text.Replace("#", ""), "CODINTERNO").ToString();
                    }
                    else if (ctl_ean.Text.Substring(0, 1) == "@")
                    {

                        ProdutoId = UteisForms.RetornaProdutoId_porReferencia_porEan(ctl_ean.Text.Replace("@", ""), "REF").ToString();

                    }
                    else
                    {

                        // The padded EAN is written back so the box shows the exact value that was
                        // searched.
                        ctl_ean.Text = ctl_ean.Text.PadLeft(14, '0');
                        ProdutoId = UteisForms.RetornaProdutoId(ctl_ean.Text.PadLeft(14, '0')).ToString();
                    }

                    // Clearing first makes the assignment below always raise TextChanged and run
                    // buscaProduto, even when the same product is found again.
                    ctl_produto_id.Text = "";

                    if (ProdutoId != "-1")
                    {
                        // The box is cleared before the id is set, and buscaProduto then refills
                        // it with the product's main EAN.
                        ctl_ean.Text = "";
                        ctl_produto_id.Text = ProdutoId;

                        // buscaProduto has already run through TextChanged, so an empty name here
                        // means the id matched no product for this company.
                        if (txtProduto.Text == "")
                        {
                            ctl_produto_id.Text = "";
                            MessageBox.Show("Produto não cadastrado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            txtProduto.Text = "";
                            ctl_ean.Text = "";

                        }

                    }
                    else
                    {
                        // Clearing ctl_produto_id above does not clear txtProduto, because
                        // buscaProduto ignores empty ids. So while an earlier product's name is
                        // still shown, no message appears here.
                        if (txtProduto.Text == "")
                        {
                            ctl_produto_id.Text = "";
                            MessageBox.Show("Produto não cadastrado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            txtProduto.Text = "";
                            ctl_ean.Text = "";
                        }
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                }

            }
            else
            {
                ctl_produto_id.Text = "";
            }

        }

        /// <summary>
        /// When Enter is pressed, validates the header and then saves it and the entered item in
        /// one transaction. After the commit it reloads the order and clears the item fields for
        /// the next entry.
        /// </summary>
        private void ctl_total_item_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (!ValidacoesNota())
                {
                    ctl_ean.Focus();
                    return;
                }

                try
                {


                    conexaoSQL_TRAN = new ConexaoSql();
                    // The conn_TRAN field and the DAO fields are what SalvarRegistro and
                    // SalvarRegistroItem use, so they must be set before those calls.
                    using (SqlConnection conn = conn_TRAN = conexaoSQL_TRAN.Open())
                    {

                        rmPedidoCompraDAO = new PedidoCompraDAO(conn_TRAN);
                        rmPedidoCompraItemDAO = new PedidoCompraItemDAO(conn_TRAN);

                        // The transaction is opened with ReadUncommitted isolation and shared with
                        // the save methods through tran.
                        tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                        // Insere Documento 

                        if (SalvarRegistro(0))
                        {
                            // The item is saved only when the header save returns true. The item's
                            // own result is not checked before the commit.
                            SalvarRegistroItem();

                            tran.Commit();


                            // IdNota now holds the order id, and calling the handler reloads the
                            // order with the new item.
                            this.txtCodigo.Text = IdNota.ToString();
                            this.txtCodigo_TextChanged(null, null);

                            // Clearing the item fields and moving focus back to the EAN box
                            // readies the form for the next item.
                            LimpaDados();

                            ctl_ean.Focus();
                        }


                    }// using conec 

                }
                catch (SqlException ex)
                {

                   
                    // Only SqlException is caught here. Other exceptions propagate out of the key
                    // handler.
                    MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK,MessageBoxIcon.Stop);
                    
                }

            }
        }

        /// <summary>
        /// Shows the login name for the buyer id. The label is cleared first so an old name doesn't
        /// stay when the login isn't found or the lookup fails.
        /// </summary>
        private void RetornaComprador(int idComprador)
        {
            lbl_comprador.Text = "";
            try
            {
                // A short-lived connection is opened just for this lookup and disposed at the end
                // of the using block.
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    LoginDAO rm = new LoginDAO(conn);
                    Login RetornaDados = null;
                    RetornaDados = rm.LocalizarLoginClonado(idComprador);

                    if (RetornaDados != null)
                    {
                        lbl_comprador.Text = RetornaDados.nome_login;
                    }

                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfEntradaItens", "CarregaUnidade  ", ex.Message);

                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);


            }
        }
        
        /// <summary>
        /// Loads the entry code, output code and entry factor of a unit id into the unit fields. A
        /// non-numeric id makes int.Parse throw, and the catch logs it and shows it. An unknown id
        /// leaves the fields as they were.
        /// </summary>
        private void CarregaUnidade(string IdUnidade)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    UnidadeMedidaDAO rm = new UnidadeMedidaDAO(conn);
                    UnidadeMedida RetornaDados = null;
                    RetornaDados = rm.LocalizarRegistro(int.Parse(IdUnidade));

                    if (RetornaDados != null)
                    {
                        ctl_sigla_entrada.Text = RetornaDados.sigla_entrada;
                        ctl_sigla_saida.Text = RetornaDados.sigla_saida;
                        // txtQtdeEmb gets the entry factor, which the Enter check on the output
                        // code compares with 1.
                        txtQtdeEmb.Text = RetornaDados.fator_conversao_entrada.ToString();

                    }

                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmNfEntradaItens", "CarregaUnidade  ", ex.Message);

                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);


            }

        }

        /// <summary>
        /// Runs whenever the unit id changes, whether set by buscaProduto, LocalizaUnidadeMedida or
        /// CadastrarUnidade. Empty text is skipped so clearing the field does not start a lookup.
        /// </summary>
        private void txtUnidade_TextChanged(object sender, EventArgs e)
        {
            if (txtUnidade.Text != "")
            {
                CarregaUnidade(txtUnidade.Text);
            }
        }

        /// <summary>
        /// F2 always opens the product search. Enter opens it only when no product id is selected
        /// yet, so pressing Enter on a loaded product does nothing here.
        /// </summary>
        private void txtProduto_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                PesquisarProduto();
            }
            if (e.KeyCode == Keys.Return)
            {

                if (ctl_produto_id.Text == "")
                {

                    PesquisarProduto();

                }


            }
        }
        
    }
}
