/*
 * Handles a pre-sale detail screen: it builds print records for the installment grid, cancels the
 * sale linked to the pre-sale, opens delivery, stock and invoice screens, and keeps the
 * delivery-type code in step with its combo box. Printing runs SelecionaImpressao first to fill
 * listaReceber, then GeraCarneBoleto passes that list to FrmGeraBoletoCarne through its static
 * Lista property before opening the dialog. Cancellation checks that a sale is linked and that the
 * user has permission, cancels the note, and reopens the pre-sale. State is shared through form
 * fields such as listaReceber, listaFatura and listaCheque, and through static settings in
 * ConfigFrenteCaixa, ConfigRetaguarda and ConfiguracaoSistema. The remaining handlers cover
 * discount entry, a CPF lookup loop against the Cresce Vendas client, and importing collector data
 * one item at a time through SalvarItem.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Collections;
using FORMS;
using UTEIS;
using DAO;
using DB;
using POJOS;
using BLL;
using System.Data.SqlClient;
using System.Linq;
using System.Resources;
using System.ServiceModel;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using CRESCEVENDAS;
using CRESCEVENDAS.Models;
using BLL.AdminWS;

namespace PDV
{
    public partial class FrmPreVendaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Rebuilds listaReceber from scratch, adding one ContaReceberImpressao per gridFatura row
        /// in grid order. The customer data comes from the one Pessoa looked up by ctl_pessoa_id,
        /// so every record repeats the same name, address and document.
        /// </summary>
        private void SelecionaImpressao()
        {
            listaReceber = new ArrayList();
            Pessoa _pessoa = new Pessoa();
            try
            {
                // If the lookup throws, the error is shown and the loop below still runs, using
                // the freshly constructed Pessoa.
                _pessoa = bll.LocalizarPessoa(Convert.ToInt32(ctl_pessoa_id.Text), "C");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // ToTitleCase follows the current thread's culture, and it leaves words that are
            // entirely upper case unchanged. Text is therefore lowered first: "RUA DAS FLORES"
            // becomes "rua das flores" and then "Rua Das Flores". Numero is passed in without
            // lowering.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            if (gridFatura.Rows.Count > 0)
            {

                // Cells 1 to 9 are read by position, so the grid's column order must match these
                // indexes. A cell whose Value is null throws on ToString.
                for (var i = 0; i <= gridFatura.Rows.Count - 1; i++)
                {
                    var Codigo_Baixa = Convert.ToInt32(gridFatura.Rows[i].Cells[1].Value.ToString());
                    var ModeloFatura = gridFatura.Rows[i].Cells[2].Value.ToString();
                    var IdPessoa = Convert.ToInt32(gridFatura.Rows[i].Cells[3].Value.ToString());
                    var idTipoConta = Convert.ToInt32(gridFatura.Rows[i].Cells[4].Value.ToString()); ;
                    var idConta = Convert.ToInt32(gridFatura.Rows[i].Cells[5].Value.ToString()); ;
                    var ROrdem = Convert.ToInt32(gridFatura.Rows[i].Cells[6].Value.ToString());
                    var DataVencimento = Convert.ToDateTime(gridFatura.Rows[i].Cells[7].Value.ToString());
                    var NumeroDocumento = gridFatura.Rows[i].Cells[8].Value.ToString();
                    Decimal valorParcela = Convert.ToDecimal(gridFatura.Rows[i].Cells[9].Value.ToString());

                    String ObservacaoBoleto = "";
                    ContaReceberImpressao Conta = new ContaReceberImpressao();
                    // IdContaPagarReceber comes from the static ContaPagarReceberBll, so every row
                    // receives the same value.
                    Conta.IdContaPagarReceber = ContaPagarReceberBll.IdContaPagarReceber;
                    Conta.IdPessoa = IdPessoa;
                    Conta.NomePessoa = culture.TextInfo.ToTitleCase(_pessoa.nome_pessoa.ToLower());
                    Conta.Endereco = culture.TextInfo.ToTitleCase(_pessoa.EnderecoPessoa.logradouro.ToLower());
                    Conta.Numero = culture.TextInfo.ToTitleCase(_pessoa.EnderecoPessoa.numero);
                    Conta.Bairro = culture.TextInfo.ToTitleCase(_pessoa.EnderecoPessoa.bairro.ToLower());
                    Conta.Cidade = culture.TextInfo.ToTitleCase(_pessoa.EnderecoPessoa.Cidade.ToLower());
                    Conta.NumeroDocumento = NumeroDocumento;
                    Conta.DataEmissao = Convert.ToDateTime(ctl_data_emissao.Text);
                    Conta.DataVencimento = DataVencimento;
                    Conta.Valor = valorParcela;
                    Conta.Observacao = culture.TextInfo.ToTitleCase(ObservacaoBoleto);
                    // ordem is the zero-based grid row index, not the value in cell 6: the first
                    // row gets 0 and the second gets 1.
                    Conta.ordem = i;
                    Conta.Cpf = _pessoa.DocumentoPessoa.cpfCnpj;
                    Conta.Estado = _pessoa.EnderecoPessoa.Estado;
                    Conta.Cep = _pessoa.EnderecoPessoa.cep;
                    listaReceber.Add(Conta);
                }

            }
        }
        /// <summary>
        /// Runs only when the grid has rows. The static Lista is assigned before the dialog is
        /// created, and the dialog is shown modally only when at least one record was built.
        /// </summary>
        private void GeraCarneBoleto()
        {
            if (gridFatura.RowCount > 0)
            {
                SelecionaImpressao();
                FrmGeraBoletoCarne.Lista = listaReceber;
                if (FrmGeraBoletoCarne.Lista.Count > 0)
                {
                    FrmGeraBoletoCarne Form = new FrmGeraBoletoCarne();
                    Form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Joins the ids in ContaPagarReceberBll.ArrayIdContaPagarReceber with " , " and adds no
        /// separator after the last one. Each element is cast to int by the foreach. With ids 5, 8
        /// and 9: cont 1 &lt; 3 gives "5 , ", cont 2 &lt; 3 gives "5 , 8 , ", and cont 3 gives "5 ,
        /// 8 , 9". An empty array returns "".
        /// </summary>
        private string RetornaCondicaoInBoletos()
        {
            string condicaoIn = "";
            int cont = 1;
            foreach (int i in ContaPagarReceberBll.ArrayIdContaPagarReceber)
            {
                if (cont < ContaPagarReceberBll.ArrayIdContaPagarReceber.Count)
                {
                    condicaoIn = condicaoIn + i.ToString() + " , ";
                }
                else
                {
                    condicaoIn = condicaoIn + i.ToString();
                }
                cont = cont + 1;
            }

            return condicaoIn;
        }
        /// <summary>
        /// Both an empty and a zero ctl_nf_saida_id mean no sale is linked. Text that is not
        /// numeric makes Convert.ToInt32 throw, and the outer catch reports it as a generic
        /// failure.
        /// </summary>
        private void btnCancelarVenda_Click(object sender, EventArgs e)
        {
            try
            {
                if (ctl_nf_saida_id.Text == "")
                {
                    MessageBox.Show("Não existe Venda vinculada a esta Pré-Venda.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (Convert.ToInt32(ctl_nf_saida_id.Text) == 0)
                {
                    MessageBox.Show("Não existe Venda vinculada a esta Pré-Venda.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                int IdLogin = ConfigRetaguarda.IdLogin;
                int IdUsuario = ConfigRetaguarda.IdUsuario;

                // IdLoginPreVendaTemp is set to the current login before the permission check and
                // is overwritten below if a different user authenticates. The first check uses
                // ConfigFrenteCaixa.IdLogin, while the local IdLogin starts from ConfigRetaguarda.
                ConfigFrenteCaixa.IdLoginPreVendaTemp = IdLogin;

                if (!UteisForms.VerificarPermissao(ConfigFrenteCaixa.IdLogin, "Pré-Venda - Cancelar Venda", "PDV"))
                {
                    // Without permission, a login dialog asks for another user. An empty
                    // txtIdLogin after the dialog closes aborts the cancellation, and so does a
                    // second permission check that fails for the newly entered login.
                    FORMSPADRAO.FrmLogin FormLogin = new FORMSPADRAO.FrmLogin();
                    FormLogin.ShowDialog();
                    if (FormLogin.txtIdLogin.Text == "")
                    {
                        return;
                    }
                    IdLogin = Convert.ToInt32(FormLogin.txtIdLogin.Text);
                    ConfigFrenteCaixa.IdLoginPreVendaTemp = IdLogin;
                    int _IdPessoa = Convert.ToInt32(FormLogin.txtIdPessoa.Text);
                    if (!UteisForms.VerificarPermissao(IdLogin, "Pré-Venda - Cancelar Venda", "PDV"))
                    {
                        return;
                    }
                }

                // Nothing is changed unless the user confirms. The confirmed login in IdLogin is
                // the one passed to cancelarNota.
                if (MessageBox.Show("Confirma o Cancelamento da Nota  " + ctl_nf_saida_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    var nfSaida = LocalizarRegistroNfSaida();
                    if (nfSaida != null)
                    {
                        // Notes of model "65" or "55" are refused here, so only other models reach
                        // cancelarNota.
                        if (nfSaida.modelo == "65" || nfSaida.modelo == "55")
                        {
                            MessageBox.Show("Não é possível cancelar Pré-Venda de uma Nota Fiscal modelo " + nfSaida.modelo, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        //cancelamento de venda pré-venda é sempre com o parâmetro de pré-venda true
                        if (bllNfSaida.cancelarNota(Convert.ToInt32(ctl_nf_saida_id.Text), IdLogin, nfSaida, this.Name, true, 3, "", "", "", "", ConfigFrenteCaixa.Modulo))
                        {
                            // After a successful cancellation the pre-sale is updated with "A".
                            // Clearing the id box and writing the same id back changes the text
                            // twice, which raises its TextChanged event again with the unchanged
                            // id.
                            var idCodigoPreVenda = Convert.ToInt32(ctl_pre_venda_id.Text);
                            AtualizaRegistro("A", null, null, Convert.ToInt32(ctl_pre_venda_id.Text));
                            ctl_pre_venda_id.Clear();
                            ctl_pre_venda_id.Text = Convert.ToString(idCodigoPreVenda);
                            //Cancelar pagamentos vinculados
                            RefazerPagamentos();
                            MessageBox.Show("Venda Cancelada com sucesso !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Não foi possível localizar a Nota Fiscal !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                // A database error whose message contains the FK_devolucao constraint name gets a
                // specific message saying a return is already linked to the note. Every other
                // error shows its own text.
                if (ex.Message.Contains("FK_devolucao"))
                    MessageBox.Show("Não foi possível cancelar a Venda. \nJá existe uma devolução vinculada a esta nota !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("Não foi possível cancelar a Venda !\n" + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// The &amp;&amp; stops Convert.ToInt32 from running on an empty box. The detail screen
        /// opens only for a positive note id.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (ctl_nf_saida_id.Text != "" && Convert.ToInt32(ctl_nf_saida_id.Text) > 0)
            {
                UTEIS.MenuSistema.menuPrincipal("ESTOQUE.FrmNfSaidaDetalhe", ctl_nf_saida_id.Text ?? "", ConfigFrenteCaixa.Modulo);
            }
        }
        /// <summary>
        /// Removes the list entry at the selected row's index, so list order must match grid order.
        /// Setting DataSource to null before assigning the same list forces the grid to rebind and
        /// show the removal.
        /// </summary>
        private void excluirFaturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listaFatura.RemoveAt(gridFatura.CurrentRow.Index);
            gridFatura.DataSource = null;
            gridFatura.DataSource = listaFatura;
        }
        /// <summary>
        /// Clearing ctl_produto_id and writing its value back raises its TextChanged event again
        /// after the stock location changes. Nothing happens when no product is entered.
        /// </summary>
        private void txtLocalEstoque_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text != "")
            {
                string m_Value = ctl_produto_id.Text;
                ctl_produto_id.Text = "";
                ctl_produto_id.Text = m_Value;
            }

        }
        private void txtEmpresa_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        private void txtEmpresa_Click(object sender, EventArgs e)
        {
        }
        private void button2_Click_1(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Passes the product id text as it stands, which may be empty.
        /// </summary>
        private void btnPesquisarEstoque_Click(object sender, EventArgs e)
        {
            FrmConsultaEstoque Form = new FrmConsultaEstoque(ctl_produto_id.Text);
            Form.ShowDialog();
        }
        /// <summary>
        /// Clears the cheque list and unbinds the grid, leaving it empty.
        /// </summary>
        private void btnLimparCheques_Click(object sender, EventArgs e)
        {
            listaCheque.Clear();
            gridCheque.DataSource = null;
        }
        /// <summary>
        /// Handling DataError replaces the DataGridView's default error dialog. A message appears
        /// only when the event carries an exception.
        /// </summary>
        private void gridFatura_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception != null)
            {
                MessageBox.Show("Os Dados informados estão em um formato incorreto !\n" + e.Exception.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Same behaviour as gridFatura_DataError, applied to the cheque grid.
        /// </summary>
        private void gridCheque_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception != null)
            {
                MessageBox.Show("Os Dados informados estão em um formato incorreto !\n" + e.Exception.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Runs on Enter only. It is refused once a note has been emitted for the pre-sale.
        /// Otherwise ctl_descontos is filled from UteisForms.calculaValor applied to the subtotal
        /// and to ctl_pecentual_desconto, and GerarDesconto(0) then applies it.
        /// </summary>
        private void ctl_pecentual_desconto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_nf_saida_id.Text != "" && Convert.ToInt32(ctl_nf_saida_id.Text) > 0)
                {
                    MessageBox.Show("Nota Já emitida nesta Pré-Venda.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                ctl_descontos.Text = UteisForms.calculaValor(ctl_subtotal.Value, ctl_pecentual_desconto.Value).ToString();
                GerarDesconto(0);
            }
        }
        private void button2_Click_2(object sender, EventArgs e)
        {
        }
        private void gridFatura_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
        private void gridFatura_Click(object sender, EventArgs e)
        {
        }
        private void button2_Click_3(object sender, EventArgs e)
        {
        }
        private void txtPerDescAcre_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // For a promotional product, a positive value is refused and both fields are reset
                // to "0,00", in comma-decimal format. A value of zero passes without any
                // calculation.
                if (_produtoPromocao)
                {
                    if (txtPerDescAcre.Value > 0)
                    {
                        MessageBox.Show("Não é permitido desconto para Produtos em Promoção !", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtDescAcres.Text = "0,00";
                        txtPerDescAcre.Text = "0,00";
                        return;
                    }
                }
                else
                {
                    // The base is quantity times unit price, for example 3 × 10.00 = 30.00.
                    // calculaValor combines it with the value in txtPerDescAcre, and
                    // TruncateDecimal is then applied with 2 decimal places.
                    Decimal _Result = ctl_quantidade.Value * ctl_preco_venda.Value;
                    txtDescAcres.Text = UteisForms.TruncateDecimal(UteisForms.calculaValor(_Result, txtPerDescAcre.Value), 2).ToString();
                }
            }
        }
        private void btnGerarEntrega_Click(object sender, EventArgs e)
        {
            // IsInteiro is checked before every Convert.ToInt32 in this method, so invalid text is
            // reported with a message instead of throwing.
            if (!UteisForms.IsInteiro(ctl_pre_venda_id.Text))
            {
                MessageBox.Show("É necessário existir uma de Nota Fiscal vinculada a Pré-Venda !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (UteisForms.IsInteiro(ctl_nf_saida_id.Text))
            {
                if (Convert.ToInt32(ctl_nf_saida_id.Text) == 0)
                {
                    MessageBox.Show("É necessário existir uma de Nota Fiscal vinculada a Pré-Venda !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                MessageBox.Show("É necessário existir uma de Nota Fiscal vinculada a Pré-Venda !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // At most one delivery per note: if bll.VerificaEntrega reports that one exists, the
            // form is not opened.
            if (bll.VerificaEntrega(Convert.ToInt32(ctl_nf_saida_id.Text)))
            {
                MessageBox.Show("Já existe entregas vinculadas a Esta Pré-Venda !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Passes the pre-sale id, the note id and the customer id as text.
            FrmEntregaProdutos Form = new FrmEntregaProdutos(Convert.ToInt32(ctl_pre_venda_id.Text), Convert.ToInt32(ctl_nf_saida_id.Text), ctl_pessoa_id.Text);
            Form.ShowDialog();
        }
        private void ctl_tipo_documento_fiscal_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ctl_tipo_documento_fiscal_id.SelectedValue != null)
            {
                // ctl_operacao_presencial is shown only when the selected document type's text
                // starts with "55".
                if (ctl_tipo_documento_fiscal_id.Text.Substring(0, 2) == "55")
                {
                    ctl_operacao_presencial.Visible = true;
                }
                else
                {
                    ctl_operacao_presencial.Visible = false;
                }
            }

        }

        private void ctl_nf_saida_id_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ticking the box sets the term to "30". ctl_prazo_Leave clears the box again whenever the
        /// term is left holding any other value.
        /// </summary>
        private void ctl_repetir_dia_CheckedChanged(object sender, EventArgs e)
        {
            if (ctl_repetir_dia.Checked)
            {
                ctl_prazo.Text = "30";
            }
        }

        private void ctl_prazo_Leave(object sender, EventArgs e)
        {
            // For example, typing 45 and leaving the field unticks ctl_repetir_dia, so the box
            // stays checked only while the term reads "30".
            if (ctl_prazo.Text != "30")
            {
                ctl_repetir_dia.Checked = false;
            }
        }

        /// <summary>
        /// Asks for confirmation first, then requires at least one installment row before calling
        /// GeraCarneBoleto.
        /// </summary>
        private void btnImprimirCarne_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja gerar Carnê? ", "Diamante PDV", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (this.gridFatura.Rows.Count > 0)
                {
                    GeraCarneBoleto();
                }
                else
                {
                    MessageBox.Show("É necessário existir faturas !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            return;

        }

        private void ctl_tipo_entrega_Leave(object sender, EventArgs e)
        {
            // Upper-casing on leave means the stored code matches the I/R/D comparisons in upper
            // case.
            ctl_tipo_entrega.Text = ctl_tipo_entrega.Text.ToUpper();
            ValidaTipoEntrega();
        }

        /// <summary>
        /// Hides ctl_entrega, which ctl_tipo_entrega_Enter shows. Accepts I, R or D in any case.
        /// Any other text shows the valid options, resets the code to "I" and puts focus back on
        /// the field.
        /// </summary>
        private Boolean ValidaTipoEntrega()
        {
            ctl_entrega.Visible = false;

            if (ctl_tipo_entrega.Text.ToUpper() == "I" || ctl_tipo_entrega.Text.ToUpper() == "R" || ctl_tipo_entrega.Text.ToUpper() == "D")
            {
                return true;
            }
            else
            {
                MessageBox.Show("Tipo Entrega válido !\n(I) Entrega Imediata \n(R) A Retirar \n(D) Entrega a Domicilio", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_tipo_entrega.Text = "I";
                ctl_tipo_entrega.Focus();
                return false;
            }
        }

        private void ctl_tipo_entrega_TextChanged(object sender, EventArgs e)
        {
            if (ctl_tipo_entrega.Text.ToUpper() == "I")
            {
                ctl_entrega.SelectedIndex = 0;
            }
            else
            {
                if (ctl_tipo_entrega.Text.ToUpper() == "R")
                {
                    ctl_entrega.SelectedIndex = 1;
                }
                else
                {
                    if (ctl_tipo_entrega.Text.ToUpper() == "D")
                    {
                        ctl_entrega.SelectedIndex = 2;
                    }
                }
            }
        }

        private void ctl_tipo_entrega_Enter(object sender, EventArgs e)
        {
            ctl_entrega.Visible = true;
        }

        /// <summary>
        /// The reverse mapping, driven by ctl_entrega_domicilio: index 0 gives "I", 1 gives "R", 2
        /// gives "D". Other indexes, such as -1 when nothing is selected, leave the code untouched.
        /// </summary>
        private void ctl_entrega_domicilio_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (ctl_entrega_domicilio.SelectedIndex == 0)
            {
                ctl_tipo_entrega.Text = "I";
            }
            else
            {
                if (ctl_entrega_domicilio.SelectedIndex == 1)
                {
                    ctl_tipo_entrega.Text = "R";
                }
                else
                {
                    if (ctl_entrega_domicilio.SelectedIndex == 2)
                    {
                        ctl_tipo_entrega.Text = "D";
                    }
                }
            }
        }

        private void ctl_tipo_venda_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (ctl_tipo_venda_id.SelectedValue != null)
                {
                    // Payment methods are reloaded only when the selected value is an integer. An
                    // exception from the reload is caught and discarded without a message.
                    if (UteisForms.IsInteiro(ctl_tipo_venda_id.SelectedValue.ToString()))
                    {
                        carregaComboFormaPagamento();
                    }
                }
            }
            catch(Exception ex)
            {

            }
        }

        private void button2_Click_4(object sender, EventArgs e)
        {
        }

        #region Funçoes
        /// <summary>
        /// Returns false without showing a dialog when either the seller id or the seller name is
        /// empty. Otherwise the result is the static FrmLoginVendedor.logou flag read after the
        /// modal login closes.
        /// </summary>
        private Boolean VerificaSenhaVendedor()
        {
            if (ctl_vendedor_id.Text != "" && txtVendedor.Text != "")
            {
                FrmLoginVendedor Form = new FrmLoginVendedor(ctl_vendedor_id.Text, txtVendedor.Text);
                Form.ShowDialog();
                if (FrmLoginVendedor.logou == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Only an OK result changes anything. A card id of "0" is turned into "", so writing it to
        /// ctl_pessoa_id clears the customer instead of setting id 0.
        /// </summary>
        private void CartaoDesconto()
        {        
            FORMSNFCE.FrmCartaoDesconto Form = new FORMSNFCE.FrmCartaoDesconto();
            if (Form.ShowDialog() == DialogResult.OK)
            {
                CodigoCartaoDesconto = Form.pessoa_id_cartao_desconto.ToString();
                if (CodigoCartaoDesconto == "0")
                {
                    CodigoCartaoDesconto = "";                    
                }
                ctl_pessoa_id.Text = CodigoCartaoDesconto;              
            }
        }
        #endregion

        /// <summary>
        /// Typing in the customer name is blocked in two independent cases: when
        /// bloquear_edicao_cliente is "S" and lblTotalRegistro shows at least one item, or when a
        /// customer id other than "0" or empty is set.
        /// </summary>
        private void txtPessoa_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (ConfiguracaoSistema.bloquear_edicao_cliente == "S")
            {
                if (Convert.ToInt32(lblTotalRegistro.Text) > 0)
                {
                    e.Handled = true;
                }
            }
            if(ctl_pessoa_id.Text != "0" && ctl_pessoa_id.Text != "")
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns true only when no linked note is found and no error occurs. When the lookup
        /// finds a note with a positive id, the link is saved through atualiza_nf_saida_id and
        /// false is returned. Errors show a message and also return false.
        /// </summary>
        private Boolean LocalizarPreVenda(int _idPV)
        {
            try
            {
                int _idPreVenda = _idPV;
                int _nf_saida_id = 0;
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaida _nfSaida = new NfSaidaDAO(conn).LocalizarPreVenda(_idPreVenda);
                    if (_nfSaida != null)
                    {
                        _nf_saida_id = _nfSaida.nf_saida_id;
                        // The note's seller becomes the current seller only when
                        // importar_pre_venda_fechada is "N".
                        if (ConfiguracaoSistema.importar_pre_venda_fechada == "N")
                        {
                            ConfigFrenteCaixa.IdVendedor = _nfSaida.vendedor_id;
                        }
                    }

                }
                // The connection has already been disposed by the using block when
                // atualiza_nf_saida_id runs.
                if (_nf_saida_id > 0)
                {
                    bll.atualiza_nf_saida_id(_idPV, _nf_saida_id, null);
                    return false;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        private void ctl_ean_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 always opens the product search.
            if (e.KeyCode == Keys.F2)
            {
                PesquisarProduto();
            }
            if (e.KeyCode == Keys.Return)
            {
                // Enter searches only when no product is set and the EAN text starts with "@". The
                // Length check keeps Substring from throwing on empty text.
                if (ctl_produto_id.Text == "" && ctl_ean.Text.Length > 0 && ctl_ean.Text.Substring(0, 1) == "@")
                {
                    PesquisarProduto();
                }
            }


        }

        private void ctl_codigo_pre_venda_KeyDown(object sender, KeyEventArgs e)
        {
            // Applies only to Enter when modo_venda_rapido is "S". The customer and seller
            // TextChanged handlers are called directly with null arguments, and the customer name
            // is forced to "DIVERSOS".
            if (e.KeyCode == Keys.Return && ConfiguracaoSistema.modo_venda_rapido == "S")
            {
                txtProduto.Enabled = false;
                if (ConfiguracaoSistema.fixar_cliente == "S")
                {
                    
                    txtCodPessoa_TextChanged(null, null);
                    txtPessoa.Text = "DIVERSOS";
                }
                if (ConfiguracaoSistema.fixar_vendedor == "S")
                {
                    txtCodVendedor_TextChanged(null, null);
                    ctl_ean.Focus();
                }
            }
        }

        /// <summary>
        /// Repeats the CPF prompt until voltar is set or the loop is broken out of. Empty input
        /// ends it, and so does a customer found on the platform. A customer not found shows a
        /// warning and breaks out. Any exception, including "CPF inválido !", shows its message and
        /// the prompt appears again.
        /// </summary>
        private void TransacaoCresceVendas()
        {
            bool voltar = false;
            while (!voltar)
            {

                #region + Valida CPF/CNPJ / GERAÇÃO DE PONTOS DE FIDELIDADE
                try
                {
                    FORMSNFCE.FrmClubeDescontos frmX = new FORMSNFCE.FrmClubeDescontos("Digite o CPF/CNPJ:", 0);
                    frmX.ShowDialog();
                    if (frmX.ctl_coleta.Text != "")
                    {
                        string cpfCnpj = frmX.ctl_coleta.Text.TrimStart();

                        if (!UteisForms.validaCpf(cpfCnpj))
                        {
                            throw new Exception("CPF inválido !");
                        }
                        // The CPF is stored in ConfigFrenteCaixa before the remote lookup, so it
                        // stays set even when the lookup throws or finds no user.
                        ConfigFrenteCaixa.CpfCnpj = cpfCnpj;


                        //login e senha da conta criada na plataforma cresce vendas
                        string Email = ConfiguracaoSistema.email_cresce_vendas;
                        string Token = ConfiguracaoSistema.token_cresce_vendas;
                        string URL = ConfiguracaoSistema.url_base_cresce_vendas;
                        // A new client is built on every pass from the configured e-mail, token
                        // and base URL.
                        var client = new CresceVendasClient(Email, Token, URL);
                        var objunico = client.usuarios;
                        CamposUserResponse busca = objunico.BuscarUsuario(cpfCnpj);
                        if (busca.User == null)
                        {
                            MessageBox.Show("CPF/CNPJ não cadastrado !", "Aviso",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        }
                        else
                        {
                            voltar = true;
                        }

                    }
                    else
                    {
                        voltar = true;
                    }
                }//try principal
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                #endregion
            }
        }

        /// <summary>
        /// Each item returned by the collector dialog is cast to BalancoProduto, and its product id
        /// and quantity are written into the entry fields before SalvarItem runs. Imported items
        /// therefore go through the same save path as items typed by hand, one at a time. A null
        /// list adds nothing.
        /// </summary>
        private void btnImportarColetor_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Desja importar dados do COLETOR  ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ESTOQUE.FrmBaixarDadosColetor frmX = new ESTOQUE.FrmBaixarDadosColetor(0, "COTACAO");
                frmX.ShowDialog();
                ArrayList lista = frmX.listaRetorno;
                if (lista != null)
                {
                    foreach (BalancoProduto item in lista)
                    {
                        CotacaoProduto objItem = new CotacaoProduto();
                        objItem.quantidade = item.quantidade;
                        objItem.produto_id = item.produto_id;
                        ctl_produto_id.Text = item.produto_id.ToString();
                        ctl_quantidade.Text = item.quantidade.ToString();
                        SalvarItem();
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container only on explicit disposal, then defers to the
        /// base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
