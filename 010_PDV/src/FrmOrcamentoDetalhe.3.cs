/*
 * Manages the orcamento detail form: saving a single item, rewriting the header, converting the
 * whole orcamento into a pre-sale, keyboard shortcuts, item discount checks, repricing after a
 * sale-type change, and finishing pending TEF card transactions. Multi-step saves share form
 * fields: conn_TRAN, tran and the DAO fields are set by the caller before the helpers run, and the
 * helpers read them. Helpers that work inside a transaction rethrow their exceptions, so the
 * caller's catch skips tran.Commit and the using block disposes the connection. Other paths show
 * the error in a MessageBox and carry on.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using UTEIS;
using BLL;
using POJOS;
using DB;
using DAO;
using System.Data.SqlClient;
using FORMSPADRAO;
using MaskedNumber;
using PDV;
using ACBrLib.Core;
using System.IO;
using ESTOQUE;
using POJO = POJOS.Orcamento ;

namespace PDV
{
    public partial class FrmOrcamentoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Builds an OrcamentoItem from the item-entry controls and passes it, with the header
        /// rmOrcamento, _acao, ReservarEstoqueAnterior and QuantidadeAnterior, to bll.SalvaNota.
        /// Returns SalvaNota's result. If any step throws, for example Convert.ToInt32 on an empty
        /// ctl_produto_id, the message is shown and the method returns false.
        /// </summary>
        private Boolean VendaNormal(Orcamento rmOrcamento,String _acao,DateTime? DataValidade)
        {
            Boolean valida = false;


            try
            {
                // The cast at the local_estoque_id assignment below unboxes SelectedValue, so a
                // null selection is first replaced by the configured pre-sale stock location.
                if (txtLocalEstoque.SelectedValue == null)
                {
                    txtLocalEstoque.SelectedValue = ConfiguracaoSistema.IdLocalEstoquePreVenda;
                }

                String _operacao = "";

                OrcamentoItem rmOrcamentoItem = new OrcamentoItem();
                rmOrcamentoItem.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                // Starts from the IdOrcamento field. A non-empty ctl_orcamento_id further down
                // takes precedence.
                rmOrcamentoItem.orcamento_id = IdOrcamento;
                rmOrcamentoItem.preco_custo = ctl_preco_custo.Value;
                rmOrcamentoItem.preco_venda = ctl_preco_venda.Value;
                rmOrcamentoItem.preco_vendido = ctl_preco_vendido.Value;
                rmOrcamentoItem.local_estoque_id = (Int32)txtLocalEstoque.SelectedValue;

                // Only one side is filled in. Each branch copies the shared percent and amount
                // controls into its own pair of fields and zeroes the other pair. If neither
                // option is checked, all four fields keep the defaults of a new OrcamentoItem.
                if (txtAcrescimo.Checked)
                {
                    rmOrcamentoItem.percentual_desconto = 0.00m;
                    rmOrcamentoItem.percentual_acrescimo = txtPerDescAcre.Value;
                    rmOrcamentoItem.acrescimos = txtDescAcres.Value;
                    rmOrcamentoItem.descontos = 0.00m;
                }
                if (txtDesconto.Checked)
                {
                    rmOrcamentoItem.percentual_acrescimo = 0.00m;
                    rmOrcamentoItem.percentual_desconto = txtPerDescAcre.Value;
                    rmOrcamentoItem.acrescimos = 0.00m;
                    rmOrcamentoItem.descontos = txtDescAcres.Value;
                }
                rmOrcamentoItem.quantidade = ctl_quantidade.Value;
                // The line total is quantity times preco_vendido, rounded to two places by
                // ArredonaDecimal. The discount or surcharge amounts are stored separately and are
                // not subtracted here. Example: 3 × 12.50 = 37.50.
                rmOrcamentoItem.total_item = UteisForms.ArredonaDecimal(ctl_quantidade.Value * ctl_preco_vendido.Value,2);
                rmOrcamentoItem.observacao = ctl_observacao.Text;
                rmOrcamentoItem.data_validade = DataValidade;
                // reservar_estoque is stored as the flag "S" when checked and "N" otherwise.
                if (ctl_reservar_estoque.Checked)
                {
                    rmOrcamentoItem.reservar_estoque = "S";
                }
                else if (ctl_reservar_estoque.Checked == false)
                {
                    rmOrcamentoItem.reservar_estoque = "N";
                }
                if (ctl_orcamento_id.Text != "")
                {
                    rmOrcamentoItem.orcamento_id = Convert.ToInt32(ctl_orcamento_id.Text);
                }
                // An empty item id means a new row ("Incluir"). Otherwise the id is parsed and the
                // row is updated ("Alterar"). SalvaNota receives this choice as _operacao.
                if (ctl_orcamento_item_id.Text == "")
                {
                    _operacao = "Incluir";
                }
                else if (ctl_orcamento_item_id.Text != "")
                {
                    rmOrcamentoItem.orcamento_item_id = Convert.ToInt32(ctl_orcamento_item_id.Text);
                    _operacao = "Alterar";
                }
                valida = bll.SalvaNota(rmOrcamento, rmOrcamentoItem, _acao, _operacao, this.Name, ReservarEstoqueAnterior, QuantidadeAnterior);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            return valida;
        }
        /// <summary>
        /// Resets the item-entry controls for the next product. Quantity returns to 1, the discount
        /// option is selected, and the reserve flag is cleared. The stock location is kept unless
        /// it is null, in which case the pre-sale location is restored.
        /// </summary>
        private void limpaDadosItens()
        {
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
            ctl_orcamento_item_id.Clear();
            ctl_reservar_estoque.Checked = false;
            ctl_ean.Clear();
            ctl_quantidade.Text = "1";
            if (txtLocalEstoque.SelectedValue == null)
            {
                txtLocalEstoque.SelectedValue = ConfiguracaoSistema.IdLocalEstoquePreVenda;
            }
        }
        /// <summary>
        /// Fills the stock-location combo with the current company's locations, using
        /// local_estoque_id as value and nome as text, then preselects the configured pre-sale
        /// location. The company id is concatenated into the query text. Failures are shown and not
        /// rethrown.
        /// </summary>
        private void carregaLocalEstoque()
        {
            try
            {
                txtLocalEstoque = UteisForms.carregaCombo(" SELECT local_estoque_id , nome  FROM local_estoque (NOLOCK) WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString(), txtLocalEstoque, "local_estoque_id", "nome");
                txtLocalEstoque.SelectedValue = ConfiguracaoSistema.IdLocalEstoquePreVenda;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Works out the orcamento id, then rebuilds the whole header from the form and writes it
        /// through SalvarCabecalho. A positive OrcamentoBll.orcamento_id wins over the text field.
        /// If both are missing, IdOrcamento keeps its previous value. The method returns true on
        /// every path, including after a caught exception that was shown to the user.
        /// </summary>
        private Boolean AtualizaRegistro(String StatusOrcamento,OrcamentoDAO RmDao, SqlTransaction _tran)
        {
            try
            {
                if (OrcamentoBll.orcamento_id > 0)
                {
                    IdOrcamento = OrcamentoBll.orcamento_id;
                }
                else if(ctl_orcamento_id.Text!="")
                {
                    IdOrcamento = Convert.ToInt32(ctl_orcamento_id.Text);
                }
                CarregaValores();
                // A blank sale-type combo leaves tipo_venda_id at 0. SalvarPreVendaCabecalho
                // defaults the same case to 1 instead.
                int tipo_venda_id = 0;
                if (ctl_tipo_venda_id.Text != "")
                {
                    tipo_venda_id = (int)ctl_tipo_venda_id.SelectedValue;
                }
               
                rmOrcamento = new Orcamento();
                rmOrcamento.empresa_id = UteisEmpresa.IdEmpresa;
                rmOrcamento.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
                rmOrcamento.Pessoa = txtPessoa.Text;
                rmOrcamento.vendedor_id = Convert.ToInt32(ctl_vendedor_id.Text);
                rmOrcamento.entrega_cep = ctl_entrega_cep.Text;
                rmOrcamento.entrega_logradouro = ctl_entrega_logradouro.Text;
                rmOrcamento.entrega_numero = ctl_entrega_numero.Text;
                rmOrcamento.entrega_complemento = ctl_entrega_complemento.Text;
                rmOrcamento.entrega_referencia = ctl_entrega_referencia.Text;
                rmOrcamento.entrega_telefone = ctl_entrega_telefone.Text;
                rmOrcamento.entrega_bairro = ctl_entrega_bairro.Text;
                rmOrcamento.entrega_codibge = ctl_entrega_codibge.Text;
                rmOrcamento.data_emissao = Convert.ToDateTime(ctl_data_emissao.Text);
                rmOrcamento.observacao = txtObservacao.Text;
                rmOrcamento.subtotal = ctl_subtotal.Value ;
                rmOrcamento.acrescimos = ctl_acrescimos.Value;
                rmOrcamento.descontos = ctl_descontos.Value;
                // The total is recomputed from the three controls rather than read from
                // ctl_total_orcamento. Example: subtotal 100.00 + acrescimos 5.00 − descontos
                // 10.00 = 95.00.
                rmOrcamento.total_orcamento = ( ctl_subtotal.Value + ctl_acrescimos.Value )- ctl_descontos.Value;
                rmOrcamento.peso = ctl_peso.Value;
                // The change timestamp comes from the database server clock, not the local
                // machine.
                rmOrcamento.data_ultima_alteracao = UteisForms.DataServidor();
                rmOrcamento.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                rmOrcamento.orcamento_id = IdOrcamento;
                rmOrcamento.tipo_venda_id = tipo_venda_id;
                rmOrcamento.status_orcamento = StatusOrcamento;
                rmOrcamento.venda = "V";
                SalvarCabecalho(rmOrcamento, RmDao, _tran );

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            return true;
        }

        /// <summary>
        /// Writes the header through OrcamentoDAO.AtualizarRegistro. With a null transaction it
        /// opens its own connection and DAO, and the rmDao1 argument is ignored. Otherwise it uses
        /// rmDao1 inside _tran, so the write commits or rolls back with the caller's work.
        /// Exceptions are rethrown to the caller.
        /// </summary>
        public bool SalvarCabecalho(Orcamento model, OrcamentoDAO rmDao1, SqlTransaction _tran)
        {
            try
            {
                if (_tran == null)
                {
                    using (SqlConnection conn = new ConexaoSql().Open())
                    {
                        OrcamentoDAO rmDao = new OrcamentoDAO(conn);
                        rmDao.AtualizarRegistro(model, null);
                    }
                }
                else
                {
                    rmDao1.AtualizarRegistro(model, _tran);
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            return true;
        }
    
        /// <summary>
        /// Refuses to run while Informativo.bloqueado is "1". Otherwise it generates the pre-sale.
        /// F10 in the KeyDown handler calls this with null arguments.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (Informativo.bloqueado == "1")
            {
                MessageBox.Show("Sistema Bloqueado, favor entrar em contato com a Zalravik Sistemas!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            GerarPreVenda();

        }
         /// <summary>
         /// Turns the current orcamento into a pre-sale inside one ReadCommitted transaction. The
         /// steps run in order: insert the pre-sale header and its items, link the pre-sale to the
         /// orcamento, mark the orcamento "F", write the audit row, then commit. An exception in
         /// any step skips the commit and the message is shown. On success the pre-sale detail form
         /// is opened and this form closes.
         /// </summary>
         private void GerarPreVenda()
        {
            try
            {
                // These default to the current back-office login and user. If that login lacks
                // permission, they are replaced by the credentials typed into FrmLogin, and
                // _IdUsuario is then the user recorded in the audit row.
                Int32 _LogId = ConfigRetaguarda.IdLogin;

                Int32 _IdUsuario = ConfigRetaguarda.IdUsuario;

                if (!UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Orçamento - Gerar Pré Venda","PDV"))
                {
                    FrmLogin p = new FrmLogin();
                    p.ShowDialog();
                    // An empty login id after the dialog closes is treated as a cancel, and
                    // nothing is generated.
                    if (p.txtIdLogin.Text == "")
                    {
                        return;
                    }
                    _LogId = Convert.ToInt32(p.txtIdLogin.Text);
                    _IdUsuario = Convert.ToInt32(p.txtIdPessoa.Text);
                    if (!UteisForms.VerificarPermissao(_LogId, "Orçamento - Gerar Pré Venda","PDV"))
                    {
                        return;
                    }
                }

                if (ctl_orcamento_id.Text == "")
                {
                    MessageBox.Show("Necessário existir um Orçamento!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                // The label shows "Fechada" once the orcamento is closed. Generating the pre-sale
                // sets its status to "F", so the same orcamento cannot be converted twice from
                // this form.
                if (lblSituacaoOrcamento.Text == "Fechada")
                {
                    MessageBox.Show("Orçamento Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (ctl_pessoa_id.Text == "")
                {
                    MessageBox.Show("Necessário existir um Cliente!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                conexaoSQL_TRAN = new ConexaoSql();
                conn_TRAN = conexaoSQL_TRAN.Open();

                using (conn_TRAN)
                {
                    rmPreVendaDAO = new PreVendaDAO(conn_TRAN);
                    rmPreVendaItemDAO = new PreVendaItemDAO(conn_TRAN);
                    rmOrcamentoDAO = new OrcamentoDAO(conn_TRAN);
                    rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                    // The DAOs are created on conn_TRAN before the transaction begins. The helpers
                    // below read the tran field, so the order must stay: create the DAOs, assign
                    // tran, then call the helpers.
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                    // SalvarPreVendaCabecalho sets IdPreVenda, and AtualizaIdOrcamentoPreVenda
                    // reads it, so this call must come first.
                    SalvarPreVendaCabecalho();
                    AtualizaIdOrcamentoPreVenda();
                    rmOrcamentoDAO.AtualizarStatusOrcamento(Convert.ToInt32(ctl_orcamento_id.Text), "F", tran);                    
                    auditoria(_IdUsuario, "Orçamento - Gerar Pré Venda", "Orçamento Id : " + ctl_orcamento_id.Text +" Nome : " + txtPessoa.Text);
                    tran.Commit();
                    MessageBox.Show("Pré-Venda gerada com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Form f = null;
                    f = new FrmPreVendaDetalhe();
                    // Opens the pre-sale detail form through the menu router, using the form's
                    // Name and the new pre-sale id.
                    MenuSistema.menuPrincipal("PDV."+f.Name, IdPreVenda.ToString() ?? "", "PDV");
                    this.Close();                
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Writes an audit row, but only when rmAuditoriaDAO has been created. The row is written
        /// in the shared tran, so it is committed or rolled back together with the audited
        /// operation. The timestamp comes from the server clock, and the form name comes from
        /// this.Name.
        /// </summary>
        private void auditoria(Int32 IdUsuario, String Operacao, String Descricao)
        {
            if (rmAuditoriaDAO != null)
            {
                rmAuditoria = new Auditoria();
                rmAuditoria.usuario_id = IdUsuario;
                rmAuditoria.data_cadastro = UteisForms.DataServidor();
                rmAuditoria.nome_form = this.Name;
                rmAuditoria.operacao = Operacao;
                rmAuditoria.descricao = Descricao;
                rmAuditoria = rmAuditoriaDAO.InserirRegistro(rmAuditoria, tran);
            }
        }
        /// <summary>
        /// Stores the orcamento id on the pre-sale row IdPreVenda inside tran. It depends on
        /// IdPreVenda having been set by the header insert.
        /// </summary>
        private void AtualizaIdOrcamentoPreVenda()
        {
            try
            {
                rmPreVendaDAO.AtualizarOrcamentoId(Convert.ToInt32(ctl_orcamento_id.Text), IdPreVenda, tran);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Inserts the pre-sale header copied from the orcamento controls, then copies the items.
        /// The emission date is the current server time, not ctl_data_emissao. The total is taken
        /// from ctl_total_orcamento as shown, rather than recomputed. Romaneio, rota and fiscal
        /// document type are set to 0, status to "A" and tipo_pre_venda to "P".
        /// </summary>
        private void SalvarPreVendaCabecalho()
        {
            try
            {
                // A blank sale-type combo gives 1 here, not 0 as in AtualizaRegistro.
                int tipo_venda_id = 1;
                if (ctl_tipo_venda_id.Text != "")
                {
                    tipo_venda_id = (int)ctl_tipo_venda_id.SelectedValue;
                }

                PreVenda rmPreVenda = new PreVenda();
                rmPreVenda.empresa_id = UteisEmpresa.IdEmpresa;
                rmPreVenda.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
                rmPreVenda.vendedor_id = Convert.ToInt32(ctl_vendedor_id.Text);
                rmPreVenda.entrega_cep = ctl_entrega_cep.Text;
                rmPreVenda.entrega_logradouro = ctl_entrega_logradouro.Text;
                rmPreVenda.entrega_numero = ctl_entrega_numero.Text;
                rmPreVenda.entrega_complemento = ctl_entrega_complemento.Text;
                rmPreVenda.entrega_referencia = ctl_entrega_referencia.Text;
                rmPreVenda.entrega_bairro = ctl_entrega_bairro.Text;
                rmPreVenda.entrega_codibge = ctl_entrega_codibge.Text;
                rmPreVenda.entrega_telefone = ctl_entrega_telefone.Text;
                rmPreVenda.entrega_email = "";
                rmPreVenda.data_emissao = UteisForms.DataServidor();
                rmPreVenda.observacao = txtObservacao.Text;
                rmPreVenda.subtotal = ctl_subtotal.Value ;
                rmPreVenda.acrescimos = ctl_acrescimos.Value;
                rmPreVenda.descontos = ctl_descontos.Value;
                rmPreVenda.total_pre_venda = ctl_total_orcamento.Value;
                rmPreVenda.peso = ctl_peso.Value;
                rmPreVenda.tipo_venda_id = tipo_venda_id;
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
                rmPreVendaDAO.InserirRegistro(rmPreVenda, tran);
                // The new id is read back from the model after InserirRegistro. SalvaPreVendaItem
                // stamps it on every item, and AtualizaIdOrcamentoPreVenda uses it afterwards.
                IdPreVenda = rmPreVenda.pre_venda_id;
                SalvaPreVendaItem();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Copies every stored item of the orcamento into pre-sale items. The items are read
        /// through a separate connection held in the conn and conexaoSQL fields, with no
        /// transaction. Each insert goes through rmPreVendaItemDAO inside tran. Prices, quantity,
        /// discounts, totals, validity date, delivery, reserve flag and stock location are copied
        /// unchanged. An orcamento with no stored items yields a pre-sale header with no items.
        /// </summary>
        private void SalvaPreVendaItem()
        {
            try
            {
                conexaoSQL = new ConexaoSql();
                conn = conexaoSQL.Open();

                using (conn)
                {
                    foreach (OrcamentoItem rmOrcItem in new OrcamentoItemDAO(conn).TodosRegistros(Convert.ToInt32(ctl_orcamento_id.Text), null))
                    {
                        PreVendaItem rmPreVendaItem = new PreVendaItem();
                        rmPreVendaItem.produto_id = rmOrcItem.produto_id;
                        rmPreVendaItem.pre_venda_id = IdPreVenda;
                        rmPreVendaItem.preco_custo = rmOrcItem.preco_custo;
                        rmPreVendaItem.preco_venda = rmOrcItem.preco_venda;
                        rmPreVendaItem.preco_venda = rmOrcItem.preco_venda;
                        rmPreVendaItem.preco_vendido = rmOrcItem.preco_vendido;
                        rmPreVendaItem.quantidade = rmOrcItem.quantidade;
                        rmPreVendaItem.percentual_desconto = rmOrcItem.percentual_desconto;
                        rmPreVendaItem.percentual_acrescimo = rmOrcItem.percentual_acrescimo;
                        rmPreVendaItem.acrescimos = rmOrcItem.acrescimos;
                        rmPreVendaItem.descontos = rmOrcItem.descontos;
                        rmPreVendaItem.total_item = rmOrcItem.total_item;
                        rmPreVendaItem.observacao = rmOrcItem.observacao;
                        rmPreVendaItem.data_validade = rmOrcItem.data_validade;
                        rmPreVendaItem.entrega = rmOrcItem.entrega;
                        rmPreVendaItem.reservar_estoque = rmOrcItem.reservar_estoque;
                        rmPreVendaItem.local_estoque_id = rmOrcItem.local_estoque_id;
                        rmPreVendaItemDAO.InserirRegistro(rmPreVendaItem, tran);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        private void txtFormaPagamento_Leave(object sender, EventArgs e)
        {

        }
        private void txtCondicaoPagamento_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When the percent field loses focus, the discount limit is checked before totals are
        /// recalculated, so a rejected percent is already reset to 0 when calculaTotal runs.
        /// </summary>
        private void txtPerDescAcre_Leave(object sender, EventArgs e)
        {
            ValidaDesontoMaximo();
            calculaTotal();
        }
        /// <summary>
        /// Applies only while the discount option is selected and the configuration forbids
        /// exceeding DescontoMaximoItem. Example: with a maximum of 10, typing 15 shows the warning
        /// and asks for permission. If permission is denied, both percent and amount are reset to 0
        /// and focus returns to the percent field. If it is granted, 15 is kept.
        /// </summary>
        private void ValidaDesontoMaximo()
        {
            if (txtDesconto.Checked)
            {
                if (ConfiguracaoSistema.PermiteVendaAcimaDescontoMaximoItem == "N" && txtPerDescAcre.Value > DescontoMaximoItem)
                {
                    MessageBox.Show("Desconto abaixo do Máximo não permitido.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (VerificaPermissaoDescontoItem() == false)
                    {
                        txtPerDescAcre.Text = "0";
                        txtDescAcres.Text = "0";
                        txtPerDescAcre.Focus();
                        return;
                    }


                }
            }
        }
        /// <summary>
        /// Checks the "Desconto Excedido" permission for the current front-counter login first. If
        /// that fails, another login is requested. Cancelling the login dialog gives false.
        /// Otherwise the answer is the permission check for the login entered.
        /// </summary>
        private Boolean VerificaPermissaoDescontoItem()
        {
            Boolean permite = UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Desconto Excedido","PDV");
            if (permite == false)
            {
                FrmLogin p = new FrmLogin();
                p.ShowDialog();
                if (p.txtIdLogin.Text == "")
                {
                    return false;
                }
                permite = UteisForms.VerificarPermissao(Convert.ToInt32(p.txtIdLogin.Text),"Desconto Excedido","PDV");
            }
            else
            {
                permite = true;
            }
            return permite;
        }
        /// <summary>
        /// Converts the typed amount into a percent of quantity × preco_vendido, for example a base
        /// of 2 × 50.00 = 100.00. Writing txtPerDescAcre.Text raises its TextChanged handler, which
        /// recomputes the amount from that percent. The amount therefore passes through
        /// calculaPercentual and calculaValor before validation and totals run.
        /// </summary>
        private void txtDescAcres_Leave(object sender, EventArgs e)
        {      
            Decimal TotalVenda = ctl_quantidade.Value  * ctl_preco_vendido.Value;
            txtPerDescAcre.Text=  UteisForms.calculaPercentual(TotalVenda, txtDescAcres.Value).ToString();    
            ValidaDesontoMaximo();
            calculaTotal();
        }
        /// <summary>
        /// Recomputes the amount from the percent on every text change, using the same quantity ×
        /// preco_vendido base, so the two fields stay in step while the user types.
        /// </summary>
        private void txtPerDescAcre_TextChanged(object sender, EventArgs e)
        {
            Decimal TotalVenda = ctl_quantidade.Value  * ctl_preco_vendido.Value;
            txtDescAcres.Text = UteisForms.calculaValor(TotalVenda,txtPerDescAcre.Value).ToString();
        }

        /// <summary>
        /// Dispatches the form's shortcut keys. F7 searches for an orcamento, F8 reprices it for a
        /// new sale type, F11 picks a stock location, F10 saves, Insert clears the item entry,
        /// Ctrl+P opens the quick product search and Ctrl+N is handled below. Each test is a
        /// separate if statement, so every matching block runs for one key press.
        /// </summary>
        private void FrmOrcamentoDetalhe_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F7)
            {
                // The search form reports its choice through the static OrcamentoDAO.orcamento_id.
                // It is cleared first so a leftover id from an earlier search is not picked up
                // when the user closes the search without choosing.
                OrcamentoDAO.orcamento_id = 0;
                FrmOrcamentoPesquisa l = new FrmOrcamentoPesquisa();
                l.ShowDialog();
                if (OrcamentoDAO.orcamento_id > 0)
                {
                    ctl_orcamento_id.Text = OrcamentoDAO.orcamento_id.ToString();
                }
                ctl_quantidade.Text = "1";

            }
            if (e.KeyCode == Keys.F8)
            {
                // IdUsuario stays 0 when the current login already has permission, and that 0 is
                // what the audit row receives.
                Int32 IdLog = 0;
                Int32 IdUsuario = 0;
                if (!UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Refazer Tipo de Venda","PDV"))
                {
                    FrmLogin p = new FrmLogin();
                    p.ShowDialog();
                    if (p.txtIdLogin.Text == "")
                    {
                        return;
                    }
                    IdLog = Convert.ToInt32(p.txtIdLogin.Text);
                    IdUsuario = Convert.ToInt32(p.txtIdPessoa.Text);
                    if (!UteisForms.VerificarPermissao(IdLog, "Refazer Tipo de Venda","PDV"))
                    {
                        return;
                    }
                }
                if (MessageBox.Show("Deseja realmente refazer os valores? ", "Lorbemex Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // Discounts and surcharges are cleared through UteisDB before the transaction
                    // starts, so this step stays in effect even if the repricing below fails.
                    ZeraDescontoAcrescimo(Convert.ToInt32(ctl_orcamento_id.Text), null); 
                    try
                    {
                        conexaoSQL_TRAN = new ConexaoSql();
                        conn_TRAN = conexaoSQL_TRAN.Open();
                        using (conn_TRAN)
                        {
                            rmOrcamentoItemDAO = new OrcamentoItemDAO(conn_TRAN);
                            rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                            // This transaction uses ReadUncommitted, while pre-sale generation
                            // uses ReadCommitted. RefazerTipoVenda and the audit write both rely
                            // on the tran field and DAOs assigned just above.
                            tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadUncommitted);
                            RefazerTipoVenda();
                            auditoria(IdUsuario, "Refazer Tipo de Venda", "Orcamento Id:" + ctl_orcamento_id.Text + " -  Nome : " + txtPessoa.Text);
                            tran.Commit();
                            MessageBox.Show("Troca de Tipo de Venda efetuada com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // The header reload and the sale-type update run after the commit,
                            // outside the transaction.
                            AtualizaCabecalho(Convert.ToInt32(ctl_orcamento_id.Text));
                            AtualizaTipoVenda(Convert.ToInt32(ctl_orcamento_id.Text), FrmRefazerTipoVenda.IdTipoVenda);
                            String Orcamento = ctl_orcamento_id.Text;
                            // Assigning the same Text again would not raise TextChanged. Clearing
                            // it first forces every handler bound to the text to run again for the
                            // same orcamento.
                            ctl_orcamento_id.Text = "";
                            ctl_orcamento_id.Text = Orcamento;
                            // Resets the static sale type shared with FrmRefazerTipoVenda so the
                            // next use starts from 1.
                            FrmRefazerTipoVenda.IdTipoVenda = 1;
                        }

                    }
                    catch (SqlException ex)
                    {
                        MessageBox.Show(ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
            }
            if (e.KeyCode == Keys.F11)
            {
                FrmSelecionarLocalEstoque f = new FrmSelecionarLocalEstoque();
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // Copies the selected position, not the value, from the selector dialog, so
                    // both combos must list locations in the same order.
                    txtLocalEstoque.SelectedIndex = f.txtLocalEstoque.SelectedIndex;
                }
                ctl_ean.Focus();
            }
            if (e.KeyCode == Keys.F10)
            {
                btnSalvar_Click(null, null);
            }
            // Ctrl+N is tested here and again further down, and both blocks run. Focus moves to
            // the grid, then btnNovo_Click runs, and focus ends on ctl_vendedor_id.
            if (e.Control)
            {
                if (e.KeyCode.ToString() == "N")
                {
                    gridOrcamentoItem.Focus();
                }
            }
            if (e.Control)
            {
                if (e.KeyCode.ToString() == "P")
                {
                    FORMSNFCE.FrmPesquisaRapidaProduto frm = new FORMSNFCE.FrmPesquisaRapidaProduto();
                    frm.ShowDialog();
                }
            }
            if (e.KeyCode == Keys.Insert)
            {
                limpaDadosItens();
                ctl_ean.Focus();
            }
            if (e.Control)
            {
                if (e.KeyCode.ToString() == "N")
                {
                    btnNovo_Click(null, null);
                    ctl_vendedor_id.Focus();
                }
            }
        }
        /// <summary>
        /// Returns false, after telling the user, when a cash-register shift is open (IdCaixaTurnos
        /// not 0) for an operator other than the current one.
        /// </summary>
        private Boolean verificaOperadorCaixa()
        {
            if (ConfigFrenteCaixa.IdCaixaTurnos != 0 && ConfigFrenteCaixa.IdOperadorTurno != ConfigFrenteCaixa.IdOperador)
            {
                MessageBox.Show("Existe um turno aberto para outro operador! \nOperador : " + ConfigFrenteCaixa.NomeOperadorTurno, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Writes the sale type straight onto the orcamento row through UteisDB, outside any
        /// transaction. Both ids are concatenated into the SQL text.
        /// </summary>
        private void AtualizaTipoVenda(Int32 IdOrcamento, Int32 IdTipoVenda)
        {
            UteisDB.ExecutaComandoSQl(" Update orcamento set tipo_venda_id = " + IdTipoVenda.ToString() + "  WHERE orcamento_id = " + IdOrcamento.ToString());
        }
        /// <summary>
        /// Lets the user pick a new sale type, loads its pricing with CarregaDadosTipoVenda, then
        /// reprices every stored item of the orcamento. Items are read on a separate connection.
        /// Each update goes through AtualizarPrecoTrocaTipoVenda inside the caller's tran.
        /// Exceptions are rethrown so the F8 handler skips the commit.
        /// </summary>
        private void RefazerTipoVenda()
        {
            FrmRefazerTipoVenda v = new FrmRefazerTipoVenda();
            v.ShowDialog();
            CarregaDadosTipoVenda(FrmRefazerTipoVenda.IdTipoVenda);
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    foreach (OrcamentoItem rm in new OrcamentoItemDAO(conn).TodosRegistros(Convert.ToInt32(ctl_orcamento_id.Text),null))
                    {
                        Decimal ValorUnitario = 0;
                        Produto rmProduto = bll.BuscaProduto(rm.produto_id.ToString(),"C");

                        // TipoPreco "1" to "7" selects one of the product's stored price columns.
                        // An empty TipoPreco applies the price table's percentage to preco_venda.
                        // Any other value leaves the unit price at 0.
                        if (TipoPreco == "1")
                        {
                            ValorUnitario = UteisForms.ArredonaDecimal(rmProduto.ProdutoCusto.preco_venda, 2);
                        }
                        if (TipoPreco == "2")
                        {
                            ValorUnitario = UteisForms.ArredonaDecimal(rmProduto.ProdutoCusto.preco_venda2, 2);
                        }
                        if (TipoPreco == "3")
                        {
                            ValorUnitario = UteisForms.ArredonaDecimal(rmProduto.ProdutoCusto.preco_venda3, 2);
                        }
                        if (TipoPreco == "4")
                        {
                            ValorUnitario = UteisForms.ArredonaDecimal(rmProduto.ProdutoCusto.preco_venda4, 2);
                        }
                        if (TipoPreco == "5")
                        {
                            ValorUnitario = UteisForms.ArredonaDecimal(rmProduto.ProdutoCusto.preco_venda5, 2);
                        }
                        if (TipoPreco == "6")
                        {
                            ValorUnitario = UteisForms.ArredonaDecimal(rmProduto.ProdutoCusto.preco_atacado, 2);
                        }
                        if (TipoPreco == "7")
                        {
                            ValorUnitario = UteisForms.ArredonaDecimal(rmProduto.ProdutoCusto.preco_especial, 2);
                        }
                        if (TipoPreco == "")
                        {
                            // The percentage is fetched again for every item. Example: preco_venda
                            // 20.00 with 10 percent gives 20.00 + (20.00 × 10) / 100 = 22.00 after
                            // two-place rounding.
                            PercentualTabelaPreco = bll.BuscaTabelaPreco(IdTabelPreco);
                            ValorUnitario = UteisForms.ArredonaDecimal(rmProduto.ProdutoCusto.preco_venda + ((rmProduto.ProdutoCusto.preco_venda * PercentualTabelaPreco) / 100), 2);
                        }

                        Decimal TotalItem = 0;
                        // The line total is not rounded here. Example: 1.5 × 3.33 = 4.995.
                        // preco_vendido is set equal to the new list price, consistent with the
                        // discounts cleared before the transaction.
                        TotalItem = ValorUnitario * rm.quantidade;
                        OrcamentoItem rmOrcamentoItem = new OrcamentoItem();
                        rmOrcamentoItem.preco_venda = ValorUnitario;
                        rmOrcamentoItem.preco_vendido = ValorUnitario;
                        rmOrcamentoItem.total_item = TotalItem;
                        rmOrcamentoItem.orcamento_item_id = rm.orcamento_item_id;
                        AtualizarPrecoTrocaTipoVenda(rmOrcamentoItem);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Uses the rmOrcamentoItemDAO and tran fields, so the caller must have assigned both
        /// first. Only the price, sold price and total fields set in RefazerTipoVenda are filled on
        /// the model passed in.
        /// </summary>
        private void AtualizarPrecoTrocaTipoVenda(OrcamentoItem rm)
        {
            rmOrcamentoItemDAO.AtualizaValores(rm, tran);
        }

        /// <summary>
        /// Clears the four discount and surcharge columns on every item whose orcamento_id equals
        /// the first argument. The statement runs through UteisDB, and the value is concatenated
        /// into the SQL.
        /// </summary>
        private void ZeraDescontoAcrescimo( Int32 IdPreVenda, SqlTransaction Tran)
        {
            UteisDB.ExecutaComandoSQl(" Update orcamento_item set descontos = 0 , percentual_desconto = 0 ,  acrescimos = 0 , percentual_acrescimo = 0   WHERE orcamento_id = " + IdPreVenda.ToString());
        }
        /// <summary>
        /// FinalizaTef calls into clisitef, so this must have run before it.
        /// </summary>
        private void InstanciaCliSitef()
        {
            clisitef = new FORMSNFCE.CliSitefAPI();
        }
        /// <summary>
        /// Resets the form after a sale and writes a log line around each step. It clears the text
        /// boxes, reloads the item grid with id -1, resets the generated-note flags and deletes the
        /// file at strPathFile when it exists.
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
        /// Closes every TEF transaction still pending for this terminal. Comfirma 0 cancels: the
        /// status becomes "C". Any other value confirms: the status becomes "F" and the customer
        /// and merchant receipts are printed. Each transaction is finished through clisitef, so
        /// InstanciaCliSitef must have run first. Any exception is shown in full with ToString.
        /// </summary>
        public void FinalizaTef(Int32 Comfirma)
        {
            TimeSpan? hNota = null;
            DateTime? dNota = null;
            UteisForms uts = new UteisForms();
            try
            {

                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    UteisForms.ArquivoLog(ArquivoMensagem, "Finaliza TEF : Entrou");
                    foreach (TransacaoTef rm in new TransacaoTefDAO(conn).TransacaoPendente(POJOS.ConfigFrenteCaixa.IdTerminal))
                    {
                        int CupomFiscal = rm.NumCupom;
                        hNota = rm.HoraTransacao;
                        dNota = rm.DataTransacao;
                        string strDataNota = UteisForms.formataDataTef(dNota.ToString());
                        string strHoraNota = UteisForms.formataHoraTef(hNota.ToString());
                        // The coupon number is formatted by UteisForms.getCodigo with a width of 6
                        // before encoding.
                        string strNumNota = UteisForms.getCodigo(CupomFiscal, 6);
                        // Each value is passed as an ASCII byte buffer with a trailing NUL, so the
                        // API receives C-style null-terminated strings.
                        byte[] bCupom = Encoding.ASCII.GetBytes(strNumNota + "\0");
                        byte[] bDataNota = Encoding.ASCII.GetBytes(strDataNota + "\0");
                        byte[] bHoraNota = Encoding.ASCII.GetBytes(strHoraNota + "\0");
                        clisitef.FinalizaTransacao(Comfirma,  bCupom, bDataNota, bHoraNota);
                        if (Comfirma == 0) //--  se for 1 confirmo a transacao e se for 0 cancelo a tranção
                        {
                            atualizaStatus("C", rm.IdTransacaoTef, POJOS.ConfigFrenteCaixa.IdTerminal);
                            UteisForms.ArquivoLog(ArquivoMensagem, "Finaliza TEF : Atualiza Estatus C");
                        }
                        else
                        {
                            atualizaStatus("F", rm.IdTransacaoTef, POJOS.ConfigFrenteCaixa.IdTerminal);
                            UteisForms.ArquivoLog(ArquivoMensagem, "Finaliza TEF : Atualiza Estatus F");
                            imprimeComprovanteTEF(rm.ComprovanteCliente, rm.ComprovanteEstabelecimento);
                        }
                    }
                }
                conexaoSQL.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
