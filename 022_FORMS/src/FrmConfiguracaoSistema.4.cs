/*
 * Holds the settings-screen logic for the current company. It saves one named parameter, pushes
 * the tax and cost rates on screen into product cost data and into a PIS/COFINS type record, fills
 * the lookup combo boxes, rebuilds the numbered table list, and resolves default products and
 * pizza menu entries from an id, a padded EAN or a search dialog. Each database step opens its own
 * SqlConnection through ConexaoSql inside a using block, and most steps are scoped by
 * UteisEmpresa.IdEmpresa. The product and pizza lookups share one pattern: a one-letter Tipo picks
 * which trio of id, name and EAN boxes is read and written. After a search dialog closes, its
 * choice is read back from ConfiguracaoSistema.CodigoSelecionado.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using UTEIS;
using DAO;
using System.Data.SqlClient;
using POJOS;
using BLL;
using DB;
using System.Web.Services;


namespace FORMS
{
    public partial class FrmConfiguracaoSistema : Form
    {
        #region Metodos e Funcoes
        /// <summary>
        /// Saves one parameter/value pair for the current company through
        /// ConfiguracaoSistemaDAO.AtualizarRegistro. A failure while opening the connection or
        /// during the update ends in the outer catch and is shown as " Erro :: " plus the message.
        /// No exception reaches the caller.
        /// </summary>
        private void Atualiza(string Parametro, string ValorParametro)
        {
            try
            {
                // The ConexaoSql instance is kept in a local so the same object that opened the
                // connection can be closed below. The using block still disposes the SqlConnection
                // if the update throws.
                ConexaoSql conecta = new ConexaoSql();
                using (SqlConnection conexao = conecta.Open())
                {
                    ConfiguracaoSistemaDAO aqConfDAO = new ConfiguracaoSistemaDAO(conexao);
                    ConfiguracaoSistema aqConf = new ConfiguracaoSistema();
                    try
                    {
                        aqConf.Parametro = Parametro;
                        aqConf.ValorParametro = ValorParametro;
                        // The current company id goes along with the name and value, so the DAO
                        // receives the company the parameter belongs to as well as the pair
                        // itself.
                        aqConf.IdEmpresa = UteisEmpresa.IdEmpresa;
                        aqConfDAO.AtualizarRegistro(aqConf);                      
                     
                    }
                    catch (Exception)
                    {
                        // A bare throw keeps the original stack trace and passes the error to the
                        // outer catch, which shows it. In that case the Close call below is
                        // skipped and only the using block's disposal runs.
                        throw;
                    }                  
                    conecta.Close();
                }           

            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }
        /// <summary>
        /// Disposing the form closes it and releases its controls.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            Dispose();           
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the eight rate controls and the current company id into one ProdutoCusto and
        /// hands it to ProdutoDAO.AtualizaSimplesDespOperacionalImpRenda in a single call. No
        /// produto_id is set on the object, unlike atualizaPisCofins, which targets one product.
        /// </summary>
        private void AplicarConfig()
        {
            // The wait cursor is reset on both paths: before the confirmation on success, and in
            // the catch on failure. Either way the cursor is back to normal before a message box
            // appears.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The connection is opened inline without keeping the ConexaoSql object, so
                // closing relies only on the using block disposing the SqlConnection.
                using (SqlConnection conexao = new ConexaoSql().Open())
                {
                    ProdutoCusto ProCusto = new ProdutoCusto();
                    ProdutoDAO produtoDao = new ProdutoDAO(conexao);

                    // Each rate is taken from the matching control's Value as it stands at the
                    // moment of the click. Nothing is validated here, so zero or any other value
                    // on screen is sent unchanged.
                    ProCusto.despesa_operacional = txtDespesaOperacional.Value;
                    ProCusto.ir_debito = txtIr.Value;
                    ProCusto.cs_debito = txtContribuicaoSocial.Value;
                    ProCusto.simples_nacional = txtSimplesNacional.Value;
                    ProCusto.pis_credito = txtPisCredito.Value;
                    ProCusto.pis_debito = txtPisDebito.Value;
                    ProCusto.cofins_credito = txtCofinsCredito.Value;
                    ProCusto.cofins_debito = txtCofinsDebito.Value;
                    // empresa_id is the only key placed on this object, and it comes from the
                    // company selected in UteisEmpresa.
                    ProCusto.empresa_id = UteisEmpresa.IdEmpresa;
                    produtoDao.AtualizaSimplesDespOperacionalImpRenda(ProCusto);

                    this.Cursor = Cursors.Default;
                    MessageBox.Show("Configurações aplicadas com sucesso!");

                }

            }
            catch (Exception ex)
            {
                // ex.ToString() shows the exception type, message and stack trace, which is more
                // detail than the " Erro :: " messages used elsewhere in this form.
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.ToString());
            }


        }

        /// <summary>
        /// Per-product counterpart of AplicarConfig. It sends the same PIS and COFINS credit and
        /// debit rates plus ir_debito and cs_debito to ProdutoDAO.AtualizaPisCofins, with
        /// produto_id set from IdProduto. It leaves out the company id, simples_nacional and
        /// despesa_operacional. Errors are reported in a message box, as in Atualiza.
        /// </summary>
        private void atualizaPisCofins(int IdProduto)
        {
            try
            {

                ConexaoSql conecta = new ConexaoSql();
                using (SqlConnection conexao = conecta.Open())
                {
                    ProdutoDAO prodDao = new ProdutoDAO(conexao);
                    ProdutoCusto centroDST = new ProdutoCusto();
                    try
                    {
                        /// pis/cofins
                        centroDST.produto_id = IdProduto;
                        centroDST.pis_credito = txtPisCredito.Value;
                        centroDST.cofins_credito = txtCofinsCredito.Value;
                        centroDST.pis_debito = txtPisDebito.Value;
                        centroDST.cofins_debito = txtCofinsDebito.Value;
                        centroDST.ir_debito = txtIr.Value;
                        centroDST.cs_debito = txtContribuicaoSocial.Value;
                        prodDao.AtualizaPisCofins(centroDST);

                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    conecta.Close();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }
        /// <summary>
        /// Rewrites the PIS/COFINS type record with the fixed id 1, named TRIBUTADO, from the four
        /// rate boxes. It picks the entry and exit CST codes from whether the COFINS credit and
        /// debit rates are above zero, and stamps the record with the date and time returned by
        /// UteisForms. No other type id is touched.
        /// </summary>
        private void AtualizaPISCOFINS()
        {
            try
            {
                // Guard: a COFINS debit rate equal to the parsed "0,65" is refused with a message
                // before any connection is opened. Convert.ToDecimal parses the string with the
                // current culture, so the value compared against depends on which character that
                // culture uses as the decimal separator.
                if (txtCofinsDebito.Value == Convert.ToDecimal("0,65"))
                {
                    MessageBox.Show(" Erro : Aliquota do COFINS inválida !");
                    return;
                }

                ConexaoSql conecta = new ConexaoSql();
                using (SqlConnection conexao = conecta.Open())
                {
                    TipoPisCofinsDAO pisDao = new TipoPisCofinsDAO(conexao);
                    TipoPisCofins centroDST = new TipoPisCofins();
                    try
                    {

                        // codigo 1  - cofins tributado
                        centroDST.tipo_piscofins_id = 1;
                        // Debit rates go to aliq_cofins and aliq_pis, and credit rates go to the
                        // matching _credito fields, each read straight from the screen.
                        centroDST.aliq_cofins = txtCofinsDebito.Value;
                        centroDST.aliq_cofins_credito = txtCofinsCredito.Value;
                        centroDST.aliq_pis = txtPisDebito.Value;
                        centroDST.aliq_pis_credito = txtPisCredito.Value;
                        centroDST.nome_tipo = "TRIBUTADO";

                        // The entry code follows the COFINS credit rate. A credit of 7,6 gives
                        // cst_entrada 11, while 0 or a negative value gives 26.
                        if (txtCofinsCredito.Value > 0)
                        {
                            centroDST.cst_entrada = 11;
                        }
                        else
                        {
                            centroDST.cst_entrada = 26;
                        }

                        // The exit code follows the COFINS debit rate the same way: 3 gives
                        // cst_saida 1 and 0 gives 7. The two checks are independent, so credit 0
                        // with debit 3 yields 26 and 1.
                        if (txtCofinsDebito.Value > 0 )
                        {
                            centroDST.cst_saida = 1;
                        }
                        else
                        {
                            centroDST.cst_saida = 7;
                        }


                        // Each of the four date and time fields gets its own call to DataServidor
                        // or HoraServidor, so the values come from four separate reads.
                        centroDST.data_ultima_alteracao = UteisForms.DataServidor();
                        centroDST.data_tabela_sped = UteisForms.DataServidor();
                        centroDST.hora_tabela_sped = UteisForms.HoraServidor();
                        centroDST.hora_ultima_alteracao = UteisForms.HoraServidor();
                        pisDao.AtualizarRegistro(centroDST);
                    
                       

                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    conecta.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        private void btnAplicarImpostoFederal_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Asks for confirmation first, and AplicarConfig runs only on Yes. The follow-up warning
        /// about recalculating cost is shown after AplicarConfig returns, whether it succeeded or
        /// showed an error, because AplicarConfig catches its own exceptions.
        /// </summary>
        private void btnAplicar_Click(object sender, EventArgs e)
        {

            if (MessageBox.Show("Deseja Aplicar os parametros para todos os produtos? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                AplicarConfig();
                MessageBox.Show("É necessário refazer o cálculo do Custo Liquido/Final quando executar essa operação ! ", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }              
        }
        private void txtResolucaoFrente_TextChanged(object sender, EventArgs e)
        {
        }

        private void btnPlanoContas_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Fills the lookup combos by passing a query, the control and its value and display column
        /// names to UteisForms.carregaCombo. The control it returns is stored back into the field.
        /// Lists that must start with nothing chosen get SelectedIndex = -1 right after loading,
        /// since a bound ComboBox normally selects its first row when its data source is set.
        /// </summary>
        private void carregaCombo()
        {
            ctl_departamento_id = UteisForms.carregaCombo(" SELECT departamento_id , nome_departamento FROM departamento (NOLOCK) ", ctl_departamento_id, "departamento_id", "nome_departamento");
            ctl_tipo_documento_id = UteisForms.carregaCombo(" SELECT tipo_documento_id , nome_tipo_documento   FROM tipo_documento (NOLOCK) ", ctl_tipo_documento_id, "tipo_documento_id", "nome_tipo_documento");
            ctl_centro_receita_id = UteisForms.carregaCombo(" select  centro_receita_id , nome_centro_receita from centro_receita (NOLOCK) ", ctl_centro_receita_id, "centro_receita_id", "nome_centro_receita");
            // Account lists include only rows with inativo = 'N' and are ordered by
            // descricao_conta. The same query feeds the general, CMV and cash-check account
            // combos, and each is loaded with its own call.
            ctl_plano_conta_id = UteisForms.carregaCombo(" SELECT plano_conta_id, descricao_conta  FROM plano_conta (NOLOCK) WHERE inativo = 'N' order by descricao_conta", ctl_plano_conta_id, "plano_conta_id", "descricao_conta");

            ctl_plano_contas_cmv = UteisForms.carregaCombo(" SELECT plano_conta_id, descricao_conta  FROM plano_conta (NOLOCK) WHERE inativo = 'N' order by descricao_conta", ctl_plano_contas_cmv, "plano_conta_id", "descricao_conta");

            /// conferencia de caixa

            ctl_plano_conta_conferenciacaixa = UteisForms.carregaCombo(" SELECT plano_conta_id, descricao_conta  FROM plano_conta (NOLOCK) WHERE inativo = 'N'  order by descricao_conta", ctl_plano_conta_conferenciacaixa, "plano_conta_id", "descricao_conta");           
            ctl_centro_receita_conferenciacaixa = UteisForms.carregaCombo(" select  centro_receita_id , nome_centro_receita from centro_receita (NOLOCK) ", ctl_centro_receita_conferenciacaixa, "centro_receita_id", "nome_centro_receita");


            /// contas sped inventario

            ctl_contas_sped_inventario_id = UteisForms.carregaCombo("SELECT plano_conta_contabil_id , cod_cta + ' - ' + nome_cta as nome_cta  FROM plano_conta_contabil (NOLOCK) ", ctl_contas_sped_inventario_id, "plano_conta_contabil_id", "nome_cta");
            // The display text is built in SQL as cod_cta + ' - ' + nome_cta and aliased to
            // nome_cta, so it matches the display column passed in. SelectedValue is then set to
            // -1, the same reset button3 applies.
            ctl_contas_sped_inventario_id.SelectedValue = -1;        

            // Bank account id 0 is excluded from this list.
            ctl_conta_bancaria_conferenciacaixa = UteisForms.carregaCombo("SELECT conta_bancaria_id, numero_conta  FROM conta_bancaria (NOLOCK) where conta_bancaria_id <> 0  ", ctl_conta_bancaria_conferenciacaixa, "conta_bancaria_id", "numero_conta");


            // Payment forms whose destino is '3' are left out.
            ctl_forma_pagamento_id = UteisForms.carregaCombo(" SELECT forma_pagamento_id , nome_forma_pagamento  FROM forma_pagamento (NOLOCK) WHERE destino <> '3' ", ctl_forma_pagamento_id, "forma_pagamento_id", "nome_forma_pagamento");
            ctl_forma_pagamento_id.SelectedIndex = -1;

            // Only bank accounts of the current company are listed, because the id is appended to
            // the SQL text. For example, company 5 ends the query with WHERE empresa_id = 5.
            ctl_conta_bancaria_id_boleto = UteisForms.carregaCombo(" SELECT conta_bancaria_id , numero_conta   FROM conta_bancaria (NOLOCK)  WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString(), ctl_conta_bancaria_id_boleto, "conta_bancaria_id", "numero_conta");
            ctl_conta_bancaria_id_boleto.SelectedIndex = -1;

            ctl_local_pagamento_id_boleto = UteisForms.carregaCombo(" SELECT local_pagamento_id , nome_local_pagamento  FROM local_pagamento (NOLOCK) ", ctl_local_pagamento_id_boleto, "local_pagamento_id", "nome_local_pagamento");
            ctl_local_pagamento_id_boleto.SelectedIndex = -1;

            // combo baixa de insumos

            ctl_natureza_operacao_baixa_insumos = UteisForms.carregaCombo(" SELECT natureza_operacao_id , nome_natureza FROM natureza_operacao (NOLOCK) ", ctl_natureza_operacao_baixa_insumos, "natureza_operacao_id", "nome_natureza");
            ctl_natureza_operacao_baixa_insumos.SelectedIndex = -1;

            // This combo runs the same query as the one above but is loaded separately, so each
            // keeps its own list and selection.
            ctl_natureza_operacao_entrada_producao = UteisForms.carregaCombo(" SELECT natureza_operacao_id , nome_natureza FROM natureza_operacao (NOLOCK) ", ctl_natureza_operacao_entrada_producao, "natureza_operacao_id", "nome_natureza");
            ctl_natureza_operacao_entrada_producao.SelectedIndex = -1;


        }

        #endregion

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

       

        /// <summary>
        /// Left-pads the store id with zeros to eight characters. For example, "123" becomes
        /// "00000123", while text already eight or more characters long is left as is.
        /// </summary>
        private void txtIdLoja_Leave(object sender, EventArgs e)
        {
           
            txtIdLoja.Text = txtIdLoja.Text.PadLeft(8, '0');

        }

       

        /// <summary>
        /// Enter moves focus to the next control and Shift+Enter to the previous one, counting only
        /// tab-stop controls, including nested ones, and wrapping at the ends. A form-level KeyDown
        /// receives keys from child controls only when KeyPreview is on.
        /// </summary>
        private void FrmConfiguracaoSistema_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                 SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
        }

        /// <summary>
        /// Clears the SPED inventory account choice with the same -1 used when that combo is
        /// loaded.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            ctl_contas_sped_inventario_id.SelectedValue = -1;
        }

        private void tabGeral_Click(object sender, EventArgs e)
        {

        }

       
       

        /// <summary>
        /// Rebuilds the table list when the quantity box is non-empty and parses to more than zero.
        /// The &amp;&amp; stops Convert.ToInt32 from running on empty text.
        /// </summary>
        private void btnCriarMesa_Click(object sender, EventArgs e)
        {
            if(ctl_quantidade_mesas.Text != "" &&  Convert.ToInt32(ctl_quantidade_mesas.Text) > 0)
            {
                // Order: delete every table, reseed the mesa identity to 0, then insert 1..N.
                // Reseeding after the delete lets new identity values count up again from the
                // reseed point on an emptied table. ApagaMesas shows and absorbs its own errors,
                // so the reseed and the inserts still follow a failed delete.
                ApagaMesas();
                UteisDB.ExecutaComandoSQl("DBCC CHECKIDENT ('mesa', RESEED, 0)");
                CriarMesas();
            }

        }

        /// <summary>
        /// Deletes every row through MesaDAO.ExcluirTodasMesas on a connection of its own. Any
        /// error is shown in full, then swallowed.
        /// </summary>
        private void ApagaMesas()
        {
            try
            {
                using (SqlConnection conexao = new ConexaoSql().Open())
                {
                    MesaDAO mesa = new MesaDAO(conexao);
                    mesa.ExcluirTodasMesas();
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Inserts one table per number from 1 to the quantity and names each by its number, so 3
        /// gives tables "1", "2" and "3". Each gets setor_id 0, status_mesa "L", mesa_criada "N",
        /// tipo "M", zero minimum, service fee and couvert, and the current user as creator. The
        /// quantity text is parsed again on every loop check.
        /// </summary>
        private void CriarMesas()
        {
            for (int i = 1; i <= Convert.ToInt32(ctl_quantidade_mesas.Text); i++)
            {
                this.Cursor = Cursors.WaitCursor;
                // Each insert has its own connection and try, so a failing insert is reported and
                // the loop goes on with the next number. The success message after the loop is
                // shown in every case.
                try
                {
                    using (SqlConnection conexao = new ConexaoSql().Open())
                    {
                        Mesa mesa = new Mesa();
                        MesaDAO mesaDAO = new MesaDAO(conexao);
                        mesa.setor_id = 0;
                        mesa.nome_mesa = Convert.ToString(i);
                        mesa.status_mesa = "L";
                        mesa.mesa_criada = "N";
                        mesa.consumacao_minina = 0;
                        mesa.taxa_servico = 0;
                        mesa.couvert = 0;
                        mesa.atendimento_balcao = "N";
                        mesa.tipo = "M";
                        mesa.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                        mesaDAO.InserirRegistro(mesa, null);
                    }
                }
                catch (Exception ex)
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(ex.ToString());
                }
            }
            MessageBox.Show("Mesas criadas com sucesso!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Drops any typed character other than a digit, a comma or Backspace by marking the key as
        /// handled. Only keystrokes pass through this filter.
        /// </summary>
        private void ctl_quantidade_mesas_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }

        #region "Modulo configuração de produtos padrao"

        /// <summary>
        /// Runs the lookup for slot T whenever the id box gets non-empty text. Clearing the box
        /// triggers nothing, so the name and EAN keep their last values.
        /// </summary>
        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_produto_id_telecominicacao.Text != "")
            {
                LocalizarRegistro("T");
            }
        }

        /// <summary>
        /// Resolves the id in the box chosen by Tipo (T, A or E) through
        /// produtoBll.LocalizarRegistro for the current company. If a product comes back, it fills
        /// that slot's name and EAN boxes. For any other Tipo the id stays empty and nothing is
        /// written. A missing product changes nothing, and lookup errors appear in a message box.
        /// </summary>
        private void LocalizarRegistro(string Tipo)
        {
            try
            {
                string id = "";
                if (Tipo == "T")
                {
                    id = ctl_produto_id_telecominicacao.Text;
                }

                if (Tipo == "A")
                {
                    id = ctl_produto_id_agua.Text;
                }
                if (Tipo == "E")
                {
                    id = ctl_produto_id_energia.Text;
                }

                Produto produto = null;
                // produtoBll is a form-level object shared with PesquisaEan, whereas the pizza
                // lookups call ProdutoDAO on a connection they open themselves.
                produto = produtoBll.LocalizarRegistro(id, "produto_id", UteisEmpresa.IdEmpresa, false);
                if (produto != null)
                {
                    if (Tipo == "T")
                    {
                        ctl_nome_produto_telecomunicacao.Text = produto.nome_produto;
                        // Writing the EAN here skips the 14-digit padding, which runs only when
                        // the EAN box is left.
                        ctl_ean_telecomunicacao.Text = produto.ean_principal;
                    }

                    if (Tipo == "A")
                    {
                        ctl_nome_produto_agua.Text = produto.nome_produto;
                        ctl_ean_agua.Text = produto.ean_principal;
                    }
                    if (Tipo == "E")
                    {
                        ctl_nome_produto_energia.Text = produto.nome_produto;
                        ctl_ean_energia.Text = produto.ean_principal;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_ean_telecomunicacao_Leave(object sender, EventArgs e)
        {
            PesquisaEan("T");
        }

        /// <summary>
        /// For the slot chosen by Tipo, left-pads a non-empty EAN to 14 digits and writes it back.
        /// It then searches ean_principal for the current company and fills the slot's id and name.
        /// For example, "789123" becomes "00000000789123" before the search. An empty box or an
        /// unknown EAN leaves id and name as they were.
        /// </summary>
        private void PesquisaEan(string Tipo)
        {
            if (Tipo == "T")
            {
                if (ctl_ean_telecomunicacao.Text != "")
                {
                    ctl_ean_telecomunicacao.Text = ctl_ean_telecomunicacao.Text.PadLeft(14, '0');
                    try
                    {
                        string ean = ctl_ean_telecomunicacao.Text.PadLeft(14, '0');

                        Produto produto = null;
                        produto = produtoBll.LocalizarRegistro(ean, "ean_principal", UteisEmpresa.IdEmpresa, false);
                        if (produto != null)
                        {
                            // Setting the id text raises that box's TextChanged event, so the
                            // id-based lookup can run again and rewrite the name and EAN from the
                            // same product.
                            ctl_produto_id_telecominicacao.Text = produto.produto_id.ToString();
                            ctl_nome_produto_telecomunicacao.Text = produto.nome_produto;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            if (Tipo == "A")
            {
                if (ctl_ean_agua.Text != "")
                {
                    ctl_ean_agua.Text = ctl_ean_agua.Text.PadLeft(14, '0');
                    try
                    {
                        string ean = ctl_ean_agua.Text.PadLeft(14, '0');

                        Produto produto = null;
                        produto = produtoBll.LocalizarRegistro(ean, "ean_principal", UteisEmpresa.IdEmpresa, false);
                        if (produto != null)
                        {
                            ctl_produto_id_agua.Text = produto.produto_id.ToString();
                            ctl_nome_produto_agua.Text = produto.nome_produto;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            if (Tipo == "E")
            {
                if (ctl_ean_energia.Text != "")
                {
                    ctl_ean_energia.Text = ctl_ean_energia.Text.PadLeft(14, '0');
                    try
                    {
                        string ean = ctl_ean_energia.Text.PadLeft(14, '0');

                        Produto produto = null;
                        produto = produtoBll.LocalizarRegistro(ean, "ean_principal", UteisEmpresa.IdEmpresa, false);
                        if (produto != null)
                        {
                            ctl_produto_id_energia.Text = produto.produto_id.ToString();
                            ctl_nome_produto_energia.Text = produto.nome_produto;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Enter in the name box opens the product search only while the EAN box is empty. With an
        /// EAN present, Enter does nothing here.
        /// </summary>
        private void ctl_nome_produto_telecomunicacao_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_ean_telecomunicacao.Text == "")
                {
                    carregaPesquisaProduto("T");
                }
            }
        }

        /// <summary>
        /// Builds the parameters for the standard search dialog over produto: a label-to-column
        /// map, two column layouts and the base SELECT. It opens the dialog modally for the slot
        /// chosen by Tipo, passing that slot's current name text. Afterwards it copies
        /// ConfiguracaoSistema.CodigoSelecionado into the slot's id box and puts focus back on the
        /// name box.
        /// </summary>
        private void carregaPesquisaProduto(string Tipo)
        {
            // Hashtable.Add throws on a duplicate key, so each label may appear only once.
            Hashtable FormComandos = new Hashtable();

            FormComandos.Add("Código", "produto_id");
            FormComandos.Add("Descrição", "nome_produto");


            FormataColunaDataGrid FormataColuna = null;

            // There are two layouts, in the order of the SELECT columns: an Id column 90 wide with
            // AlinharColuna "X", and a Descrição column 400 wide.
            List<FormataColunaDataGrid> FormataColunas = new List<FormataColunaDataGrid>();

            FormataColuna = new FormataColunaDataGrid();
            FormataColuna.NomeColuna = "Id";
            FormataColuna.TamanhoColuna = "90";
            FormataColuna.FormatoColuna = "";
            FormataColuna.InvisivelColuna = "";
            FormataColuna.TravarColuna = "";
            FormataColuna.AlinharColuna = "X";
            FormataColunas.Add(FormataColuna);

            FormataColuna = new FormataColunaDataGrid();
            FormataColuna.NomeColuna = "Descrição";
            FormataColuna.TamanhoColuna = "400";
            FormataColuna.FormatoColuna = "";
            FormataColuna.InvisivelColuna = "";
            FormataColuna.TravarColuna = "";
            FormataColuna.AlinharColuna = "";
            FormataColunas.Add(FormataColuna);

            string sql = " SELECT produto_id , nome_produto FROM produto  (NOLOCK) ";


            if (Tipo == "T")
            {
                FORMSPADRAO.FrmPesquisaPadrao frmPesq = new FORMSPADRAO.FrmPesquisaPadrao("FrmConfiguracaoSistema", "detalhe", FormComandos, ctl_nome_produto_telecomunicacao.Text, "Código", "produto", FormataColunas, sql, "Produto", "nome_produto", 0, "R", "", true);
                frmPesq.ShowDialog();
                // CodigoSelecionado is read without checking the dialog result, so whatever it
                // holds once ShowDialog returns becomes the id text and raises the id box's
                // TextChanged.
                ctl_produto_id_telecominicacao.Text = ConfiguracaoSistema.CodigoSelecionado;
                ctl_nome_produto_telecomunicacao.Focus();
            }

            if (Tipo == "A")
            {
                FORMSPADRAO.FrmPesquisaPadrao frmPesq = new FORMSPADRAO.FrmPesquisaPadrao("FrmConfiguracaoSistema", "detalhe", FormComandos, ctl_nome_produto_agua.Text, "Código", "produto", FormataColunas, sql, "Produto", "nome_produto", 0, "R", "", true);
                frmPesq.ShowDialog();
                ctl_produto_id_agua.Text = ConfiguracaoSistema.CodigoSelecionado;
                ctl_nome_produto_agua.Focus();
            }

            if (Tipo == "E")
            {
                FORMSPADRAO.FrmPesquisaPadrao frmPesq = new FORMSPADRAO.FrmPesquisaPadrao("FrmConfiguracaoSistema", "detalhe", FormComandos, ctl_nome_produto_energia.Text, "Código", "produto", FormataColunas, sql, "Produto", "nome_produto", 0, "R", "", true);
                frmPesq.ShowDialog();
                ctl_produto_id_energia.Text = ConfiguracaoSistema.CodigoSelecionado;
                ctl_nome_produto_energia.Focus();
            }
        }

        private void ctl_produto_id_agua_TextChanged(object sender, EventArgs e)
        {

            if (ctl_produto_id_agua.Text != "")
            {
                LocalizarRegistro("A");
            }
        }

        private void ctl_ean_agua_Leave(object sender, EventArgs e)
        {
            PesquisaEan("A");
        }

        private void ctl_nome_produto_agua_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_ean_agua.Text == "")
                {
                    carregaPesquisaProduto("A");
                }
            }
        }

        private void ctl_produto_id_energia_TextChanged(object sender, EventArgs e)
        {
            if (ctl_produto_id_energia.Text != "")
            {
                LocalizarRegistro("E");
            }
        }


        private void ctl_ean_energia_Leave(object sender, EventArgs e)
        {
            PesquisaEan("E");
        }

        private void ctl_nome_produto_energia_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_ean_energia.Text == "")
                {
                    carregaPesquisaProduto("E");
                }
            }
        }

        #endregion

        #region "Modulo configuração de pizza"

        /// <summary>
        /// Runs the pizza lookup for size P whenever its id box gets non-empty text.
        /// </summary>
        private void ctl_caradapio_id_pequena_TextChanged(object sender, EventArgs e)
        {
            if (ctl_caradapio_id_pequena.Text != "")
            {
                LocalizarRegistroPizza("P");
            }
        }
        /// <summary>
        /// Same flow as LocalizarRegistro for sizes P, M and G. Here ProdutoDAO.LocalizarRegistro
        /// is called directly with null as its third argument, on a connection opened for this
        /// lookup and disposed when it ends.
        /// </summary>
        private void LocalizarRegistroPizza(string Tipo)
        {
            try
            {
                string id = "";
                if (Tipo == "P")
                {
                    id = ctl_caradapio_id_pequena.Text;
                }

                if (Tipo == "M")
                {
                    id = ctl_caradapio_id_media.Text;
                }
                if (Tipo == "G")
                {
                    id = ctl_caradapio_id_grande.Text;
                }

                using (SqlConnection conexao = new ConexaoSql().Open())
                {
                    ProdutoDAO produtoDAOC = new ProdutoDAO(conexao);
                    Produto Produtoc = new Produto();
                    Produtoc = produtoDAOC.LocalizarRegistro(id, "produto_id", null, UteisEmpresa.IdEmpresa, false);
                    if (Produtoc != null)
                    {
                        if (Tipo == "P")
                        {
                            ctl_nome_cardapio_pequena.Text = Produtoc.nome_produto;
                            ctl_ean_pequena.Text = Produtoc.ean_principal;
                        }

                        if (Tipo == "M")
                        {
                            ctl_nome_cardapio_media.Text = Produtoc.nome_produto;
                            ctl_ean_media.Text = Produtoc.ean_principal;
                        }
                        if (Tipo == "G")
                        {
                            ctl_nome_cardapio_grande.Text = Produtoc.nome_produto;
                            ctl_ean_grande.Text = Produtoc.ean_principal;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Pads the chosen size's EAN to 14 digits and writes it back, as PesquisaEan does. The
        /// search on ean_principal sits outside the emptiness checks, so it runs on every call.
        /// When a product is found, the size's id and name boxes are filled.
        /// </summary>
        private void PesquisaEanPizza(string Tipo)
        {
            string ean = "";
            if (Tipo == "P")
            {
                if (ctl_ean_pequena.Text != "")
                {
                    ctl_ean_pequena.Text = ctl_ean_pequena.Text.PadLeft(14, '0');
                    ean = ctl_ean_pequena.Text.PadLeft(14, '0');
                }
            }

            if (Tipo == "M")
            {
                if (ctl_ean_media.Text != "")
                {
                    ctl_ean_media.Text = ctl_ean_media.Text.PadLeft(14, '0');
                    ean = ctl_ean_media.Text.PadLeft(14, '0');
                }
            }

            if (Tipo == "G")
            {
                if (ctl_ean_grande.Text != "")
                {
                    ctl_ean_grande.Text = ctl_ean_grande.Text.PadLeft(14, '0');
                    ean = ctl_ean_grande.Text.PadLeft(14, '0');
                }
            }

            try
            {
                using (SqlConnection conexao = new ConexaoSql().Open())
                {
                    ProdutoDAO produtoDAOC = new ProdutoDAO(conexao);
                    Produto Produtoc = new Produto();
                    Produtoc = produtoDAOC.LocalizarRegistro(ean, "ean_principal", null, UteisEmpresa.IdEmpresa, false);
                    if (Produtoc != null)
                    {
                        if (Tipo == "P")
                        {
                            // Writing the id box raises its TextChanged event, which can lead back
                            // into LocalizarRegistroPizza for the same size.
                            ctl_caradapio_id_pequena.Text = Produtoc.produto_id.ToString();
                            ctl_nome_cardapio_pequena.Text = Produtoc.nome_produto;
                        }

                        if (Tipo == "M")
                        {
                            ctl_caradapio_id_media.Text = Produtoc.produto_id.ToString();
                            ctl_nome_cardapio_media.Text = Produtoc.nome_produto;
                        }
                        if (Tipo == "G")
                        {
                            ctl_caradapio_id_grande.Text = Produtoc.produto_id.ToString();
                            ctl_nome_cardapio_grande.Text = Produtoc.nome_produto;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_ean_pequena_Leave(object sender, EventArgs e)
        {
            PesquisaEanPizza("P");
        }

        private void ctl_ean_media_Leave(object sender, EventArgs e)
        {
            PesquisaEanPizza("M");
        }

        private void ctl_ean_grande_Leave(object sender, EventArgs e)
        {
            PesquisaEanPizza("G");
        }

        /// <summary>
        /// Enter in the small-size name box opens the pizza search only while its EAN box is empty.
        /// </summary>
        private void ctl_nome_cardapio_pequena_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_ean_pequena.Text == "")
                {
                    carregaPesquisaPizza("P");
                }
            }
        }

        /// <summary>
        /// Opens the standard search over cardapio filtered by size. Only one Tipo branch matches,
        /// so the base SELECT gets a single WHERE tamanho clause. For M, that clause is WHERE
        /// tamanho = 'M'. The chosen code is then copied into that size's id box and focus returns
        /// to its name box.
        /// </summary>
        private void carregaPesquisaPizza(string Tipo)
        {
            Hashtable FormComandos = new Hashtable();

            FormComandos.Add("Código", "cardapio_id");
            FormComandos.Add("Descrição", "nome_cardapio");


            FormataColunaDataGrid FormataColuna = null;

            List<FormataColunaDataGrid> FormataColunas = new List<FormataColunaDataGrid>();

            FormataColuna = new FormataColunaDataGrid();
            FormataColuna.NomeColuna = "Id";
            FormataColuna.TamanhoColuna = "90";
            FormataColuna.FormatoColuna = "";
            FormataColuna.InvisivelColuna = "";
            FormataColuna.TravarColuna = "";
            FormataColuna.AlinharColuna = "X";
            FormataColunas.Add(FormataColuna);

            FormataColuna = new FormataColunaDataGrid();
            FormataColuna.NomeColuna = "Descrição";
            FormataColuna.TamanhoColuna = "400";
            FormataColuna.FormatoColuna = "";
            FormataColuna.InvisivelColuna = "";
            FormataColuna.TravarColuna = "";
            FormataColuna.AlinharColuna = "";
            FormataColunas.Add(FormataColuna);

            string sql = " SELECT cardapio_id , nome_cardapio FROM cardapio  (NOLOCK) ";

            if (Tipo == "P")
            {
                // The filter is appended here rather than in the base string so that one query
                // text can serve all three sizes.
                sql = sql + " WHERE tamanho = 'P' ";
                FORMSPADRAO.FrmPesquisaPadrao frmPesq = new FORMSPADRAO.FrmPesquisaPadrao("FrmConfiguracaoSistema", "detalhe", FormComandos, ctl_nome_cardapio_pequena.Text, "Código", "cardapio", FormataColunas, sql, "Cardápio", "nome_cardapio", 0, "R", "", true);
                frmPesq.ShowDialog();
                ctl_caradapio_id_pequena.Text = ConfiguracaoSistema.CodigoSelecionado;
                ctl_nome_cardapio_pequena.Focus();
            }

            if (Tipo == "M")
            {
                sql = sql + " WHERE tamanho = 'M' ";
                FORMSPADRAO.FrmPesquisaPadrao frmPesq = new FORMSPADRAO.FrmPesquisaPadrao("FrmConfiguracaoSistema", "detalhe", FormComandos, ctl_nome_cardapio_media.Text, "Código", "cardapio", FormataColunas, sql, "Cardápio", "nome_cardapio", 0, "R", "", true);
                frmPesq.ShowDialog();
                ctl_caradapio_id_media.Text = ConfiguracaoSistema.CodigoSelecionado;
                ctl_nome_cardapio_media.Focus();
            }

            if (Tipo == "G")
            {
                sql = sql + " WHERE tamanho = 'G' ";
                FORMSPADRAO.FrmPesquisaPadrao frmPesq = new FORMSPADRAO.FrmPesquisaPadrao("FrmConfiguracaoSistema", "detalhe", FormComandos, ctl_nome_cardapio_grande.Text, "Código", "cardapio", FormataColunas, sql, "Cardápio", "nome_cardapio", 0, "R", "", true);
                frmPesq.ShowDialog();
                ctl_caradapio_id_grande.Text = ConfiguracaoSistema.CodigoSelecionado;
                ctl_nome_cardapio_grande.Focus();
            }
        }

        private void ctl_nome_cardapio_media_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_ean_media.Text == "")
                {
                    carregaPesquisaPizza("M");
                }
            }
        }

        private void ctl_nome_cardapio_grande_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ctl_ean_grande.Text == "")
                {
                    carregaPesquisaPizza("G");
                }
            }
        }


        #endregion

        /// <summary>
        /// Accepts only digits and Backspace, with no comma allowed.
        /// </summary>
        private void ctl_qtde_notas_carga_rapida_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shows the open-file dialog and copies its FileName into the XML export path box. The
        /// result of ShowDialog is not checked, so FileName is taken as it stands however the
        /// dialog was closed.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            try
            {
                openFileDialog1.ShowDialog(this);

                txtCaminhoExportacaoXml.Text = openFileDialog1.FileName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Differs from ctl_qtde_notas_carga_rapida_KeyPress only in also letting the comma through
        /// alongside digits and Backspace.
        /// </summary>
        private void ctl_qtde_notas_carga_rapida_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar !=',' && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }
    }
}
