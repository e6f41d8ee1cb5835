/*
 * Saves a pre-sale item for the detail form and keeps the pre-sale header in the database in step
 * with its items. SalvarItem checks the screen and the stock, builds a PreVenda header from the
 * form, and passes it to VendaNormal for ordinary items or VendaKit for kits. On success it
 * reloads the item grid, rewrites the fiscal document type and the header totals with SQL, then
 * clears the item fields through limpaDadosItens. The static BLL.PreVendaBll.pre_venda_id is
 * shared with the business layer: it is set before an update, read back after the save, and reset
 * to zero. The remaining methods check stock for kit components, recompute header totals, and
 * enforce discount limits when the discount fields lose focus.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Windows.Forms;
using DB;
using DAO;
using POJOS;
using BLL;
using UTEIS;
using FORMSPADRAO;
using FORMSNFCE;
using RELATORIOS;
using System.IO.Ports;
using System.Reflection.Emit;
using System.ServiceModel.Security;
using System.ServiceModel.Security.Tokens;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ServiceModel.Configuration;
using System.ServiceModel.Channels;

namespace PDV
{
    public partial class FrmPreVendaDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Checks run in order and any failure shows a message, moves focus and returns before
        /// anything is written, so a save happens only when every check passes.
        /// </summary>
        private void SalvarItem()
        {            
            int IdTipoDocumentoFiscal;
            bool controle;
            int IdTipoVenda;
            string Acao;

            if (CodigoCartaoDesconto !="") // Cartão Desconto
            {
                // The discount amount is recomputed from the line total and the card percentage,
                // so the value field follows the card rate. For example, 2 units at 10.00 give a
                // base of 20.00 for the helper.
                decimal Total = ctl_quantidade.Value * ctl_preco_venda.Value;

                txtDescAcres.Text = UteisForms.TruncateDecimal(UteisForms.calculaValor(Total, txtPerDescAcre.Value), 2).ToString();
            
            }

            // For a pre-sale that already exists, LocalizarPreVenda must still find it. When it
            // returns false, the message treats the pre-sale as finalized on another terminal.
            if (ctl_pre_venda_id.Text != "" )
            {
                if (!LocalizarPreVenda(Convert.ToInt32(ctl_pre_venda_id.Text)))
                {
                    MessageBox.Show("Esta Pré-Venda já foi finalizada em outro terminal !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // venda Prodtos c/ Grade obrigatório informar e validar grade
            if (_produtoGrade && listaProdutosGrade == null)
            {
                MessageBox.Show("Informar quantidade da grade !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_quantidade.Focus();
                return;
            }
            //Validar se pode ter fracionario ou não.
            if (UteisNFCe.UnidadeMedidaFracionada(_unidade_medida_id) == "N")
            {
                if (UteisForms.VerificaNumeroInteiro(ctl_quantidade.Text) == false)
                {
                    MessageBox.Show("Este produto não pode ser vendido fracionado !\nPara vende-lo fracionado. Altera no Cadastro da UN_MEDIDA no Retaguarda.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ctl_quantidade.Focus();
                    return;
                }
            }

            // Stays 0 unless a fiscal document type is selected further down.
            IdTipoDocumentoFiscal = 0;

            //
            // Verificar se a quantidade a ser vendida existe no estoque
            //
            if (validaEstoque(ctl_quantidade.Value) == false)
            {
                // When stock is short, the quantity goes back to 1 so the user retypes it.
                ctl_quantidade.Text = "1";
                ctl_quantidade.Focus();
                return;
            }
            if (ValidacaoCliente() == false)
            {
                return;
            }

            if (ValidaTipoEntrega() == false)
            {
                return;
            }

            // Trimmed here so that both save paths receive the observation without surrounding
            // spaces.
            txtObservacaoItem.Text = txtObservacaoItem.Text.Trim();

            // A client id whose name field was cleared is dropped, so a stale id does not stay
            // behind a blank name.
            if (ctl_pessoa_id.Text != "")
            {
                if (txtPessoa.Text == "")
                {
                    ctl_pessoa_id.Text = "";
                }
            }

            if (!UteisForms.IsDate(ctl_data_emissao.Text))
            {
                MessageBox.Show("Data de Emissão Inválida !.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Same rule for the seller: a blank name drops the stored seller id.
            if (ctl_vendedor_id.Text != "")
            {
                if (txtVendedor.Text == "")
                {
                    ctl_vendedor_id.Text = "";
                }
            }

            //
            // Verificando se a Pré-Venda não foi Emitida pela nota
            //

            controle = false;

            // A positive invoice id means an invoice was already issued from this pre-sale, and no
            // more items may be saved to it.
            if (ctl_nf_saida_id.Text != "")
            {
                if (Convert.ToInt32(ctl_nf_saida_id.Text) > 0)
                {
                    MessageBox.Show("Nota Já emitida nesta Pré-Venda.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ctl_ean.Focus();
                    return;
                }
            }
            //
            // Verificar se a quantidade não é Zero
            //
            if (ctl_quantidade.Value <= 0)
            {
                MessageBox.Show("Quantidade Invalida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_ean.Focus();
                return;
            }

            //
            // Verificar se informou o Cliente
            //
            if (txtPessoa.Text == "")
            {
                MessageBox.Show("Nome do Cliente obrigatório.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtPessoa.Focus();
                return;
            }

            if (!ValidaCampoObrigatorio())
            {
                ctl_ean.Focus();
                return;
            }
           
            // Sale type 1 is the default whenever the sale type combo is empty.
            IdTipoVenda = 1;
            Acao = "";


            if (ctl_tipo_venda_id.Text != "")
            {
                IdTipoVenda = Convert.ToInt32(ctl_tipo_venda_id.SelectedValue);
            }

            
            //Insere Produto na Pre-Venda atual ou cria Pre-Vendas.
            //==============================================================
            if (_produto_anvisa == "S")
            {
                // Controlled products take their quantity from the SNGPC dialog rather than from
                // the form. The movement id it returns is kept in idMovimentoSNGPC, which
                // VendaNormal writes to the item.
                decimal quantidade=0;
                FrmVendaSNGPC frmQtdAnvisa = new FrmVendaSNGPC(ctl_pre_venda_id.Text, ctl_produto_id.Text, idMovimentoSNGPC);
                frmQtdAnvisa.ShowDialog();

                if (frmQtdAnvisa.ctl_quantidade.Value > 0)
                {
                    idMovimentoSNGPC = frmQtdAnvisa.ctl_sngpc_movimento_id.Text;
                    quantidade = frmQtdAnvisa.ctl_quantidade.Value;
                }

                // Covers a dialog closed without a positive quantity, because quantidade then
                // stays 0.
                if (quantidade == 0)
                {
                    MessageBox.Show("Não foi informado a quantidade do medicamento controlado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ctl_quantidade.Focus();
                    return;
                }
                else
                {
                    // The quantity from the dialog replaces the typed quantity, so the later
                    // totals and save use it.
                    ctl_quantidade.Text = quantidade.ToString();
                }
            }

            // Runs before the model reads the on-screen subtotal and totals below.
            calculaTotal();
            // solicitar senha vendedor=============
            if (ConfiguracaoSistema.solicitar_senha_vendedor == "S" && Convert.ToInt32(lblTotalRegistro.Text)==0)
            {
                if (VerificaSenhaVendedor() == false)
                {
                    txtProduto.Focus();
                    return;
                }
            }
            
            // verificar_limite_lanc_item=============
            if (ConfiguracaoSistema.verificar_limite_lanc_item == "S" && Convert.ToInt32(lblTotalRegistro.Text) == 0)
            {
                if (verificaLimite(Convert.ToInt32(ctl_pessoa_id.Text)) == false)
                {
                    txtProduto.Focus();
                    return;
                }
            }
                
            //Inserir Registros
            PreVenda model = new PreVenda();
            // Header fields come straight from the form controls. The fixed values are status "A",
            // venda "V", venda_externa "N" and tipo_pre_venda "P".
            model.empresa_id = UteisEmpresa.IdEmpresa;
            model.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
            model.vendedor_id = Convert.ToInt32(ctl_vendedor_id.Text);
            model.entrega_cep = ctl_entrega_cep.Text;
            model.entrega_logradouro = ctl_entrega_logradouro.Text;
            model.entrega_numero = ctl_entrega_numero.Text;
            model.entrega_complemento = ctl_entrega_complemento.Text;
            model.entrega_referencia = ctl_entrega_referencia.Text;
            model.entrega_bairro = ctl_entrega_bairro.Text;
            model.entrega_codibge = ctl_entrega_codibge.Text;
            model.entrega_telefone = ctl_entrega_telefone.Text;
            model.entrega_email = ctl_entrega_email.Text;
            model.data_emissao = Convert.ToDateTime(ctl_data_emissao.Text);
            model.observacao = ctl_observacao.Text.Trim();
            model.subtotal = ctl_subtotal.Value;
            model.acrescimos = ctl_acrescimos.Value;
            model.descontos = ctl_descontos.Value;
            model.total_pre_venda = ctl_total_pre_venda.Value;
            model.peso = ctl_peso.Value;
            model.tipo_venda_id = IdTipoVenda;
            model.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
            // An empty romaneio field is stored as 0.
            if (ctl_romaneio_id.Text != "")
            {
                model.romaneio_id = Convert.ToInt32(ctl_romaneio_id.Text);
            }
            else
            {
                model.romaneio_id = 0;
            }
            model.rota_id = 0;
            model.status_pre_venda = "A";
            model.venda = "V";
            model.codigo_pre_venda = ctl_codigo_pre_venda.Text;
            model.nome_cliente = txtPessoa.Text;
            model.venda_externa = "N";
            model.natureza_operacao_id = (int)ctl_natureza_operacao.SelectedValue;
            if (ctl_operacao_presencial.Checked == true)
            {
                model.operacao_presencial = "S";
            }
            else
            {
                model.operacao_presencial = "N";
            }
            // The selected index itself is stored as text, for example "0" for the first option or
            // "-1" when nothing is selected.
            model.entrega_domicilio = ctl_entrega_domicilio.SelectedIndex.ToString();
            string tipo_pre_venda = "";

            tipo_pre_venda = "P";

            model.tipo_pre_venda = tipo_pre_venda;

            if (ctl_tipo_documento_fiscal_id.Text != "")
            {
                IdTipoDocumentoFiscal = Convert.ToInt32(ctl_tipo_documento_fiscal_id.SelectedValue);
            }

            model.tipo_documento_fiscal_id = IdTipoDocumentoFiscal;
            // No expiry date is collected here, so both save paths receive null.
            DateTime? DataValidade = null;


            // An empty pre-sale id means a new header ("Incluir"). Otherwise the id goes on the
            // model and into the static BLL field, and Acao stays empty.
            if (ctl_pre_venda_id.Text == "") // Novo Registro
            {
                Acao = "Incluir";
            }
            else if (ctl_pre_venda_id.Text != "")// Alterar Registro
            {
                model.data_ultima_alteracao = UteisForms.DataServidor();
                model.pre_venda_id = Convert.ToInt32(ctl_pre_venda_id.Text); //alteração
                // After a save, this method reads the pre-sale id back from this static field. For
                // a new pre-sale it therefore relies on the save to fill it in.
                BLL.PreVendaBll.pre_venda_id = Convert.ToInt32(ctl_pre_venda_id.Text);
                Acao = "";
            }

            //=======
            //Verificar Estoque kit
            if (ProdutoKit == "S"  && ConfiguracaoSistema.ProdutoSemEstoquePreVenda == "N")
            {
                if (VerificarEstoqueKit(Convert.ToInt32(ctl_produto_id.Text)) == false)
                {
                    return;
                }
            }

            // Verificcar se produto é Kit
            if (ProdutoKit == "N" || Produto_kit_insumos== "S")
            {
                controle = VendaNormal(model, Acao, DataValidade);
            }
            if (ProdutoKit == "S" && Produto_kit_insumos == "N")  
            {
                string Tipo = "";
                decimal Percentual = 0;
                string ReservarEstoque = "N";
                // Tipo stays empty when neither radio is checked. If both were checked, "D" would
                // win because it is assigned last.
                if (txtAcrescimo.Checked == true)
                {
                    Tipo = "A";
                    
                }
                if (txtDesconto.Checked == true)
                {
                    Tipo = "D";
                    
                }
                Percentual = txtPerDescAcre.Value;

                if (ctl_reservar_estoque.Checked == true)
                {
                    ReservarEstoque = "S";
                }
                // The delivery letter in ctl_tipo_entrega is turned into its numeric id by the
                // helper.
                int Entrega = Convert.ToInt32(UteisForms.RetornaTipoEntregaId(ctl_tipo_entrega.Text));
                controle = VendaKit(model, Acao, Name, Convert.ToInt32(ctl_produto_id.Text), Tipo, Percentual, txtObservacaoItem.Text.Trim(), ctl_quantidade.Value, DataValidade, ReservarEstoque, Entrega, IdTipoVenda);
            }



            //===================
            if (controle == true)
            {
                    // The selected document type and delivery index are saved before the reloads
                    // and put back afterwards, so the user's choices survive the refresh.
                    int IdTipoDocumentoFiscalTemp = 0;
                    int CaixaEntregaTemp = 0;


                if (ctl_tipo_documento_fiscal_id.Text != "")
                {
                    IdTipoDocumentoFiscalTemp = Convert.ToInt32(ctl_tipo_documento_fiscal_id.SelectedValue);
                }

                CaixaEntregaTemp = ctl_entrega.SelectedIndex;

                // Each refresh below uses the id held in the static field, so they must run before
                // the field is reset to 0.
                carregaPreVendaItens(BLL.PreVendaBll.pre_venda_id);

                //Modelo de Documento Fiscal
                AtualizaModelo(BLL.PreVendaBll.pre_venda_id, IdTipoDocumentoFiscal, null);

                //Recarregar informações do cabeçalho da pre-venda/ivenda/orçamento
                AtualizaCabecalho(BLL.PreVendaBll.pre_venda_id);

                ctl_pre_venda_id.Text = "";
                // The form takes the id kept by the business layer, which gives a new pre-sale its
                // id for the next items.
                ctl_pre_venda_id.Text = BLL.PreVendaBll.pre_venda_id.ToString();

                // The static id is reset so the next save of a new pre-sale does not reuse this
                // one.
                BLL.PreVendaBll.pre_venda_id = 0;

                ctl_tipo_documento_fiscal_id.SelectedValue = Convert.ToInt32(IdTipoDocumentoFiscalTemp);
                ctl_entrega.SelectedIndex = CaixaEntregaTemp;

                IdTipoDocumentoFiscalTemp = 0;
                CaixaEntregaTemp = 0;

                // Once an item is saved, the sale type is locked.
                ctl_tipo_venda_id.Enabled = false;
                txtDesconto.Checked = true;
                ctl_ean.Focus();

                // Clears the item fields and resets the discount radio and the stock location for
                // the next entry.
                limpaDadosItens();

                // The pre-sale discount is regenerated only when the configured discount type is
                // not "2" and no discount card is active. For a saved pre-sale, the increase is
                // then spread as well. The condition ctl_acrescimos.Value >= 0 also holds for
                // zero.
                if (ConfiguracaoSistema.tipo_desconto_pre_venda_orcamento != "2" && CodigoCartaoDesconto =="")
                {
                    //Desconto Digitar Total Venda
                    GerarDesconto(1);

                    if (ctl_pre_venda_id.Text != "")
                    {
                        if (ctl_acrescimos.Value >= 0)
                        {
                            RatearAcrescimo(1);
                        }
                    }
                }
          }
        }
        /// <summary>
        /// Checks every component of kit CodigoKit at the selected stock location and stops at the
        /// first one that is short. A kit with no component rows passes.
        /// </summary>
        private bool VerificarEstoqueKit( int CodigoKit)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {

                // Components are filtered by the current company and by the kit's product id. The
                // connection is disposed when the loop ends or returns.
                foreach (ProdutoKit item in new ProdutoKitDAO(conn).TodosRegistros(" WHERE pc.empresa_id= " + UteisEmpresa.IdEmpresa + " and pk.produto_id=" + CodigoKit.ToString()))
                {

                    if (item != null)
                    {
                        // Each component needs the kit quantity times its quantity per kit. For
                        // example, 3 kits of 2 units each require 6 units.
                        decimal Quantidade = Convert.ToDecimal(ctl_quantidade.Text) * Convert.ToDecimal(item.quantidade_kit);


                        if (VerificarEstoqueProduto(item.produto_id_2, Quantidade) == false)
                        {
                            return false;
                        }

                    }

                }
            }

            return true;
        }

        /// <summary>
        /// Returns true when stock covers the quantity. When it does not, and selling without stock
        /// is allowed, the user's permission decides. If the user lacks it, another user can log in
        /// to authorize.
        /// </summary>
        private bool VerificarEstoqueProduto(int IdProduto, decimal quantidade)
        {
            try
            {
                decimal EstoqueAtual = 0;
                decimal QuantidadeVenda = 0;
                string LocalEstoque = "";

                // With no stock location selected, the configured default pre-sale location is
                // used instead.
                if (txtLocalEstoque.SelectedValue == null)
                {
                    LocalEstoque = Convert.ToString(ConfiguracaoSistema.IdLocalEstoquePreVenda);
                }
                else
                {
                    LocalEstoque = Convert.ToString(txtLocalEstoque.SelectedValue);
                }
                EstoqueAtual = UteisForms.EstoqueAtual(IdProduto, Convert.ToInt32(LocalEstoque));

                QuantidadeVenda = Convert.ToDecimal(quantidade);

                // Example: 4.000 in stock and 6 requested gives -2 and the warning. A request that
                // leaves exactly 0 passes.
                if ((EstoqueAtual - QuantidadeVenda) < 0)
                {             
                    DialogResult dialogResult = MessageBox.Show("Produto com estoque insuficiente.\nIdProduto:" + IdProduto.ToString() + "\n Estoque :" + (EstoqueAtual).ToString("#######0.000"), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // With the setting off, a shortage always returns false after the warning.
                    if (ConfiguracaoSistema.AutorizarVendaProdutoNegativo == "S")
                    {

                        rmPemissao = LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "Venda sem Estoque", 1, ConfigFrenteCaixa.Modulo);

                        if (rmPemissao != null)
                        {

                            // The current login lacks the "Venda sem Estoque" permission, so
                            // another user is asked to log in. Closing the login without an id
                            // rejects the sale.
                            if (rmPemissao.Permitir == "N")
                            {
                                FrmLogin frm = new FrmLogin();
                                frm.ShowDialog();
                                if (frm.txtIdLogin.Text == "")
                                {
                                    return false;
                                }

                                int Codigo = Convert.ToInt32(frm.txtIdLogin.Text);

                                // The permission is checked again for the user who logged in. Only
                                // "S" authorizes the sale, and that sale is recorded in the audit
                                // under that user's id.
                                rmPemissao = LoginDAO.verificaAcesso(Codigo, "Venda sem Estoque", 1, ConfigFrenteCaixa.Modulo);
                                if (rmPemissao != null)
                                {
                                    if (rmPemissao.Permitir == "S")
                                    {
                                        auditoria(Codigo, "Venda sem Estoque", "Venda s/ Estoque  : IdProduto: " + IdProduto.ToString());
                                        return true;
                                    }
                                    else
                                    {
                                        MessageBox.Show("Usuário sem acesso a :" + rmPemissao.NomeForm, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }

                                return false;
                            }
                            else
                            {
                                // The current login has the permission, so the sale goes ahead and
                                // is audited under its id.
                                auditoria(ConfigFrenteCaixa.IdLogin, "Venda sem Estoque", "Venda s/ Estoque  : IdProduto: " + IdProduto.ToString());
                                return true;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Usuário sem acesso !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return true;
        }

        /// <summary>
        /// Adds up the quantities of all grid rows for ProdutoId. For example, two rows of product
        /// 10 with 2 and 3 give 5. No match gives 0. Every row must have non-null produto_id and
        /// quantidade cells.
        /// </summary>
        private decimal RetornaQuantidadeGrade(int ProdutoId)
        {
            decimal total = 0;

            foreach (DataGridViewRow row in gridPreVendaItem.Rows)
            {
                object itemCode = row.Cells["produto_id"].Value;
                object itemQuantidade = row.Cells["quantidade"].Value;

                if (Convert.ToInt32(itemCode.ToString()) == ProdutoId)
                {
                    total = total + Convert.ToDecimal(itemQuantidade.ToString());
                }
            }
            return total;
        }

        /// <summary>
        /// Sets only the fiscal document type column of one pre-sale header.
        /// </summary>
        private void AtualizaModelo(int IdPreVenda, int IdTipoDocumentoFiscal, SqlTransaction Tran)
        {
            UteisDB.ExecutaComandoSQl(" Update pre_venda set tipo_documento_fiscal_id =   " + IdTipoDocumentoFiscal.ToString() + "  WHERE pre_venda_id = " + IdPreVenda.ToString());
        }

        /// <summary>
        /// Resets the discount and increase amounts and percentages on all items of the pre-sale to
        /// zero.
        /// </summary>
        private void ZeraDescontoAcrescimo(int IdPreVenda, SqlTransaction Tran)
        {
            UteisDB.ExecutaComandoSQl(" Update pre_venda_item set descontos = 0 , percentual_desconto = 0 ,  acrescimos = 0 , percentual_acrescimo = 0   WHERE pre_venda_id = " + IdPreVenda.ToString());
        }

        /// <summary>
        /// Rebuilds the header totals from the current items. A pre-sale with no items gets zeros
        /// through ISNULL.
        /// </summary>
        private void AtualizaCabecalho(int IdPreVenda)
        {           
            // The price is rounded to 4 places and each line to 2 before summing. For example, 3 ×
            // 1.23456 becomes 3 × 1.2346 = 3.7038, which counts as 3.70. total_pre_venda sums,
            // line by line, (quantity × price − discount) + increase, rounded to 2 places.
            UteisDB.ExecutaComandoSQl(" Update pre_venda set subtotal = (SELECT ISNULL(SUM(ROUND(quantidade * ROUND(preco_vendido,4),2)) ,0) FROM pre_venda_item " +
                                                            "WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id)  ," +
                                      "acrescimos = (SELECT ISNULL(SUM(ROUND(acrescimos,2)),0)  FROM pre_venda_item " +
                                                    "WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id)  ," +
                                    "descontos = (SELECT ISNULL(SUM(ROUND(descontos,2)),0)  FROM pre_venda_item "+
                                                  " WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id) ,"+
	                                "total_pre_venda = (SELECT(ISNULL(SUM(ROUND(((quantidade * ROUND(preco_vendido,4)) - ROUND(descontos,2)) + ROUND(acrescimos,2),2)), 0)) "+
                                    "FROM pre_venda_item "+
                                   " WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id) "+
                                    "WHERE pre_venda.pre_venda_id = " + IdPreVenda.ToString());


            // The weight is the sum of product weight × quantity, each rounded to 3 places. It is
            // read with nolock and falls back to 0 when there are no items.
            UteisDB.ExecutaComandoSQl(" Update pre_venda set peso = ISNULL((SELECT ISNULL(SUM(ROUND(b.peso * a.quantidade,3)) ,0) FROM pre_venda_item (nolock) a inner join produto b (nolock) " +
                        " on a.produto_id = b.produto_id WHERE a.pre_venda_id = pre_venda.pre_venda_id),0) " +
                        " WHERE pre_venda.pre_venda_id = " + IdPreVenda.ToString());
        }
        /// <summary>
        /// Same recomputation as AtualizaCabecalho, but it runs on the connection and transaction
        /// supplied by the caller, so the totals commit or roll back with the caller's other
        /// statements.
        /// </summary>
        private void AtualizaCabecalho_transacao(int IdPreVenda, SqlConnection _conn, SqlTransaction Tran)
        {
            UteisDB.ExecutaComandoSQl_Transacao(" Update pre_venda set subtotal = (SELECT ISNULL(SUM(ROUND(quantidade * ROUND(preco_vendido,4),2)) ,0) FROM pre_venda_item " +
                                                            "WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id)  ," +
                                      "acrescimos = (SELECT ISNULL(SUM(ROUND(acrescimos,2)),0)  FROM pre_venda_item " +
                                                    "WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id)  ," +
                                    "descontos = (SELECT ISNULL(SUM(ROUND(descontos,2)),0)  FROM pre_venda_item " +
                                                  " WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id) ," +
                                    "total_pre_venda = (SELECT(ISNULL(SUM(ROUND(((quantidade * ROUND(preco_vendido,4)) - ROUND(descontos,2)) + ROUND(acrescimos,2),2)), 0)) " +
                                    "FROM pre_venda_item " +
                                   " WHERE pre_venda_item.pre_venda_id = pre_venda.pre_venda_id) " +
                                    "WHERE pre_venda.pre_venda_id = " + IdPreVenda.ToString(),_conn, Tran );

            UteisDB.ExecutaComandoSQl_Transacao(" Update pre_venda set peso = ISNULL((SELECT ISNULL(SUM(ROUND(b.peso * a.quantidade,3)) ,0) FROM pre_venda_item (nolock) a inner join produto b (nolock) " +
                        " on a.produto_id = b.produto_id WHERE a.pre_venda_id = pre_venda.pre_venda_id),0) " +
                        " WHERE pre_venda.pre_venda_id = " + IdPreVenda.ToString(), _conn, Tran);
        }

        /// <summary>
        /// Hands the whole kit save to bll.SalvaNotaKit. The form's QuantidadeAnterior and
        /// ReservarEstoqueAnterior are added so the stock effect of an edit can be compared with
        /// its earlier state. Any exception is shown and the method returns false.
        /// </summary>
        private bool VendaKit(PreVenda model, string _acao, string NomeForm, int IdProdutoKit, string Tipo, decimal Percentual, string Observacao, decimal Quantidade, DateTime? DataValidade,string ReservarEstoque, int Entrega, int IdTipoVenda)
        {
            bool retorno=false;

            try
            {
                retorno = bll.SalvaNotaKit(model, _acao, NomeForm, IdProdutoKit, Tipo , Percentual, Observacao, Quantidade, DataValidade, ReservarEstoque, Entrega, IdTipoVenda ,QuantidadeAnterior, ReservarEstoqueAnterior);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return retorno;
        }

        /// <summary>
        /// Builds the PreVendaItem from the item fields and saves it together with the header
        /// through bll.SalvaNota. The grade list and the earlier quantity and reservation are
        /// passed along. Exceptions are shown and the method returns false.
        /// </summary>
        private bool VendaNormal(PreVenda rmPrevenda, string _acao, DateTime? DataValidade)
        {
            bool retorno=false;

            try
            {
                string acaoPreVendaItem = "";
                PreVendaItem rmNotaItem = new PreVendaItem();
                //Item Nota
                rmNotaItem.produto_id = Convert.ToInt32(ctl_produto_id.Text);
                if (ctl_pre_venda_id.Text != "")
                {
                    rmNotaItem.pre_venda_id = Convert.ToInt32(ctl_pre_venda_id.Text);
                }

                // An empty SNGPC movement id is stored as 0. Any other value must parse as an
                // integer.
                if(idMovimentoSNGPC == "")
                {
                    rmNotaItem.sngpc_movimento_id = 0;
                }
                else
                {
                    rmNotaItem.sngpc_movimento_id = Convert.ToInt32(idMovimentoSNGPC);
                }


                rmNotaItem.NomeProduto = txtProduto.Text;
                rmNotaItem.preco_custo = txtPrecoCusto.Value;
                rmNotaItem.preco_venda = txtPrecoVenda.Value;
                rmNotaItem.preco_vendido = ctl_preco_venda.Value;

                // Discount and increase cancel each other out: the chosen side takes the
                // percentage and amount fields and the other side is zeroed. If neither radio is
                // checked, the item keeps its default values.
                if (txtAcrescimo.Checked == true)
                {
                    rmNotaItem.percentual_desconto = 0;
                    rmNotaItem.percentual_acrescimo = txtPerDescAcre.Value;
                    rmNotaItem.acrescimos = txtDescAcres.Value;
                    rmNotaItem.descontos = 0;
                }

                if (txtDesconto.Checked == true)
                {
                    rmNotaItem.percentual_acrescimo = 0;
                    rmNotaItem.percentual_desconto = txtPerDescAcre.Value;
                    rmNotaItem.acrescimos = 0;
                    rmNotaItem.descontos = txtDescAcres.Value;
                }

                rmNotaItem.quantidade = ctl_quantidade.Value;
                // The stored item total is quantity × sale price rounded by the helper to two
                // places, before any discount or increase.
                rmNotaItem.total_item = UteisForms.ArredonaDecimal(ctl_quantidade.Value * ctl_preco_venda.Value, 2);
                rmNotaItem.observacao = txtObservacaoItem.Text;
                rmNotaItem.data_validade = DataValidade;
                int Entrega = Convert.ToInt32(UteisForms.RetornaTipoEntregaId(ctl_tipo_entrega.Text));
                rmNotaItem.entrega = Entrega;
                
                // An empty item id inserts a new line ("Incluir"). Otherwise the existing line is
                // updated ("Alterar").
                if (ctl_pre_venda_item_id.Text == "") // Novo Registro
                {
                    acaoPreVendaItem = "Incluir";
                }
                else if (ctl_pre_venda_item_id.Text != "")// Alterar Registro
                {
                    rmNotaItem.pre_venda_item_id = Convert.ToInt32(ctl_pre_venda_item_id.Text); //alteração
                    acaoPreVendaItem = "Alterar";
                }

                if (ctl_reservar_estoque.Checked == true)
                {
                    rmNotaItem.reservar_estoque = "S";
                }
                else if (ctl_reservar_estoque.Checked == false)
                {
                    rmNotaItem.reservar_estoque = "N";
                }

                // The cast needs a selected stock location. Without one it throws and the catch
                // below reports it.
                rmNotaItem.local_estoque_id = (int)txtLocalEstoque.SelectedValue;
                // Remembered so that limpaDadosItens selects the same location for the next item.
                UltimoLocalEstoqueSelecionado = rmNotaItem.local_estoque_id;

                retorno = bll.SalvaNota(rmPrevenda, rmNotaItem, _acao, acaoPreVendaItem, this.Name, ReservarEstoqueAnterior, QuantidadeAnterior, listaProdutosGrade);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return retorno;
        }

        /// <summary>
        /// Resets the item fields for the next entry and keeps the header untouched.
        /// </summary>
        private void limpaDadosItens()
        {
            ctl_produto_id.Clear();
            txtProduto.Clear();
            idMovimentoSNGPC = "";

            // The delivery letter is taken from the delivery combo before the combo is reset to 0
            // below: index 0 gives "I", 1 gives "R" and 2 gives "D". Any other index leaves the
            // letter as it was.
            if (ctl_entrega.SelectedIndex == 0)
            {
                ctl_tipo_entrega.Text = "I";
            }
            else if (ctl_entrega.SelectedIndex == 1)
            {
                ctl_tipo_entrega.Text = "R";
            }
            else if (ctl_entrega.SelectedIndex == 2)
            {
                ctl_tipo_entrega.Text = "D";
            }

            ctl_quantidade.Text = "1";
            txtPrecoCusto.Text = "0";
            txtPrecoVenda.Text = "0";
            ctl_preco_venda.Text = "0";
            ctl_total_item.Text = "0";
            txtDescAcres.Text = "0";
            txtPerDescAcre.Text = "0";
            txtEstoque.Text = "0";
            txtDesconto.Checked = true;
            ctl_prazo.Text = "30";
            txtObservacaoItem.Clear();
            ctl_pre_venda_item_id.Clear();
            ctl_ean.Clear();
            ctl_entrega.SelectedIndex = 0;
            // The last location used is restored. If that value is not in the list, the selection
            // stays null and the configured default is used instead.
            txtLocalEstoque.SelectedValue = UltimoLocalEstoqueSelecionado;
            if (txtLocalEstoque.SelectedValue == null)
            {
                txtLocalEstoque.SelectedValue = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoquePreVenda);
            }
        }

        /// <summary>
        /// Rebuilds the header from the form with the given status and updates it through
        /// bll.AtualizaRegistro. The caller's transaction and DAO are used, so the update belongs
        /// to the caller's unit of work. Errors are shown in a message box.
        /// </summary>
        private bool AtualizaRegistro(string StatusPreVenda, SqlTransaction _TRAN, PreVendaDAO _rmDAO, int IdPreVenda)
        {
            try
            {
                PreVenda model = new PreVenda();
                // Carrega o objeto
                model.empresa_id = UteisEmpresa.IdEmpresa;
                model.pessoa_id = Convert.ToInt32(ctl_pessoa_id.Text);
                model.vendedor_id = Convert.ToInt32(ctl_vendedor_id.Text);
                model.entrega_cep = ctl_entrega_cep.Text;
                model.entrega_logradouro = ctl_entrega_logradouro.Text;
                model.entrega_numero = ctl_entrega_numero.Text;
                model.entrega_complemento = ctl_entrega_complemento.Text;
                model.entrega_referencia = ctl_entrega_referencia.Text;
                model.entrega_bairro = ctl_entrega_bairro.Text;
                model.entrega_codibge = ctl_entrega_codibge.Text;
                model.entrega_email = ctl_entrega_email.Text;
                model.entrega_telefone = ctl_entrega_telefone.Text;
                model.data_emissao = Convert.ToDateTime(ctl_data_emissao.Text);
                model.observacao = ctl_observacao.Text.Trim();
                model.subtotal = ctl_subtotal.Value;
                model.acrescimos = ctl_acrescimos.Value;
                model.descontos = ctl_descontos.Value;
                model.total_pre_venda = ctl_total_pre_venda.Value;
                model.peso = ctl_peso.Value;
                // The change date comes from the database server, not from the local clock.
                model.data_ultima_alteracao = UteisForms.DataServidor();
                model.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                model.pre_venda_id = IdPreVenda;
                model.status_pre_venda = StatusPreVenda;
                model.venda = "V";
                // The invoice id is written as 0 on this update.
                model.nf_saida_id = 0;
                model.natureza_operacao_id = (int)ctl_natureza_operacao.SelectedValue;
                model.entrega_domicilio = ctl_entrega_domicilio.SelectedIndex.ToString();
                if (ctl_entrega.SelectedIndex.ToString() != "-1")
                {
                    int CaixaEntrega = ctl_entrega.SelectedIndex;
                }

                model.codigo_pre_venda = ctl_codigo_pre_venda.Text;
                // Sale type 1 unless the combo has a value, which is the same rule SalvarItem
                // follows.
                model.tipo_venda_id = 1;

                if (ctl_tipo_venda_id.Text != "")
                {
                    model.tipo_venda_id = Convert.ToInt32(ctl_tipo_venda_id.SelectedValue);
                }

                int IdTipoDocumentoFiscal = 0;

                if (ctl_tipo_documento_fiscal_id.Text != "")
                {
                    IdTipoDocumentoFiscal = Convert.ToInt32(ctl_tipo_documento_fiscal_id.SelectedValue);
                }

                model.tipo_documento_fiscal_id = IdTipoDocumentoFiscal;
                model.nome_cliente = txtPessoa.Text;
                string tipo_pre_venda = "P";

                if (ctl_operacao_presencial.Checked == true)
                {
                    model.operacao_presencial = "S";
                }
                else
                {
                    model.operacao_presencial = "N";
                }

                model.tipo_pre_venda = tipo_pre_venda;

                if (ctl_romaneio_id.Text != "")
                {
                    model.romaneio_id = Convert.ToInt32(ctl_romaneio_id.Text);
                }
                else
                {
                    model.romaneio_id = 0;
                }

                // Alterar o registro
                bll.AtualizaRegistro(model, StatusPreVenda, _TRAN, _rmDAO);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return true;
        }

        /// <summary>
        /// Products on promotion reject any percentage above zero and both fields go back to zero.
        /// Any other percentage is checked against the maximum before the total is recalculated.
        /// </summary>
        private void txtPerDescAcre_Leave(object sender, EventArgs e)
        {
            if (_produtoPromocao == true && txtPerDescAcre.Value > 0)
            {
                MessageBox.Show("Não é permitido desconto para Produtos em Promoção !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtDescAcres.Text = "0,00";
                txtPerDescAcre.Text = "0,00";
            }
            else
            {
                ValidaDesontoMaximo();
                calculaTotal();
            }
        }

        private void txtDescAcres_Leave(object sender, EventArgs e)
        {
            // The line total before the adjustment is the base for turning the typed amount into a
            // percentage.
            decimal Total = ctl_quantidade.Value * ctl_preco_venda.Value;


            if (_produtoPromocao == true && txtPerDescAcre.Value > 0)
            {
                MessageBox.Show("Não é permitido desconto para Produtos em Promoção !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtDescAcres.Text = "0,00";
                txtPerDescAcre.Text = "0,00";
            }
            else
            {
                // The percentage is derived from the amount typed, for example 2.00 on a 20.00
                // line. The maximum check then works on percentages whichever field was edited.
                txtPerDescAcre.Text = Convert.ToString(UteisForms.calculaPercentual(Total, txtDescAcres.Value));
                ValidaDesontoMaximo();
                calculaTotal();
            }
        }

        private void txtPerDescAcre_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shared limit check for the two Leave handlers. Promotion products allow no discount at
        /// all. Otherwise, when discount is selected and the setting forbids going over the item
        /// maximum, a percentage above DescontoMaximoItem needs VerificaPermissaoDescontoItem.
        /// Increases are never capped here.
        /// </summary>
        private void ValidaDesontoMaximo()
        {
            if (_produtoPromocao == true && txtPerDescAcre.Value > 0)
            {
                MessageBox.Show("Não é permitido desconto para Produtos em Promoção !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtDescAcres.Text = "0,00";
                txtPerDescAcre.Text = "0,00";
            }
            else if (txtDesconto.Checked == true && ConfiguracaoSistema.PermiteVendaAcimaDescontoMaximoItem=="N" && txtPerDescAcre.Value > DescontoMaximoItem)
            {
                MessageBox.Show("Desconto excedeu o Máximo permitido.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Without that permission, both fields are zeroed and focus returns to the
                // percentage. With it, the value the user typed stays.
                if (VerificaPermissaoDescontoItem() == false)
                {
                    txtPerDescAcre.Text = "0";
                    txtDescAcres.Text = "0";
                    txtPerDescAcre.Focus();
                }
            }
        }
    }
}
