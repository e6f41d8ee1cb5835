/*
 * Partial form code for the items of an incoming invoice. It recalculates profit margins from sale
 * price, net cost and sales charges, and checks CFOP and CST codes. It looks up, or offers to
 * register, units of measure, and opens search dialogs for CFOP, unit and product. It also turns
 * entered amounts into percentages of the item total and derives the ICMS base and per-unit
 * credits and debits. The methods share state through the form's text boxes and through static
 * settings in POJOS.ConfiguracaoSistema. Many of them chain by setting a box's Text so that its
 * TextChanged handler runs next.
 */
namespace ESTOQUE
{
    using FORMSPADRAO;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using UTEIS;

    public partial class FrmNfEntradaItens : Form
    {
        /// <summary>
        /// Recomputes both margin labels once a sale price and a net cost exist, picking which one
        /// to derive first from TipoMargemLucro. It then mirrors the chosen label into
        /// txtMargemNota if the invoice may change the sale price. Any exception, such as a
        /// division by zero, is shown in a message box instead of being thrown.
        /// </summary>
        private void RecalcularMargens()
        {
            try
            {
                // Both values must be positive; otherwise the labels keep their old text, but the
                // copy to txtMargemNota below still runs.
                if (this.txtPrecoVendaSugerido.Value > Convert.ToDecimal(0) && this.txtCustoLiquido.Value > Convert.ToDecimal(0))
                {
                    decimal num = new decimal(0);
                    decimal num2 = new decimal(0);
                    decimal num3 = new decimal(0);
                    decimal num4 = new decimal(0);
                    // Cost as a share of price; for example, net cost 60 and price 100 give 60.
                    num = (this.txtCustoLiquido.Value / this.txtPrecoVendaSugerido.Value) * 100M;
                    num2 = UteisForms.calculaIncidenciaVenda(this.txtDespesaOperacional.Value, this.txtIcmsDebito.Value, this.txtPisDebito.Value, this.txtCofinsDebito.Value, this.txtIrDebito.Value, this.txtCsDebito.Value, this.txtComissao.Value, this.txtSimplesNacional.Value, Convert.ToDecimal(0), Convert.ToDecimal(0), POJOS.ConfiguracaoSistema.TipoMargemLucro);
                    // Margin left after cost and sales charges: with cost share 60 and charges 20,
                    // the margin is 100 - 60 - 20 = 20.
                    num3 = ((100M - num) - num2);
                    // With type "2" the margin on price is the primary figure, so it is written
                    // first and margin 1 is derived from it after markup and final cost are
                    // refreshed.
                    if (POJOS.ConfiguracaoSistema.TipoMargemLucro == "2")
                    {
                        this.lblMargem2.Text = num3.ToString("###,##0.00");
                        this.calculaMarkup();
                        this.calculaCustoFinal();
                        this.CalcularMargem1PelaMargem2();
                    }
                    else
                    {
                        // Markup over final cost: price 100 over final cost 80 gives 125 - 100 =
                        // 25. A final cost of zero throws here, and the catch below shows it.
                        num4 = ((this.txtPrecoVendaSugerido.Value / this.txtCustoFinal.Value) * 100M) - 100M;
                        this.calculaMarkup();
                        this.lblMargem1.Text = num4.ToString("###,##0.00");
                        // Keeps lblMargem2 in step with the newly written lblMargem1.
                        this.CalcularMargem2PelaMargem1();
                    }
                }
                // The copied text comes from whichever label TipoMargemLucro says is primary, so
                // it must run after the branch above has filled that label.
                if (POJOS.ConfiguracaoSistema.NfEntradaAlterarPrecoVenda == "S")
                {
                    if (POJOS.ConfiguracaoSistema.TipoMargemLucro == "1")
                    {
                        this.txtMargemNota.Text = this.lblMargem1.Text;
                    }
                    else
                    {
                        this.txtMargemNota.Text = this.lblMargem2.Text;
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Rebuilds lblMargem2 as 100 minus the cost share of the price minus the sales charges,
        /// the same formula RecalcularMargens uses, and then refreshes markup. Nothing changes when
        /// net cost or price is zero.
        /// </summary>
        private void CalcularMargem2PelaMargem1()
        {
            if ((this.txtCustoLiquido.Value != Convert.ToDecimal(0)) && (this.txtPrecoVendaSugerido.Value != Convert.ToDecimal(0)))
            {
                // Multiplying before dividing gives the same share as above: 60 * 100 / 100 = 60.
                decimal d = ((this.txtCustoLiquido.Value * 100M) / this.txtPrecoVendaSugerido.Value);
                // The two trailing zeros and TipoMargemLucro are passed exactly as in
                // RecalcularMargens, so both paths get the same charge figure.
                decimal d2 = UteisForms.calculaIncidenciaVenda(this.txtDespesaOperacional.Value, this.txtIcmsDebito.Value, this.txtPisDebito.Value, this.txtCofinsDebito.Value, this.txtIrDebito.Value, this.txtCsDebito.Value, this.txtComissao.Value, this.txtSimplesNacional.Value, Convert.ToDecimal(0), Convert.ToDecimal(0), POJOS.ConfiguracaoSistema.TipoMargemLucro);
                this.lblMargem2.Text = (((100M - d2) - d)).ToString("###,##0.00");
                this.calculaMarkup();
            }
        }

        /// <summary>
        /// Derives lblMargem1 from the gap between sale price and final cost. It is skipped when
        /// either value is zero, which keeps the helper from receiving a zero base.
        /// </summary>
        private void CalcularMargem1PelaMargem2()
        {
            if ((this.txtCustoFinal.Value != Convert.ToDecimal(0)) && (this.txtPrecoVendaSugerido.Value != Convert.ToDecimal(0)))
            {
                // Price 100 and final cost 80 give 20. That amount and the final cost are handed
                // to calculaPercentual_round.
                decimal porcentagem = this.txtPrecoVendaSugerido.Value - this.txtCustoFinal.Value;
                this.lblMargem1.Text = UteisForms.calculaPercentual_round(this.txtCustoFinal.Value, porcentagem).ToString("###,##0.00");
            }
        }

        /// <summary>
        /// Records the margin on entering the box, but only when ValidaIcms passes; otherwise
        /// MargemNota keeps its previous value.
        /// </summary>
        private void txtMargemNota_Enter(object sender, EventArgs e)
        {
            if (this.ValidaIcms())
            {
                this.MargemNota = this.txtMargemNota.Value;
            }
        }

        /// <summary>
        /// A new item total changes the PIS and COFINS credits, so both handlers are re-run with
        /// null arguments, which they must tolerate.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            this.txtPisCredito_TextChanged(null, null);
            this.txtCofinsCredito_TextChanged(null, null);
        }

        /// <summary>
        /// F2 opens the CFOP search.
        /// </summary>
        private void txtCfop_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                this.CarregaCfop();
            }
        }

        /// <summary>
        /// Builds a two-column CFOP search, limited to the current nature of operation, and shows
        /// it modally. It then copies the picked code from the shared
        /// POJOS.ConfiguracaoSistema.CodigoSelecionado into txtCfop. The column definitions are
        /// appended to al_colunasPesquisa, the list that the other search in this file also fills.
        /// </summary>
        private void CarregaCfop()
        {
            // Maps each grid caption to the column name the dialog reads back.
            Hashtable tabelaDeRetorno = new Hashtable();
            tabelaDeRetorno.Add("CFOP", "cfop");
            tabelaDeRetorno.Add("Descrição", "nome_cfop");
            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "CFOP";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "60";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "X";
            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);
            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Descrição";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "500";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);
            // The nature-of-operation id is concatenated into the SQL text, so only CFOPs tied to
            // that nature are listed.
            string consulta = "SELECT " + "cfop " + ", " + "nome_cfop " + " FROM cfop (NOLOCK) WHERE natureza_operacao_id = " + this.IdNaturezaOperacao;
            new FrmPesquisaPadrao("FrmNfEntradaItens", "detalhe", tabelaDeRetorno, this.txtCfop.Text, "CFOP", "cfop", this.al_colunasPesquisa, consulta, "Descrição", "cfop", 0, "R", "", true).ShowDialog();
            // Runs after ShowDialog returns, so whatever the dialog left in CodigoSelecionado,
            // even when nothing was picked, ends up in the box.
            this.txtCfop.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            this.txtCfop.Focus();
        }

        /// <summary>
        /// An empty CST is accepted. An unknown one puts focus back and warns.
        /// </summary>
        private void txtCst_Leave(object sender, EventArgs e)
        {
            if ((this.txtCst.Text != "") && !UteisForms.BuscaCst(this.txtCst.Text))
            {
                this.txtCst.Focus();
                MessageBox.Show("CST Inexistente!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Checks a non-empty CFOP against the nature of operation and against the state of the
        /// supplier versus the company's state. When verificaCfop returns false and the company
        /// type is not "2", it also resets the PIS/COFINS fields.
        /// </summary>
        private void txtCfop_Leave(object sender, EventArgs e)
        {
            if (this.txtCfop.Text != "")
            {
                // This warning does not return, so the state checks below still run on the same
                // code.
                if (UteisForms.BuscaCfop_Natureza(this.txtCfop.Text, this.IdNaturezaOperacao) == false)
                {
                    MessageBox.Show("Este CFOP não está vinculado a esta Natureza de Operação !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.txtCfop.Focus();
                }
                // A supplier state other than the company's means an interstate purchase. A CFOP
                // starting with "1" is then refused; within the same state, one starting with "2"
                // is refused.
                if (this.Estado != UteisEmpresa.Estado)
                {
                    // The Text is known to be non-empty here, so Substring(0, 1) is safe to take.
                    if (this.txtCfop.Text.Substring(0, 1) == "1")
                    {
                        MessageBox.Show("CFOP inválido para operações interestaduais !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.txtCfop.Focus();
                        return;
                    }
                }
                else if (this.txtCfop.Text.Substring(0, 1) == "2")
                {
                    MessageBox.Show("CFOP inválido para operações dentro do estado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.txtCfop.Focus();
                    return;
                }
                // Reached only when the state rules passed. The CST becomes "70", and both the
                // bases and the values of PIS and COFINS are zeroed.
                if ((this.verificaCfop(this.txtCfop.Text) == false) && (POJOS.ConfiguracaoSistema.TipoEmpresa != "2"))
                {
                    this.txtCstPisCofins.Text = "70";
                    this.txtBasePis.Text = "0,00";
                    this.txtBaseCofins.Text = "0,00";
                    this.txtValorPis.Text = "0,00";
                    this.txtPisCredito.Text = "0,00";
                    this.txtValorCofins.Text = "0,00";
                    this.txtCofinsCredito.Text = "0,00";
                }
            }
        }

        /// <summary>
        /// Each non-empty change of the PIS/COFINS type triggers a lookup.
        /// </summary>
        private void txtTipoPisCofins_TextChanged(object sender, EventArgs e)
        {
            if (this.txtTipoPisCofins.Text != "")
            {
                this.LocalizaCST_PISCOFINS();
            }
        }

        /// <summary>
        /// Loads the PIS/COFINS type by its numeric id and fills its name and its entry CST.
        /// Convert.ToInt32 throws on text that is not a number, and a null result leaves the fields
        /// untouched.
        /// </summary>
        private void LocalizaCST_PISCOFINS()
        {
            if (this.txtTipoPisCofins.Text != "")
            {
                POJOS.TipoPisCofins tipoPisCofins = new POJOS.TipoPisCofins();
                tipoPisCofins = UteisForms.BuscaTipoPisCofins(Convert.ToInt32(this.txtTipoPisCofins.Text));
                if (tipoPisCofins != null)
                {
                    this.lblPisCofins.Text = tipoPisCofins.nome_tipo;
                    this.txtCstPisCofins.Text = tipoPisCofins.NomeCstEntrada;
                }
            }
        }

        /// <summary>
        /// Each non-empty unit id loads that unit's siglas and conversion factor. Other methods set
        /// txtUnidade.Text precisely to start this load.
        /// </summary>
        private void txtUnidade_TextChanged(object sender, EventArgs e)
        {
            if (this.txtUnidade.Text != "")
            {
                this.CarregaUnidade(this.txtUnidade.Text);
            }
        }

        /// <summary>
        /// Opens a connection per call, fetches the unit by id and fills the entry sigla, exit
        /// sigla and quantity per package. Failures, including int.Parse on text that is not a
        /// number, are logged and shown.
        /// </summary>
        private void CarregaUnidade(string IdUnidade)
        {
            try
            {
                // The using block closes the connection even when the lookup throws.
                using (SqlConnection conexao = new DB.ConexaoSql().Open())
                {
                    DAO.UnidadeMedidaDAO unidadeMedidaDAO = new DAO.UnidadeMedidaDAO(conexao);
                    POJOS.UnidadeMedida registro = null;
                    registro = unidadeMedidaDAO.LocalizarRegistro(new object[] { int.Parse(IdUnidade) });
                    if (registro != null)
                    {
                        this.ctl_sigla_entrada.Text = registro.sigla_entrada;
                        this.ctl_sigla_saida.Text = registro.sigla_saida;
                        this.txtQtdeEmb.Text = registro.fator_conversao_entrada.ToString();
                    }
                }

            }
            catch (Exception exception)
            {
                UteisForms.ArquivoLogErros("FrmNfEntradaItens", "CarregaUnidade  ", exception.Message);
                MessageBox.Show(exception.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// On Enter, checks the exit sigla against the product's sale unit, ignoring case, and then
        /// checks that the siglas agree with the conversion factor. Only after both checks pass
        /// does it look up the matching unit.
        /// </summary>
        private void ctl_sigla_saida_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.ctl_sigla_saida.Text.ToUpper() != this.UnVenda.ToUpper())
                {
                    MessageBox.Show("A Sigla da Unidade de Compra de Conversão está diferente da Unidade de Venda !\nSigla de Conversão de Entrada:" + this.ctl_sigla_saida.Text + "\nSigla de Venda:" + this.UnVenda, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // Puts the sale unit back and returns focus, so the user cannot leave a sigla
                    // that differs from it.
                    this.ctl_sigla_saida.Text = this.UnVenda;
                    this.ctl_sigla_saida.Focus();
                }
                else
                {
                    // With a factor of 1 both siglas must be equal; with any other factor they
                    // must differ. For example, "CX" with factor 12 and "UN" passes.
                    if (this.txtQtdeEmb.Value == Convert.ToDecimal(1))
                    {
                        if (this.ctl_sigla_entrada.Text != this.ctl_sigla_saida.Text)
                        {
                            MessageBox.Show("Unidade de Medida tem que ser igual se o fator de conversão for 1!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            this.LimpaDadosUnidade();
                            this.ctl_sigla_entrada.Focus();
                            return;
                        }
                    }
                    else if (this.ctl_sigla_entrada.Text == this.ctl_sigla_saida.Text)
                    {
                        MessageBox.Show("Unidade de Medida não pode ser igual se o fator de conversão for maior 1!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.LimpaDadosUnidade();
                        this.ctl_sigla_entrada.Focus();
                        return;
                    }
                    // The lookup needs both siglas and a positive factor; otherwise nothing
                    // happens.
                    if (((this.ctl_sigla_entrada.Text != "") && (this.ctl_sigla_saida.Text != "")) && (this.txtQtdeEmb.Value > Convert.ToDecimal(0)))
                    {
                        this.LocalizaUnidadeMedida(this.ctl_sigla_entrada.Text, this.ctl_sigla_saida.Text, this.txtQtdeEmb.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the unit with these two siglas and this factor and puts its id in txtUnidade,
        /// which makes txtUnidade_TextChanged load it. When none exists, it offers to register one
        /// named like "CX C/ 12 UN", and clears the unit fields if the user declines.
        /// </summary>
        private void LocalizaUnidadeMedida(string SiglaEntrada, string SiglaSaida, decimal QtdeEmb)
        {
            try
            {
                using (SqlConnection conexao = new DB.ConexaoSql().Open())
                {
                    DAO.UnidadeMedidaDAO unidadeMedidaDAO = new DAO.UnidadeMedidaDAO(conexao);
                    POJOS.UnidadeMedida unidadeMedida = null;
                    unidadeMedida = unidadeMedidaDAO.LocalizaUnidadeMedida(SiglaEntrada, SiglaSaida, QtdeEmb);
                    if (unidadeMedida != null)
                    {
                        // Setting the id here starts CarregaUnidade(string), which rewrites the
                        // siglas and the factor from the stored record.
                        this.txtUnidade.Text = unidadeMedida.unidade_medida_id.ToString();
                    }
                    else
                    {
                        string text = "";
                        text = SiglaEntrada + " C/ " + QtdeEmb.ToString() + " " + SiglaSaida;
                        if (MessageBox.Show(" Unidade " + text + " não existe!\n Deseja cadastrar? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                        {
                            this.CadastrarUnidade(text, SiglaEntrada, SiglaSaida, QtdeEmb);
                        }
                        else
                        {
                            this.LimpaDadosUnidade();
                        }
                    }
                }

            }
            catch (Exception exception)
            {
                // The log label names CarregaUnidade although the error comes from this method.
                UteisForms.ArquivoLogErros("FrmNfEntradaItens", "CarregaUnidade  ", exception.Message);
                MessageBox.Show(exception.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Resets the unit fields to an empty id with a factor of 1. Clearing txtUnidade fires its
        /// TextChanged, but the empty-text guard skips the lookup.
        /// </summary>
        private void LimpaDadosUnidade()
        {
            this.txtUnidade.Text = "";
            this.ctl_sigla_entrada.Text = "";
            this.ctl_sigla_saida.Text = "";
            this.txtQtdeEmb.Text = "1";
        }

        /// <summary>
        /// Inserts a new unit whose entry factor is QtdeEmb, whose exit factor is 1 and whose
        /// operator is "*", and then shows the new id so the unit fields reload. Errors are passed
        /// to GeraMsgException and thrown again to the caller, LocalizaUnidadeMedida, whose catch
        /// logs and shows them.
        /// </summary>
        private void CadastrarUnidade(string Descricao, string SiglaEntrada, string SiglaSaida, decimal QtdeEmb)
        {
            try
            {
                DB.ConexaoSql sql = new DB.ConexaoSql();
                using (SqlConnection conexao = sql.Open())
                {
                    DAO.UnidadeMedidaDAO unidadeMedidaDAO = new DAO.UnidadeMedidaDAO(conexao);
                    POJOS.UnidadeMedida unidadeMedida = new POJOS.UnidadeMedida
                    {
                        nome_unidade_medida = Descricao,
                        descricao_unidade_medida = SiglaSaida,
                        fator_conversao_entrada = QtdeEmb,
                        fator_conversao_saida = Convert.ToDecimal(1),
                        sigla_entrada = SiglaEntrada,
                        sigla_saida = SiglaSaida,
                        operador = "*",
                        venda_fracionada = "S",
                        usuario_cadastro_id = POJOS.ConfigRetaguarda.IdUsuario
                    };
                    // The id is read from the object right after this call, so the insert must
                    // fill unidade_medida_id for the id shown to be right.
                    unidadeMedidaDAO.InserirRegistro(unidadeMedida);
                    // Clearing first ensures the next assignment changes the Text, so TextChanged
                    // fires and CarregaUnidade(string) runs even when the id matches the previous
                    // one.
                    this.txtUnidade.Text = "";
                    this.txtUnidade.Text = unidadeMedida.unidade_medida_id.ToString();
                }
                // Closes through the ConexaoSql wrapper as well, after the using block has already
                // disposed the connection.
                sql.Close();
            }
            catch (Exception exception)
            {
                DAO.MsgErroException.GeraMsgException("Metodo : UnidadeMedidaBll.SalvarRegistro\n Erro :" + exception.Message);
                throw exception;
            }
        }

        /// <summary>
        /// F2 on the entry sigla opens the unit search.
        /// </summary>
        private void ctl_sigla_entrada_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                this.CarregaUnidade();
            }
        }

        /// <summary>
        /// Lists every unit except id 0 in a five-column search dialog. It then writes the picked
        /// id into txtUnidade, whose TextChanged handler fills the siglas and the factor.
        /// </summary>
        private void CarregaUnidade()
        {
            string consulta = "SELECT unidade_medida_id , nome_unidade_medida , sigla_entrada , fator_conversao_entrada , sigla_saida " +
                "  FROM unidade_medida (NOLOCK)WHERE unidade_medida_id NOT IN(0) ";
            // Keys are grid captions and values are the column names read back; they must match
            // the captions given to the column formats below.
            Hashtable tabelaDeRetorno = new Hashtable();
            tabelaDeRetorno.Add("Id. Unidade", "unidade_medida_id");
            tabelaDeRetorno.Add("Descrição", "nome_unidade_medida");
            tabelaDeRetorno.Add("Sigla Entrada", "sigla_entrada");
            tabelaDeRetorno.Add("Fator de Conversão", "fator_conversao_entrada");
            tabelaDeRetorno.Add("Sigla Saída", "sigla_saida");
            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Id. Unidade";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "60";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "X";
            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);
            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Descrição";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "150";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);
            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Sigla Entrada";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "100";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);
            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Fator de Conversão";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "100";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);
            this.formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            this.formataColunaDataGridPesquisa.NomeColuna = "Sigla Saída";
            this.formataColunaDataGridPesquisa.TamanhoColuna = "100";
            this.formataColunaDataGridPesquisa.FormatoColuna = "";
            this.formataColunaDataGridPesquisa.InvisivelColuna = "";
            this.formataColunaDataGridPesquisa.TravarColuna = "";
            this.formataColunaDataGridPesquisa.AlinharColuna = "";
            this.al_colunasPesquisa.Add(this.formataColunaDataGridPesquisa);
            // The entry sigla already typed is passed as the starting search text, matched against
            // the description column.
            new FrmPesquisaPadrao("FrmNfEntradaItens", "detalhe", tabelaDeRetorno, this.ctl_sigla_entrada.Text, "Descrição", "nome_unidade_medida", this.al_colunasPesquisa, consulta, "Descrição", "nome_unidade_medida", 0, "R", "", true).ShowDialog();
            this.txtUnidade.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            this.ctl_sigla_entrada.Focus();
        }

        /// <summary>
        /// Each Leave handler below shows its amount as a percentage of the item total through
        /// calculaPercentual, with the total as the first argument.
        /// </summary>
        private void txtValorIpi_Leave(object sender, EventArgs e)
        {
            this.txtIpi.Text = UteisForms.calculaPercentual(this.txtTotal.Value, this.txtValorIpi.Value).ToString();
        }

        private void txtValorFrete_Leave(object sender, EventArgs e)
        {
            this.txtFrete.Text = UteisForms.calculaPercentual(this.txtTotal.Value, this.txtValorFrete.Value).ToString();
        }

        private void txtValorDespesas_Leave(object sender, EventArgs e)
        {
            this.txtDespesas.Text = UteisForms.calculaPercentual(this.txtTotal.Value, this.txtValorDespesas.Value).ToString();
            // Other expenses also feed the partial advance of tax, so it is recalculated here.
            this.CalcularAntecipacaoParcial();
        }

        private void txtValorSeguro_Leave(object sender, EventArgs e)
        {
            this.txtSeguro.Text = UteisForms.calculaPercentual(this.txtTotal.Value, this.txtValorSeguro.Value).ToString();
        }

        private void txtValorDespFinanceira_Leave(object sender, EventArgs e)
        {
            this.txtPerDespFinanceira.Text = UteisForms.calculaPercentual(this.txtTotal.Value, this.txtValorDespFinanceira.Value).ToString();
        }

        /// <summary>
        /// The estorned ICMS is always recalculated. The ICMS base is rebuilt only while the ICMS
        /// credit box is editable, so a base that was fixed is not overwritten.
        /// </summary>
        private void txtRedBaseCalculo_Leave(object sender, EventArgs e)
        {
            this.CalcularICMSEstornado();
            if (this.txtIcmsCredito.ReadOnly == false)
            {
                this.CalculaBaseICMS();
            }
        }

        /// <summary>
        /// Builds the ICMS base from the item total plus freight, insurance, IPI and other
        /// expenses, but only for CST 000, 020, 070 or 520. For any other CST the base is written
        /// as 0. Each add-on whose flag is "N" is taken back out, and then the base-reduction
        /// percentage is applied.
        /// </summary>
        private void CalculaBaseICMS()
        {
            decimal num = new decimal(0);
            decimal num2 = new decimal(0);
            if ((((this.txtCst.Text == "000") || (this.txtCst.Text == "020")) || (this.txtCst.Text == "070")) || (this.txtCst.Text == "520"))
            {
                // All add-ons are summed first, and the flags then subtract the ones that stay out
                // of the base.
                num2 = ((this.txtTotal.Value + this.txtValorFrete.Value) + this.txtValorSeguro.Value) + this.txtValorIpi.Value + this.txtValorDespesas.Value;
                if (this.IpiNaoBc == "N")
                {
                    num2 -= this.txtValorIpi.Value;
                }
                if (this.FreteNaoBc == "N")
                {
                    num2 -= this.txtValorFrete.Value;
                }
                if (this.SeguroNaoBc == "N")
                {
                    num2 -= this.txtValorSeguro.Value;
                }
                if (this.DespesasNaoBC == "N")
                {
                    num2 -= this.txtValorDespesas.Value;
                }
            }
            if (this.txtRedBaseCalculo.Value > Convert.ToDecimal(0))
            {
                // Example: total 1000, freight 50 and IPI 100 with IpiNaoBc "N" give 1050. A 10%
                // reduction then gives 1050 - 105 = 945.
                num = num2 - ((num2 * this.txtRedBaseCalculo.Value) / 100M);
                this.txtBaseIcms.Text = num.ToString();
            }
            else
            {
                this.txtBaseIcms.Text = num2.ToString();
            }
        }

        /// <summary>
        /// Leaving the barcode box looks the product up.
        /// </summary>
        private void ctl_ean_Leave(object sender, EventArgs e)
        {
            this.PesquisaEan();
        }

        /// <summary>
        /// Pads the barcode to 14 digits with leading zeros, so "789123" becomes "00000000789123".
        /// It first tries RetornaProdutoId and, when that returns -1, searches products by
        /// ean_principal for the current company. Inactive products are reported and not filled in;
        /// unknown ones are reported and focus returns to the box.
        /// </summary>
        private void PesquisaEan()
        {
            if (this.ctl_ean.Text != "")
            {
                // The padded code is written back so that the box shows what was searched.
                this.ctl_ean.Text = this.ctl_ean.Text.PadLeft(14, '0');
                try
                {
                    string ean_principal = this.ctl_ean.Text.PadLeft(14, '0');
                    string id = UteisForms.RetornaProdutoId(ean_principal).ToString();
                    if (id != "-1")
                    {
                        this.txtCodProduto.Text = id;
                    }
                    else
                    {
                        POJOS.Produto produto = null;
                        produto = produtoBll.LocalizarRegistro(ean_principal, "ean_principal", UteisEmpresa.IdEmpresa, false);
                        if (produto != null)
                        {
                            if (produto.inativo == "S")
                            {
                                // An inactive product only gets this warning; the product code
                                // stays as it was.
                                MessageBox.Show("PRODUTO INATIVO !", " A T E N Ç Ã O  ", MessageBoxButtons.OK, MessageBoxIcon.Question);
                            }
                            else
                            {
                                this.txtCodProduto.Text = produto.produto_id.ToString();
                            }
                        }
                        else
                        {
                            MessageBox.Show("Produto não cadastrado !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            this.ctl_ean.Focus();
                        }
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Accepts only digits, comma and backspace; any other key is swallowed.
        /// </summary>
        private void txtCfop_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((!char.IsDigit(e.KeyChar) && (e.KeyChar != ',')) && (e.KeyChar != '\b'))
            {
                e.Handled = true;
            }
        }

        private void ctl_ean_KeyDown(object sender, KeyEventArgs e)
        {
            // The product search opens only with an empty barcode and when ConsolidaEstoque is
            // "N".
            if (((e.KeyCode == Keys.F2) && (this.ctl_ean.Text == "")) && (this.ConsolidaEstoque == "N"))
            {
                this.carregaPesquisaProduto();
            }
        }

        /// <summary>
        /// A new suggested price recomputes the gross margin before the two profit margins.
        /// </summary>
        private void txtPrecoVendaSugerido_TextChanged(object sender, EventArgs e)
        {
            this.CalcularMargemBruta();
            this.RecalcularMargens();
        }

        private void txtValorSt_Leave(object sender, EventArgs e)
        {
            this.txtSt.Focus();
        }

        /// <summary>
        /// For a product with a grid, Enter opens the grid dialog in mode "E". A non-empty
        /// selection keeps the list and takes its total quantity, and an empty one clears
        /// listaProdutosGrade.
        /// </summary>
        private void txtQuantidade_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Return) && this._produtoGrade)
            {
                FrmProdutoGrade grade = new FrmProdutoGrade(this.txtCodProduto.Text, "E");
                grade.ShowDialog();
                if (grade.lista.Count > 0)
                {
                    this.listaProdutosGrade = grade.lista;
                    this.txtQuantidade.Text = grade.ctl_quantidade.Text;
                }
                else
                {
                    this.listaProdutosGrade = null;
                }
            }
        }

        /// <summary>
        /// Unit credit is the total credit divided by the unit quantity; 120 over 12 gives 10. A
        /// zero quantity, or any other error, copies the total instead.
        /// </summary>
        private void txtTotalCreditos_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.txtTotalCreditos_unitario.Text = (this.txtTotalCreditos.Value / this.txtQtdeUnitaria.Value).ToString();
            }
            catch (Exception)
            {
                this.txtTotalCreditos_unitario.Text = this.txtTotalCreditos.Text;
            }
        }

        /// <summary>
        /// Same rule as the credits above: total debits over unit quantity, with the total copied
        /// when the division fails.
        /// </summary>
        private void txtTotalDebitos_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.txtTotalDebitos_unitario.Text = (this.txtTotalDebitos.Value / this.txtQtdeUnitaria.Value).ToString();
            }
            catch (Exception)
            {
                this.txtTotalDebitos_unitario.Text = this.txtTotalDebitos.Text;
            }
        }

        /// <summary>
        /// A new unit quantity changes both per-unit figures, so both handlers are re-run.
        /// </summary>
        private void txtQtdeUnitaria_TextChanged(object sender, EventArgs e)
        {
            this.txtTotalCreditos_TextChanged(null, null);
            this.txtTotalDebitos_TextChanged(null, null);
        }

        /// <summary>
        /// The ICMS ST amount changes the ST percentage, the total debits, the per-unit figures and
        /// the net cost. The order matters: debits are written before the unit handlers divide
        /// them, and net cost comes last.
        /// </summary>
        private void txtValorIcmsSt_Leave(object sender, EventArgs e)
        {
            this.txtSt.Text = UteisForms.calculaPorcentagemMVA(this.txtValorIcmsSt.Value, this.txtTotal.Value).ToString();
            this.txtTotalDebitos.Text = this.calculaDebito().ToString();
            this.txtTotalCreditos_TextChanged(null, null);
            this.txtTotalDebitos_TextChanged(null, null);
            this.custoLiquido();
        }

        /// <summary>
        /// Runs the same sequence as the ICMS ST handler, so a bonus amount refreshes debits,
        /// per-unit figures and net cost in the same order.
        /// </summary>
        private void txtValorBonificacao_Leave(object sender, EventArgs e)
        {
            this.txtSt.Text = UteisForms.calculaPorcentagemMVA(this.txtValorIcmsSt.Value, this.txtTotal.Value).ToString();
            this.txtTotalDebitos.Text = this.calculaDebito().ToString();
            this.txtTotalCreditos_TextChanged(null, null);
            this.txtTotalDebitos_TextChanged(null, null);
            this.custoLiquido();
        }

        /// <summary>
        /// A discounted cost changes only the gross margin.
        /// </summary>
        private void txtCustoDesconto_TextChanged(object sender, EventArgs e)
        {
            this.CalcularMargemBruta();
        }

        /// <summary>
        /// The estorned ICMS amount is the ICMS base at the typed rate. It feeds the total debits,
        /// which then change the net cost.
        /// </summary>
        private void clt_aliquota_icms_estornado_TextChanged(object sender, EventArgs e)
        {
            this.ctl_valor_icms_estornado.Text = UteisForms.calculaValor(this.txtBaseIcms.Value, this.ctl_aliquota_icms_estornado.Value).ToString();
            this.txtTotalDebitos.Text = this.calculaDebito().ToString();
            this.custoLiquido();
        }

        /// <summary>
        /// Each edit of the base reduction recalculates estorned ICMS and net cost right away. The
        /// ICMS base itself waits for Leave.
        /// </summary>
        private void txtRedBaseCalculo_TextChanged(object sender, EventArgs e)
        {
            this.CalcularICMSEstornado();
            this.custoLiquido();
        }

        /// <summary>
        /// Standard form cleanup: the designer's components are disposed only on an explicit
        /// dispose, and then the base Form is released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
