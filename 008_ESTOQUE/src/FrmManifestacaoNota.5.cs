/*
 * Imports an electronic invoice that has been manifested (identified by txtChaveNfe) as a stock
 * entry note, after its items are tied to local products. Item rows in gridItensNota are either
 * linked to an existing product (SalvaAssociacao, ProdutosAssociados) or sent to the product form
 * to be created (SetaDadosProduto), and several helpers read units, margins and product data.
 * btnSalvar_Click checks for a duplicate key, the Mensagem block and the header fields, then calls
 * SalvaNota(). SalvaNota() opens the shared connection conn_TRAN and the transaction tran that
 * SalvarRegistro, SalvarFatura, SalvarPagamento, GeraFatura, LocalizaDadosProduto and LocalizaCst
 * all rely on, so those methods only work while that transaction is open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DB;
using DAO;
using POJOS;
using FORMSPADRAO;
using UTEIS;
using System.Data.SqlClient;
using MaskedNumber;
using Microsoft.VisualBasic;

namespace ESTOQUE
{
    public partial class FrmManifestacaoNota : Form
    {
        /// <summary>
        /// Records one link between the note key in txtChaveNfe, a local product id and the
        /// supplier's product code, on a connection of its own outside any transaction; errors are
        /// only shown, so the caller cannot tell that the insert failed.
        /// </summary>
        private void SalvaAssociacao(int IdProduto, string IdProdutoReferencia)
        {
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();

                using (SqlConnection conn = conexaoSQL.Open())
                {
                    var rmDAO = new AssociarProdutoTempDAO(conn);
                    var Rmobj = new AssociarProdutoTemp();
                    Rmobj.chave_nfe = txtChaveNfe.Text;
                    Rmobj.produto_id = IdProduto;
                    Rmobj.produto_id_referencia = IdProdutoReferencia;

                    rmDAO.InserirRegistro(Rmobj);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }

        }

        /// <summary>
        /// Decides whether FrmPesquisaPadrao.IdProduto may be linked, using ListaProdutosAssociados
        /// as the record of ids already used on this note. With an empty list, an id of 0 (nothing
        /// picked) returns false; any other id is added and true is returned.
        /// </summary>
        private bool ProdutosAssociados()
        {
            bool Associa = true;
            if (ListaProdutosAssociados.Count == 0)
            {
                if (FrmPesquisaPadrao.IdProduto.ToString() == "0")
                    return false;
                else
                    ListaProdutosAssociados.Add(FrmPesquisaPadrao.IdProduto.ToString());

            }
            else
            {
                // With a non-empty list, a match asks the user whether to link it again. For
                // example, list ["12"] and a picked id of 12 leads to the prompt, and "No" returns
                // false. When nothing matches, true is returned, but in this branch the id is not
                // added to the list.
                foreach (var item in ListaProdutosAssociados)
                {
                    if (item.ToString() == FrmPesquisaPadrao.IdProduto.ToString())
                    {
                        if (MessageBox.Show("Produto já associado , Deseja associar outro produto para o mesmo código ? ", "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            Associa = true;
                            break;
                        }
                        else
                        {
                            Associa = false;
                            break;
                        }

                    }
                }

            }

            return Associa;
        }

        /// <summary>
        /// Fills EAN_ASSOCIADO and NOME_PRODUTO_ASSOCIADO for the given product id. Both are
        /// cleared first, so a missing product or a failed lookup leaves them empty and not holding
        /// the previous product's values.
        /// </summary>
        private void retornaProdutoAssociado(int IdProduto)
        {
            try
            {
                ConexaoSql conexaoSQLk = new ConexaoSql();

                using (SqlConnection conn = conexaoSQLk.Open())
                {
                    var rmDAO = new ProdutoDAO(conn);
                    Produto Rmobj = null;
                    EAN_ASSOCIADO = "";
                    NOME_PRODUTO_ASSOCIADO = "";
                    Rmobj = rmDAO.LocalizarRegistro(IdProduto.ToString(), "produto_id", null, UteisEmpresa.IdEmpresa, true);
                    if (Rmobj != null)
                    {
                        EAN_ASSOCIADO = Rmobj.ean_principal;
                        NOME_PRODUTO_ASSOCIADO = Rmobj.nome_produto;
                    }
                    conexaoSQLk.Close();

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }

        private void tsmCadastrarProduto_Click(object sender, EventArgs e)
        {
            SetaDadosProduto();
        }

        /// <summary>
        /// Prepares the current grid row for product registration. It copies the row's data into
        /// the static UteisProdutos fields and opens FrmProdutoDetalhe through the menu system.
        /// Rows whose column 0 already holds a product id are refused.
        /// </summary>
        private void SetaDadosProduto()
        {
            if (gridItensNota.RowCount > 0)
            {
                string valor = "";
                if (gridItensNota.CurrentRow.Cells[0].Value != null)
                    valor = gridItensNota.CurrentRow.Cells[0].Value.ToString();
                if (valor != "")
                {
                    MessageBox.Show("Produto já associado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // NCM comes from column 4 and is blanked when it is missing or not numeric, so the
                // product form never receives text in that field.
                string ncm = "";
                if (gridItensNota.CurrentRow.Cells[4].Value != null)
                    ncm = gridItensNota.CurrentRow.Cells[4].Value.ToString();
                else
                    ncm = "";
                if (!UteisForms.IsNumeric(ncm))
                    ncm = "";
                UteisProdutos.Descricao = gridItensNota.CurrentRow.Cells[3].Value.ToString();
                UteisProdutos.EanPrincipal = gridItensNota.CurrentRow.Cells[2].Value.ToString();
                UteisProdutos.Ncm = ncm;
                // The unit abbreviation in column 6 is turned into a local unit id; 0 comes back
                // when no unit matches.
                UteisProdutos.IdUnidadeMedidaCompra = RetornaUnidade(gridItensNota.CurrentRow.Cells[6].Value.ToString());
                Form frmProdutoDetalhe = null;
                frmProdutoDetalhe = new FrmProdutoDetalhe();
                MenuSistema.menuPrincipal("ESTOQUE." + frmProdutoDetalhe.Name, "", "RETAGUARDA");
                // The note key and the supplier product code (column 1) are stored only after
                // menuPrincipal has returned.
                UteisProdutos.ChaveManifestacao = txtChaveNfe.Text;
                UteisProdutos.IdProdutoReferencia = gridItensNota.CurrentRow.Cells[1].Value.ToString();

            }
        }

        /// <summary>
        /// Finds the local unit of measure id for a unit abbreviation, passing "E" as the second
        /// lookup argument. Returns 0 when no unit is found or the query throws, after showing the
        /// error.
        /// </summary>
        private int RetornaUnidade(string Unidade)
        {
            int ret = 0;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    var rmDAO = new UnidadeMedidaDAO(conn);
                    UnidadeMedida Rmobj = null;
                    Rmobj = rmDAO.getIdUnidadeMedida(Unidade, "E");
                    if (Rmobj != null)
                        ret = Rmobj.unidade_medida_id;

                    conexaoSQL.Close();

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return ret;


        }

        /// <summary>
        /// Returns UnidadeId itself when a unit with that id exists, and 0 otherwise or on error,
        /// so a non-zero result only confirms that the unit exists.
        /// </summary>
        private int VerificaUnidade(int UnidadeId)
        {
            int ret = 0;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    var rmDAO = new UnidadeMedidaDAO(conn);
                    UnidadeMedida Rmobj = null;
                    Rmobj = rmDAO.LocalizarRegistro(UnidadeId);
                    if (Rmobj != null)
                        ret = Rmobj.unidade_medida_id;

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return ret;


        }

        /// <summary>
        /// Returns the product's unidade_medida_ult_compra_id for the current company, or 0 when
        /// the product is not found or the lookup fails.
        /// </summary>
        private int RetornaUnidadeProduto(int ProdutoId)
        {
            int ret = 0;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();
                using (SqlConnection conn = conexaoSQL.Open())
                {
                    var rmDAO = new ProdutoDAO(conn);
                    Produto Rmobj = null;
                    Rmobj = rmDAO.LocalizarRegistro(ProdutoId.ToString(), "produto_id", null, UteisEmpresa.IdEmpresa, false);
                    if (Rmobj != null)
                        ret = Rmobj.unidade_medida_ult_compra_id;

                    conexaoSQL.Close();

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return ret;
        }

        /// <summary>
        /// The steps run in order and each one stops the save. First, a note already stored with
        /// this key shows a message and calls AtualizaLancamento for the key. Next, a non-empty
        /// Mensagem is shown as the blocking reason. Last come the header and item checks. The
        /// cursor is reset on every exit path.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (!SalvaNota(txtChaveNfe.Text))
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Nota já Lançada!", " Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                AtualizaLancamento(txtChaveNfe.Text);

                return;
            }

            if (Mensagem != "")
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(Mensagem, " Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (ValidacoesNota())
            {
                // Old error rows are cleared before saving so that they do not stay on screen
                // beside a new result.
                gridErros.DataSource = null;
                SalvaNota();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Checks required header fields in a fixed order and stops at the first failure with its
        /// own message. Then the dates are checked against each other, and then every item row must
        /// have a linked product.
        /// </summary>
        private bool ValidacoesNota()
        {
            try
            {
                if (txtCodFornecedor.Text == "")
                {
                    MessageBox.Show("Atenção!Fornecedor é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (txtModelo.SelectedValue == null)
                {
                    MessageBox.Show("Atenção!Modelo é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (txtSerie.Text == "")
                {
                    MessageBox.Show("Atenção!Série é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (txtNumNota.Text == "")
                {
                    MessageBox.Show("Atenção!Nº da Nota é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (txtNaturezaOperacao.SelectedValue == null)
                {
                    MessageBox.Show("Atenção!Natureza de Operação é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (!UteisForms.IsDate(txtEntrada.Text))
                {
                    MessageBox.Show("Atenção!Data de entrada é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                if (!UteisForms.IsDate(txtEmissao.Text))
                {
                    MessageBox.Show("Atenção!Data de emissão é obrigatório!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                // Both texts have already passed IsDate above, so these conversions only run on
                // values that parsed as dates.
                DateTime dataEntrada = Convert.ToDateTime(txtEntrada.Text.ToString());
                DateTime dataEmissao = Convert.ToDateTime(txtEmissao.Text.ToString());

                // The entry date is compared with the server clock rather than the local one.
                // Example: an entry date one day after the server date is refused.
                if (dataEntrada > UteisForms.DataServidor())
                {
                    MessageBox.Show("Atenção!Data de entrada não pode ser maior que a data do dia!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // Emission may not come after entry. Emission on the 10th with entry on the 9th is
                // refused, while equal dates pass.
                if (dataEmissao > dataEntrada)
                {
                    MessageBox.Show("Atenção!Data de emissão não pode ser maior que a data de entrada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                for (int i = 0; i < gridItensNota.Rows.Count; i++)
                {
                    // An empty column 0 means the item was neither linked nor registered; the
                    // message names it by the supplier code in column 1.
                    if ((gridItensNota.RowCount > 0) && (gridItensNota.Rows[i].Cells[0].Value == null))
                    {
                        MessageBox.Show("Produto " + gridItensNota.Rows[i].Cells[1].Value.ToString() + " não associado e nem cadastrado!", " Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);

            }
            return true;
        }

        /// <summary>
        /// Duplicate check: returns false when a stock entry note with this key already exists for
        /// the current company, and true otherwise.
        /// </summary>
        private bool SalvaNota(string Chave)
        {
            bool ret = true;
            try
            {
                ConexaoSql conexaoSQL = new ConexaoSql();

                using (SqlConnection conn = conexaoSQL.Open())
                {
                    var rmDAO = new NfEntradaDAO(conn);
                    NfEntrada Rmobj = null;
                    Rmobj = rmDAO.LocalizarRegistroChave(Chave, UteisEmpresa.IdEmpresa);
                    if (Rmobj != null)
                        ret = false;

                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
            return ret;
        }
        /// <summary>
        /// Saves the whole note in one transaction. The DAOs and tran are stored in fields because
        /// the Salvar* helpers use them instead of opening connections of their own. The header is
        /// inserted first so that IdNota is set before the items, payables and payment refer to it.
        /// </summary>
        private void SalvaNota()
        {
            try
            {
                conexaoSQL_TRAN = new ConexaoSql();

                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmEntradaDAO = new NfEntradaDAO(conn_TRAN);
                    rmDAOItems = new NfEntradaItensDAO(conn_TRAN);
                    rmDAOManifestacao = new ManifestacaoNotaDAO(conn_TRAN);
                    rmContaPagarReceberDAO = new ContaPagarReceberDAO(conn_TRAN);
                    rmNfEntradaPagamentoDAO = new NfEntradaPagamentoDAO(conn_TRAN);

                    // The transaction runs at ReadUncommitted isolation.
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                    SalvarRegistro();
                    // Only when the items are saved are payables, the payment and the manifest
                    // "lancamento" mark written and committed together; otherwise IdNota is reset
                    // and everything is rolled back.
                    if (SalvarRegistroItem())
                    {
                        // Payables and the payment row are created only when the note came with
                        // invoice installments in listaFaturas.
                        if (listaFaturas.Count > 0)
                        {
                            SalvarFatura();
                            SalvarPagamento();
                        }

                        rmDAOManifestacao.AtualizarLancamento(txtChaveNfe.Text, tran);

                        tran.Commit();

                        MessageBox.Show("Nota exportada com sucesso!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        Form frmNfEntradaDetalhe = null;
                        frmNfEntradaDetalhe = new FrmNfEntradaDetalhe();
                        // The new note's id is passed to the entry note detail form, so IdNota
                        // must still hold the inserted id here, before LimpaPreLancamento resets
                        // it.
                        MenuSistema.menuPrincipal("ESTOQUE." + frmNfEntradaDetalhe.Name, IdNota.ToString(), "RETAGUARDA");

                        LimpaPreLancamento();
                    }
                    else
                    {
                        IdNota = 0;
                        tran.Rollback();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions rethrown by the Salvar* helpers end up here. Rollback is not called
                // on this path, but disposing the connection at the end of the using block rolls
                // back a SqlTransaction that was not committed.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Resets the form for the next note: it clears the ids, lists, Mensagem and grid, empties
        /// the text boxes, reloads the combos, and sets the entry date back to the server date.
        /// </summary>
        private void LimpaPreLancamento()
        {
            IdNota = 0;
            listaNfe.Clear();
            listaFaturas.Clear();
            Mensagem = "";
            gridItensNota.DataSource = null;
            ListaProdutosAssociados.Clear();
            UteisForms.limparTextBoxes(this);
            carregaCombo();
            txtEntrada.Text = UteisForms.DataServidor().ToString();
            ctl_cfop_tab_produtos.Checked = true;
            ctl_resultado_coleta.Text = "";
        }

        /// <summary>
        /// Enter moves focus to the next control, and Shift+Enter moves it back.
        /// </summary>
        private void FrmManifestacaoNota_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);

            // F2 asks for a password; a correct answer clears Mensagem, which otherwise blocks
            // btnSalvar_Click. An empty answer (the dialog cancelled) does nothing, and a wrong
            // one shows a message.
            if (e.KeyCode == Keys.F2)
            {
                string msg = "A senha é obrigatória.";
                string title = "Arquivo de Configuraçoes";
                string resposta = Interaction.InputBox(msg, title, "*", 150, 150);

                DateTime dt = UteisForms.DataServidor();
                int h = Convert.ToInt32(dt.ToString().Substring(0, 2));
                int m = Convert.ToInt32(dt.ToString().Substring(3, 2));
                int a = Convert.ToInt32(dt.ToString().Substring(6, 4));
                int soma = h + m + a;

                if (resposta != "")
                {
                    resposta = resposta.TrimStart();
                    if (resposta != soma.ToString())
                    {
                        MessageBox.Show("Senha Incorreta", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    else
                        Mensagem = "";
                }
            }
        }

        /// <summary>
        /// Fills the nfEntrada header from the form and inserts it inside tran. Most flag fields
        /// are fixed at "N", and the note is marked imported ("S") with status "A". Errors are
        /// logged and rethrown so that SalvaNota() can abort the transaction.
        /// </summary>
        private bool SalvarRegistro()
        {
            bool ret = true;

            try
            {
                var rmDAO = new NfEntradaDAO(conn_TRAN);

                nfEntrada.tipo_emitente = "1";
                nfEntrada.descontar_icms_desonerado = "N";
                nfEntrada.valor_icms_st_digitado = 0;
                nfEntrada.fornecedor_id = Convert.ToInt32(txtCodFornecedor.Text);
                nfEntrada.natureza_operacao_id = (int)txtNaturezaOperacao.SelectedValue;
                // Only the first two characters of the model combo text are stored, so the text is
                // expected to start with the model code.
                nfEntrada.modelo = txtModelo.Text.Substring(0, 2);
                nfEntrada.serie = txtSerie.Text;
                nfEntrada.subserie = txtSubSerie.Text;
                nfEntrada.numero_nota = Convert.ToInt32(txtNumNota.Text);
                nfEntrada.data_entrada = Convert.ToDateTime(txtEntrada.Text);
                nfEntrada.data_emissao = Convert.ToDateTime(txtEmissao.Text);
                nfEntrada.observacao = txtInfoNf.Text;
                nfEntrada.chavenfe = txtChaveNfe.Text;
                nfEntrada.base_icms = txtBaseIcms.Value;
                nfEntrada.base_icms_st = txtBaseIcmsSt.Value;
                nfEntrada.base_cofins = txtBaseCofins.Value;
                nfEntrada.base_pis = txtBasePis.Value;
                nfEntrada.valor_despesa_financeira = txtDespesaFinanceira.Value;
                nfEntrada.valor_inss = txtInss.Value;
                nfEntrada.valor_icms = txtIcms.Value;
                nfEntrada.valor_icms_st = txtIcmsSt.Value;
                nfEntrada.valor_cofins = txtCofins.Value;
                nfEntrada.valor_pis = txtPis.Value;
                nfEntrada.valor_bonificacao = txtBonificacao.Value;
                nfEntrada.valor_iss = txtIss.Value;
                nfEntrada.valor_frete = txtFrete.Value;
                nfEntrada.valor_despesas = txtDespesas.Value;
                nfEntrada.valor_ipi = txtIpi.Value;
                nfEntrada.valor_seguro = txtSeguro.Value;
                nfEntrada.valor_desconto = txtDesconto.Value;
                nfEntrada.valor_desconto_digitado = 0;
                nfEntrada.valor_seguro_digitado = 0;
                nfEntrada.valor_frete_digitado = 0;
                nfEntrada.valor_despesas_digitado = 0;
                nfEntrada.valor_produtos = txtTotalProduto.Value;
                nfEntrada.valor_nf = txtTotalNota.Value;
                nfEntrada.valor_icms_desonerado = txtValorICMSDesonerado.Value;
                nfEntrada.valor_FCP = txtValorFCP.Value;
                nfEntrada.valor_FCP_ST = txtValorFCP_ST.Value;
                nfEntrada.valor_diferenca = 0;
                nfEntrada.substituicao_tributacao_nao_incluso_nf = "N";
                nfEntrada.frete_naoincluso_nf = "N";
                nfEntrada.despesa_naoincluso_nf = "N";
                nfEntrada.seguro_naoincluso_nf = "N";
                nfEntrada.ipi_naoincluso_baseicms = "N";
                nfEntrada.frete_naoincluso_baseicms = "N";
                nfEntrada.despesa_naoincluso_baseicms = "N";
                nfEntrada.PautaFiscal = "N";
                nfEntrada.desconto_naoincluso_nf = "N";
                nfEntrada.nf_importada = "S";
                nfEntrada.status_nf_entrada = "A";
                nfEntrada.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                nfEntrada.empresaid = UteisEmpresa.IdEmpresa;
                nfEntrada.nf_saida_id = 0;
                nfEntrada.valor_despesas_nao_incluso = 0;
                nfEntrada.valor_frete_nao_incluso = 0;
                nfEntrada.valor_seguro_nao_incluso = 0;
                nfEntrada.valor_icms_st_nao_incluso = 0;
                nfEntrada.nao_atualiza_preco_custo = "N";

                UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistro : antes rmEntradaDAO.InserirRegistro ");
                rmEntradaDAO.InserirRegistro(nfEntrada, tran);
                UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistro : apos rmEntradaDAO.InserirRegistro ");
                // IdNota is read from nfEntrada after the insert. The items, payables, payment and
                // detail form all depend on it.
                IdNota = nfEntrada.nf_entrada_id;

            }
            catch (Exception ex)
            {
                ret = false;
                UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistro : erro: " + ex.Message);

                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Inserts a single payment row for the full txtTotalNota value under tran, with form of
        /// payment 2 and destination "2". Errors are logged and rethrown.
        /// </summary>
        private bool SalvarPagamento()
        {
            bool ret = true;

            try
            {
                var nfEntradaPagamento = new NfEntradaPagamento();

                nfEntradaPagamento.IdNfEntrada = IdNota;
                nfEntradaPagamento.Valor = txtTotalNota.Value;
                nfEntradaPagamento.IdFormaPagamento = 2;
                nfEntradaPagamento.Destino = "2";

                UteisForms.ArquivoLog(ArquivoMensagem, "Salvarpagamento : antes rmEntradaDAO.InserirRegistro ");

                rmNfEntradaPagamentoDAO.InserirRegistro(nfEntradaPagamento, tran);

                UteisForms.ArquivoLog(ArquivoMensagem, "Salvarpagamento : apos rmEntradaDAO.InserirRegistro ");


            }
            catch (Exception ex)
            {
                ret = false;
                UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistro : erro: " + ex.Message);
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Creates one payable per installment in listaFaturas. Each uses the supplier from
        /// txtCodFornecedor, the system's plano_conta_cmv account, the server date as posting date,
        /// the note's emission date and the installment's due date. The installment value is used
        /// as the note value, the document value and the amount.
        /// </summary>
        private bool SalvarFatura()
        {
            bool ret = true;

            try
            {
                foreach (ValviRiaContasReceber item in listaFaturas)
                {

                    var pagarFornecedor = Convert.ToInt32(txtCodFornecedor.Text);
                    var planoConta = ConfiguracaoSistema.plano_conta_cmv;
                    var tipoDocumento = 1;

                    GeraFatura(pagarFornecedor, planoConta, IdNota, tipoDocumento, UteisForms.DataServidor(), Convert.ToDateTime(txtEmissao.Text),
                        Convert.ToDateTime(item.DataVencimento), item.NumeroDocumento, item.Valor, item.Valor, item.Valor);
                }
            }
            catch (Exception ex)
            {
                ret = false;
                UteisForms.ArquivoLog(ArquivoMensagem, "SalvarRegistro : erro: " + ex.Message);
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Builds an open payable of type "CP" linked to the entry note: payment and return dates
        /// are null, and the paid, discount and interest amounts are 0. It is inserted within tran,
        /// so it is committed or dropped along with the note. Insert errors propagate to the
        /// caller.
        /// </summary>
        private void GeraFatura(int IdPessoa, int IdPlanoConta, int IdNfEntrada, int IdTipoDocumento, DateTime DataLancamento, DateTime DataEmissao,
            DateTime DataVencimento, string NumeroDocumento, decimal ValorNota, decimal ValorDocumento, decimal Valor)
        {
            var rmPojo = new ContaPagarReceber();
            rmPojo.tipo = "CP";
            rmPojo.pessoa_id = IdPessoa;
            rmPojo.plano_conta_id = IdPlanoConta;
            rmPojo.centro_receita_id = 0;
            rmPojo.departamento_id = 1;
            rmPojo.tipo_documento_id = 1;
            rmPojo.nf_entrada_id = IdNfEntrada;
            rmPojo.nf_saida_id = 0;
            rmPojo.data_lancamento = DataLancamento;
            rmPojo.data_emissao = DataEmissao;
            rmPojo.data_vencimento = DataVencimento;
            rmPojo.data_pagamento = null;
            rmPojo.data_devolucao = null;
            rmPojo.numero_documento = NumeroDocumento;
            rmPojo.valor_nota = ValorNota;
            rmPojo.valor_documento = ValorDocumento;
            rmPojo.valor = Valor;
            rmPojo.valor_desconto = 0;
            rmPojo.valor_juros = 0;
            rmPojo.valor_pago = 0;
            rmPojo.valor_atualizado = 0;
            rmPojo.conta_bancaria_id = 0;
            rmPojo.agencia = "";
            rmPojo.banco_id = 0;
            rmPojo.emitente_id = 0;
            rmPojo.local_pagamento_id = 0;
            rmPojo.observacao = "Fatura gerada para Compra NF: " + txtNumNota.Text;
            rmPojo.conciliado = "N";
            rmPojo.cheque_devolvido = "N";
            rmPojo.alinea = "";
            rmPojo.receber_pagar = "P";
            rmPojo.forma_pagamento_id = 0;
            rmPojo.conta_pagar_receber_filha_id = 0;
            rmPojo.conta_emitente = "";
            rmPojo.sincronizado = "N";
            rmPojo.empresa_id = UteisEmpresa.IdEmpresa;
            try
            {
                rmContaPagarReceberDAO.InserirRegistro(rmPojo, null, tran);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads the product into the rmProduto field through conn_TRAN and tran, so it must run
        /// while SalvaNota() has the transaction open. When the product is not found, it asks the
        /// user to remove the link and returns false.
        /// </summary>
        private bool LocalizaDadosProduto(int IdProduto)
        {
            try
            {
                var rmDAO = new ProdutoDAO(conn_TRAN);
                rmProduto = new Produto();
                rmProduto = rmDAO.LocalizarRegistro(IdProduto.ToString(), "produto_id", tran, UteisEmpresa.IdEmpresa, false);
                if (rmProduto != null)
                    return true;
                else
                {
                    MessageBox.Show("Produto : " + IdProduto.ToString() + " não encontrado !\nRemova a associação deste produto !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmFechamentoCupom", "localizaDadosProduto ", ex.Message);
                return true;
            }
        }

        /// <summary>
        /// Returns the default margin for the id according to
        /// ConfiguracaoSistema.margem_grupo_subgrupo: "G" reads the group, "S" the subgroup and "C"
        /// the category, each on a new connection outside the transaction, all with the same id.
        /// Any other setting, a missing record or an error gives 0.
        /// </summary>
        private decimal CarregaMargensGrupo(int grupo_id)
        {
            decimal ret = 0;

            try
            {


                if (ConfiguracaoSistema.margem_grupo_subgrupo == "G")

                    using (SqlConnection conn = new ConexaoSql().Open())
                {
                    var rmDAO = new GrupoDAO(conn);
                    Grupo Rmobj = null;
                    Rmobj = rmDAO.LocalizarRegistro(grupo_id, null);
                    if (Rmobj != null)
                        ret = Rmobj.margem_padrao;
                    
                }

                if (ConfiguracaoSistema.margem_grupo_subgrupo == "S")

                    using (SqlConnection conn = new ConexaoSql().Open())
                {
                    var rmDAO = new SubGrupoDAO(conn);
                    SubGrupo Rmobj = null;
                    Rmobj = rmDAO.LocalizarRegistro(grupo_id, null);
                    if (Rmobj != null)
                        ret = Rmobj.margem_padrao;
                    
                }

                if (ConfiguracaoSistema.margem_grupo_subgrupo == "C")

                    using (SqlConnection conn = new ConexaoSql().Open())
                {
                    var rmDAO = new CategoriaDAO(conn);
                    Categoria Rmobj = null;
                    Rmobj = rmDAO.LocalizarRegistro(grupo_id);
                    if (Rmobj != null)
                        ret = Rmobj.margem_padrao;
                    
                }



                
            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// Sets CstPisCofins and the PIS and COFINS credit rates from the PIS/COFINS type, reading
        /// within tran. When the type is not found, these fields keep whatever values they had
        /// before, so a caller looping over items can carry over the previous item's values.
        /// </summary>
        private void LocalizaCst(int IdTipoPisCofins)
        {
            try
            {
                var rmDAO = new TipoPisCofinsDAO(conn_TRAN);
                TipoPisCofins obj = null;
                obj = rmDAO.LocalizarCst(IdTipoPisCofins, tran);
                if (obj != null)
                {
                    CstPisCofins = obj.NomeCstEntrada;
                    AliquotaCofins = obj.aliq_cofins_credito;
                    AliquotaPis = obj.aliq_pis_credito;
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(" Erro :: " + ex.Message);
            }
        }
    }
}
