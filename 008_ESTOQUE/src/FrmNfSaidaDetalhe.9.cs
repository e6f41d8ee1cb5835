/*
 * Creates new model 55 sale notes from data already on this screen, and also updates item expense
 * values. The actions are a pre-sale import, a full sales return, a partial sales return and a
 * duplicate. Each creating action opens one connection into the shared conn_TRAN field, rebuilds
 * the shared rm DAO fields on it, begins the shared tran, and writes the header before the items.
 * The header step stores the new note's id, number and series in IdNotaSaida, NumeroNotaSaida and
 * SerieNotaSaida, which the item step and the closing message read before the handler zeroes them.
 * Source items are read through a separate connection using the id shown in ctl_nf_saida_id, so
 * that box must keep the source note's id until the items are written.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using POJOS;
using DAO;
using DB;
using UTEIS;
using FORMSPADRAO;
using MaskedNumber;
using RELATORIOS;

namespace ESTOQUE
{
    public partial class FrmNfSaidaDetalhe : FrmCadPadraoDetalhes
    {
        #region [ Atualizar Despesas ]

        /// <summary>
        /// Spreads one expense percentage over every item of the note whose id is in
        /// ctl_nf_saida_id. For each item it builds a partial model holding only the item id, the
        /// percentage and the computed expense, and passes it to atualizaDespesas. The method
        /// either returns true or lets the exception escape; it never returns false.
        /// </summary>
        private bool AtualizaDespesas(decimal Percentual)
        {
            bool retorno = true;
            try
            {
                decimal Despesa = 0;
                decimal ValorProduto = 0;
                // The items are read through their own connection and not through conn_TRAN, so
                // this read is not part of tran.
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    // Convert.ToInt32 throws a FormatException if the id box is empty or not
                    // numeric, and the catch rethrows it to the caller.
                    foreach (NfSaidaItens nota in new NfSaidaItensDAO(conn).TodosRegistros(Convert.ToInt32(ctl_nf_saida_id.Text), null))
                    {
                        // The line value is quantity times unit sale price, for example 3 × 10.00
                        // = 30.00. That value and the percentage go to UteisForms.calculaValor,
                        // and its result becomes the item's expense value.
                        ValorProduto = nota.quantidade * nota.preco_venda;
                        Despesa = UteisForms.calculaValor(Percentual, ValorProduto);
                        NfSaidaItens nfsaida = new NfSaidaItens();
                        nfsaida.valor_despesas = Despesa;
                        nfsaida.percentual_despesas = Percentual;
                        nfsaida.nf_saida_itens_id = nota.nf_saida_itens_id;
                        atualizaDespesas(nfsaida);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return retorno;
        }

        /// <summary>
        /// Writes one item's expense fields through rmNfSaidaItensDAO on the shared tran. The
        /// caller must set up both fields first, so the update joins whatever transaction is
        /// currently open.
        /// </summary>
        private void atualizaDespesas(NfSaidaItens model)
        {
            try
            {
                rmNfSaidaItensDAO.AtualizarDespesas(model, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the Contribuinte flag from the final-consumer combo. Index 1 gives "N" and any
        /// other selection, including no selection (-1), gives "S".
        /// </summary>
        private void ctl_indFinal_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ctl_indFinal.SelectedIndex == 1)
            {
                Contribuinte = "N";
            }
            else
            {
                Contribuinte = "S";
            }
        }

        /// <summary>
        /// Imports a pre-sale into a new note. It runs three validators in order and stops at the
        /// first one that fails. It then asks the pre-sale dialog for a selection, and writes the
        /// header and items in one transaction.
        /// </summary>
        private void gerarNFePréVendaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A note with the document-substitution nature set (label "S") is refused here with a
            // warning before any validation runs.
            if (lblsubstituicaocupom.Text == "S")
            {
                MessageBox.Show(" A NATUREZA (Substituição de Documentos Fiscais) "
                    + "\nsomente pode ser usada para importar (NFCe/SAT)", "Aviso", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return;
            }
            if (!validaEdicaoNotaEletronica())
            {
                return;
            }
            if (!validaImportacao())
            {
                return;
            }
            if (ValidacoesNota())
            {
                string NfsArquivo = "";
                // Marks the imported model as "01" before the dialog opens, so the save routine
                // can read it.
                ModeloImportado = "01";
                FrmNfSaidaGeraNotaPreVenda tela;
                tela = new FrmNfSaidaGeraNotaPreVenda(ctl_pessoa_id.Text);
                tela.ShowDialog();
                // The dialog returns its selection as text in ctl_resultado. An empty string means
                // nothing was chosen, and the handler then does nothing more.
                NfsArquivo = tela.ctl_resultado.Text;
                if (NfsArquivo != "")
                {

                    try
                    {

                        conexaoSQL_TRAN = new ConexaoSql();
                        // The using block ends with disposing conn_TRAN. That includes the early
                        // returns after a rollback, so the connection is closed on those paths as
                        // well.
                        using (conn_TRAN = conexaoSQL_TRAN.Open())
                        {
                            // The DAO fields are rebuilt on this connection so that every write
                            // below goes through the same connection as tran.
                            rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);
                            rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                            rmDocumentosReferenciadosDAO = new NfSaidaDocumentosReferenciadosDAO(conn_TRAN);
                            rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                            // The transaction uses the ReadUncommitted isolation level. Every save
                            // call below receives this tran.
                            tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);

                            // The header must be saved before the items because the item routine
                            // attaches the items to the header just created. If either step fails,
                            // the transaction is rolled back and the handler returns without a
                            // message.
                            if (SalvarRegistroSaida("", "PV", NfsArquivo))
                            {
                                if (!SalvarRegistroSaidaItemPreVenda(NfsArquivo))
                                {
                                    tran.Rollback();
                                    return;
                                }
                            }
                            else
                            {
                                tran.Rollback();
                                return;
                            }

                            // When the static FrmNfSaidaGeraNota55.Tipo is "A", the imported
                            // selection is also recorded as referenced documents, and ModeloOrigem
                            // is then cleared.
                            if (FrmNfSaidaGeraNota55.Tipo == "A")
                            {
                                NotasReferenciadas(NfsArquivo);
                                ModeloOrigem = "";
                            }

                            // The box is cleared before the new id is written, so the assignment
                            // is always a change of value. AtualizaCabecalho then runs inside the
                            // open transaction, before the commit.
                            ctl_nf_saida_id.Text = "";
                            ctl_nf_saida_id.Text = IdNota.ToString();
                            AtualizaCabecalho();

                            tran.Commit();

                            MessageBox.Show("Nota gerada com sucesso!", "Atenção!",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // The id is written a second time after the message, and IdNota is
                            // then zeroed so the next action starts from 0.
                            ctl_nf_saida_id.Text = "";
                            ctl_nf_saida_id.Text = IdNota.ToString();
                            IdNota = 0;
                        }

                    }
                    catch (SqlException ex)
                    {
                        MessageBox.Show(ex.Message, "Atenção!",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Atenção!",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation before a full return. It requires a note to be loaded; otherwise
        /// it shows an error and does nothing.
        /// </summary>
        private void gerarDevoluçãoDeVendaTOTALToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ctl_nf_saida_id.Text != "")
            {
                if (MessageBox.Show("Confirma a Devolução Total desta nota  " +
                        ctl_nf_saida_id.Text + " ? "
                        , "A T E N Ç Ã O !"
                        , System.Windows.Forms.MessageBoxButtons.YesNo
                        , System.Windows.Forms.MessageBoxIcon.Question)
                            == System.Windows.Forms.DialogResult.Yes)
                {
                    DevolucaoTotal();
                }
            }
            else
            {
                MessageBox.Show("selecione a nota a ser devolvida !", "Atenção!",
                 MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates a return note that copies every item of the note on screen. ModeloOrigem is set
        /// from the source note's model before anything is written, so the reference step can read
        /// it.
        /// </summary>
        private void DevolucaoTotal()
        {
            ModeloOrigem = ctl_modelo.Text;
            try
            {

                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);
                    rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                    rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                    rmDocumentosReferenciadosDAO = new NfSaidaDocumentosReferenciadosDAO(conn_TRAN);


                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);
                    // Passing true makes the header take the return nature and finNFe, and makes
                    // the items take the return CST and CFOP rules.
                    if (SalvarRegistroSaida(true))
                    {
                        if (!SalvarRegistroSaidaItem(true))
                        {
                            tran.Rollback();
                        }
                    }
                    else
                    {
                        tran.Rollback();
                    }

                    // References are written only when the source note has an access key. IdNota
                    // receives the new note's id, and the source id is still in ctl_nf_saida_id at
                    // this point, so the new note is linked back to the original.
                    if (ctl_chavenfe.Text != "")
                    {
                        IdNota = IdNotaSaida;
                        NotasReferenciadas(ctl_nf_saida_id.Text);
                        ModeloOrigem = "";
                    }

                    tran.Commit();

                    // The number and series come from the fields SalvarRegistroSaida filled in.
                    // After the message the payment grids are emptied, the new note's id is shown,
                    // and the three fields are reset.
                    MessageBox.Show("Nota de Devolução : "+NumeroNotaSaida.ToString()+" Série : " + SerieNotaSaida + " gerada com sucesso!", "Atenção!",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    gridFatura.DataSource = null;
                    gridSaidaPagamento.DataSource = null;
                    ctl_nf_saida_id.Text = "";
                    ctl_nf_saida_id.Text = IdNotaSaida.ToString();
                    IdNotaSaida = 0;
                    NumeroNotaSaida = 0;
                    SerieNotaSaida = "";
                }

            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, "Atenção!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the note on screen into a new note by the same steps as a full return. The
        /// difference is that it passes false, so the header takes the normal nature and finNFe and
        /// each item keeps its source CST, CFOP and PIS/COFINS CST. No referenced documents are
        /// written.
        /// </summary>
        private void DuplicarNota()
        {
            ModeloOrigem = ctl_modelo.Text;
            try
            {

                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);
                    rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                    rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                    rmDocumentosReferenciadosDAO = new NfSaidaDocumentosReferenciadosDAO(conn_TRAN);

                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);
                    if (SalvarRegistroSaida(false))
                    {
                        if (!SalvarRegistroSaidaItem(false))
                        {
                            tran.Rollback();
                        }
                    }
                    else
                    {
                        tran.Rollback();
                    }
                    tran.Commit();

                    MessageBox.Show("Nota  : " + NumeroNotaSaida.ToString() + " Série : " + SerieNotaSaida + " gerada com sucesso!", "Atenção!",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    gridFatura.DataSource = null;
                    gridSaidaPagamento.DataSource = null;
                    ctl_nf_saida_id.Text = "";
                    ctl_nf_saida_id.Text = IdNotaSaida.ToString();
                    IdNotaSaida = 0;
                    NumeroNotaSaida = 0;
                    SerieNotaSaida = "";
                }

            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, "Atenção!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção!",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds and inserts the header of a new model 55 note inside tran. It takes the customer,
        /// seller, observation and all tax and value totals from the controls currently on screen.
        /// The method returns true or throws; the catch sets false and rethrows, so callers never
        /// receive false.
        /// </summary>
        private bool SalvarRegistroSaida(bool NotaDevolucao)
        {
            bool retorno = true;
            try
            {
                int IdVendedor = 0;
                int IdPessoa = 0;
                int IdNatureza = 0;
                string Transporte = "";
                string CPFTransporte = "";

                // The ids are parsed only when the matching name box has text. Otherwise they stay
                // 0. The check is on the txt box but the value is parsed from the ctl id box.
                if (txtPessoa.Text != "")
                {
                    IdPessoa = Convert.ToInt32(ctl_pessoa_id.Text);
                }
                if (txtVendedor.Text != "")
                {
                    IdVendedor = Convert.ToInt32(ctl_vendedor_id.Text);
                }
                nfSaida = new NfSaida();
                // A return uses natureza id 5 and finNFe "4". Any other call uses natureza id 13
                // and finNFe "1".
                if (NotaDevolucao)
                {
                    IdNatureza = 5;
                    nfSaida.finNFe = "4";
                }
                else
                {
                    IdNatureza = 13;
                    nfSaida.finNFe = "1";
                }
                nfSaida.modelo_importado = "";
                nfSaida.lista_notas_importada = "";
                nfSaida.vendedor_id = IdVendedor;
                nfSaida.observacao = ctl_observacao.Text;
                nfSaida.vendedor_id = IdVendedor;
                nfSaida.pessoa_id = IdPessoa;
                nfSaida.natureza_operacao_id = IdNatureza;
                nfSaida.modelo = "55";
                nfSaida.serie = UteisEmpresa.Serie;
                nfSaida.subserie = "";
                // The next note number is looked up for the company, series and model 55 on tran,
                // so it is read inside the same transaction as the insert.
                nfSaida.numero_nota = rmNfSaidaDAO.retornaNumeroNota(UteisEmpresa.IdEmpresa,
                    nfSaida.serie,"","55", tran);
                // The exit date and issue date both come from the server clock and not from the
                // local machine.
                nfSaida.data_saida = UteisForms.DataServidor();
                nfSaida.data_emissao = UteisForms.DataServidor();
                nfSaida.chavenfe = "";
                // The totals are copied as they are from the screen, so the new note carries the
                // same values as the note being returned or duplicated.
                nfSaida.base_icms = ctl_base_icms.Value;
                nfSaida.base_pis = ctl_base_pis.Value;
                nfSaida.base_cofins = ctl_base_cofins.Value;
                nfSaida.valor_icms = ctl_valor_icms.Value;
                nfSaida.valor_icms_st = ctl_valor_icms_st.Value;
                nfSaida.valor_cofins = ctl_valor_cofins.Value;
                nfSaida.valor_pis = ctl_valor_pis.Value;
                nfSaida.valor_iss = ctl_valor_iss.Value;
                nfSaida.valor_frete = ctl_valor_frete.Value;
                nfSaida.valor_despesas = ctl_valor_despesas.Value;
                nfSaida.valor_ipi = ctl_valor_ipi.Value;
                nfSaida.valor_seguro = ctl_valor_seguro.Value;
                nfSaida.valor_desconto = ctl_valor_desconto.Value;
                nfSaida.valor_produtos = ctl_valor_produtos.Value;
                nfSaida.valor_nf = ctl_valor_nf.Value;
                nfSaida.valor_diferenca = 0;
                nfSaida.ipi_naoincluso_baseicms = "N";
                nfSaida.frete_naoincluso_baseicms = "N";
                nfSaida.despesa_naoincluso_baseicms = "N";
                nfSaida.seguro_naoincluso_baseicms = "N";
                // The new note starts with an empty SEFAZ receipt, protocol and XML fields, and
                // with status "A".
                nfSaida.status_sefaz = 2;
                nfSaida.recibo_sefaz = "";
                nfSaida.protocolo_sefaz = "";
                nfSaida.tpEmis = ConfiguracaoSistema.TipoEmissaoNFe;
                nfSaida.indFinal = "1";
                nfSaida.dhCont = "";
                nfSaida.xJust = "";
                // indPres is "1" when the in-person operation box is checked and "9" otherwise.
                if (ctl_operacao_presencial.Checked)
                {
                    nfSaida.indPres = "1";
                }
                else
                {
                    nfSaida.indPres = "9";
                }
                nfSaida.nf_importada = "N";
                nfSaida.status_nf_saida = "A";
                nfSaida.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                nfSaida.empresa_id = UteisEmpresa.IdEmpresa;
                nfSaida.valor_desconto_digitado = 0;
                nfSaida.valor_seguro_digitado = 0;
                nfSaida.valor_frete_digitado = 0;
                nfSaida.valor_despesas_digitado = 0;
                nfSaida.FCPUFDest = 0;
                nfSaida.ICMSUFDest = 0;
                nfSaida.ICMSUFRemet = 0;
                nfSaida.terminal_id = 0;
                // CPFTransporte is never assigned after its declaration, so cpfcnpj is always
                // stored as an empty string. The freight type is always "9".
                nfSaida.cpfcnpj = CPFTransporte;
                Transporte = "9";
                nfSaida.tipo_frete = Transporte;
                nfSaida.nome_pessoa = txtPessoa.Text;
                nfSaida.xml_cancelamento = "";
                nfSaida.xml_envio = "";
                nfSaida.xml_retorno = "";

                // The id, number and series are read back from the model after the insert. The
                // item step and the final message therefore depend on InserirRegistro filling in
                // nf_saida_id.
                rmNfSaidaDAO.InserirRegistro(nfSaida, tran);
                retorno = true;
                IdNotaSaida = nfSaida.nf_saida_id;
                NumeroNotaSaida = nfSaida.numero_nota;
                SerieNotaSaida = nfSaida.serie;
            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }
            finally
            {
            }

            return retorno;
        }

        /// <summary>
        /// Copies every item of the source note into the new header IdNotaSaida, inside tran. Each
        /// item's CST, CFOP, PIS/COFINS CST and final cost are chosen by the return flag and the
        /// system settings. It returns true or throws.
        /// </summary>
        private bool SalvarRegistroSaidaItem(bool NotaDevolucao)
        {
            bool retorno = true;
            try
            {
                // The source items are read on a separate connection with a WHERE clause built
                // from the parsed id. The parse to Int32 means only a number reaches the SQL text.
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    NfSaidaItensDAO rmNota = new NfSaidaItensDAO(conn);
                    int NumeroItem = 1;
                    foreach (NfSaidaItens nota in rmNota.TodosRegistros(" WHERE NS.nf_saida_id = " + Convert.ToInt32(ctl_nf_saida_id.Text).ToString()))
                    {
                        nfSaidaItens = new NfSaidaItens();
                        nfSaidaItens.orig_N11 = "0";
                        nfSaidaItens.gerou_nota = "N";
                        // The CST is changed only on a return of an item that has ICMS ST. A base
                        // reduction above 0 gives "070" and no reduction gives "010". In every
                        // other case the source CST is kept.
                        if (nota.valor_icms_st > 0)
                        {
                            if (NotaDevolucao)
                            {
                                if (nota.reducao_base_caulculo > 0)
                                {
                                    nfSaidaItens.cst = "070";
                                }
                                else
                                {
                                    nfSaidaItens.cst = "010";
                                }
                            }
                            else
                            {
                                nfSaidaItens.cst = nota.cst;
                            }
                        }
                        else
                        {
                            nfSaidaItens.cst = nota.cst;
                        }
                        nfSaidaItens.nf_saida_id = IdNotaSaida;
                        nfSaidaItens.produto_id = nota.produto_id;
                        nfSaidaItens.unidademedida_id = nota.unidademedida_id;
                        nfSaidaItens.quantidade = nota.quantidade;
                        nfSaidaItens.preco_venda = nota.preco_venda;
                        nfSaidaItens.valor_frete = nota.valor_frete;
                        nfSaidaItens.valor_ipi = nota.valor_ipi;
                        nfSaidaItens.valor_seguro = nota.valor_seguro;
                        nfSaidaItens.aliquota_icms_debito = nota.aliquota_icms_debito;
                        nfSaidaItens.valor_iss = nota.aliquota_iss;
                        nfSaidaItens.valor_icms_st = nota.valor_icms_st;
                        nfSaidaItens.valor_simples_nacional = nota.valor_simples_nacional;
                        nfSaidaItens.percentual_frete = nota.percentual_frete;
                        nfSaidaItens.percentual_ipi = nota.percentual_ipi;
                        nfSaidaItens.percentual_despesas = nota.percentual_despesas;
                        nfSaidaItens.percentual_seguro = nota.percentual_seguro;
                        nfSaidaItens.percentual_desconto = nota.percentual_desconto;
                        nfSaidaItens.valor_desconto = nota.valor_desconto;
                        nfSaidaItens.valor_despesas = nota.valor_despesas;
                        nfSaidaItens.base_calc_icms = nota.base_calc_icms;
                        nfSaidaItens.valor_icms = nota.valor_icms;
                        nfSaidaItens.percentual_mva = nota.percentual_mva;
                        nfSaidaItens.aliquota_icms_st_credito = nota.aliquota_icms_st_credito;
                        nfSaidaItens.aliquota_icms_st_debito = nota.aliquota_icms_st_debito;
                        nfSaidaItens.aliquota_iss = nota.aliquota_iss;
                        nfSaidaItens.aliquota_simples_nacional = nota.aliquota_simples_nacional;
                        nfSaidaItens.base_calc_icms_st = nota.base_calc_icms_st;
                        nfSaidaItens.aliquota_pis = nota.aliquota_pis;
                        nfSaidaItens.aliquota_cofins = nota.aliquota_cofins;
                        nfSaidaItens.base_cofins = nota.base_cofins;
                        nfSaidaItens.base_pis = nota.base_pis;
                        nfSaidaItens.valor_cofins = nota.valor_cofins;
                        nfSaidaItens.valor_pis = nota.valor_pis;
                        string CFop = "";
                        // On a return, the CFOP depends on whether the company's state equals the
                        // customer's state in txtEstado, and on whether the source CST is "060".
                        // The same state gives a code starting with 1 and a different state gives
                        // a code starting with 2. A duplicate keeps the source CFOP.
                        if (NotaDevolucao)
                        {
                            if (UteisEmpresa.Estado == txtEstado.Text)
                            {
                                if (nota.cst == "060")
                                {
                                    CFop = "1411";
                                }
                                else
                                {
                                    CFop = "1202";
                                }
                            }
                            else
                            {
                                if (nota.cst == "060")
                                {
                                    CFop = "2411";
                                }
                                else
                                {
                                    CFop = "2202";
                                }
                            }
                        }
                        else
                        {
                            CFop = nota.cfop;
                        }
                        // An empty CFOP only shows a warning with the product id. The item is
                        // still inserted with the empty CFOP.
                        if (CFop == "")
                        {
                            MessageBox.Show("produto sem CFOP de saida ! \n" +
                                "ProdutoId: "+nfSaidaItens.produto_id.ToString(),"Atenção",MessageBoxButtons.OK,MessageBoxIcon.Error);
                        }
                        nfSaidaItens.cfop = CFop;
                        nfSaidaItens.tipo_pis_cofins_id = nota.tipo_pis_cofins_id;
                        TipoPisCofins pisDuplicar = new TipoPisCofins();
                        // When the PIS/COFINS type is not found, cst_pis_cofins is left at the new
                        // object's default. When it is found, a return takes the type's entry CST
                        // and a duplicate takes the source CST.
                        pisDuplicar = UteisForms.BuscaTipoPisCofins(nota.tipo_pis_cofins_id);
                        if (pisDuplicar != null)
                        {
                            if (NotaDevolucao)
                            {
                                nfSaidaItens.cst_pis_cofins = pisDuplicar.NomeCstEntrada;
                            }
                            else
                            {
                                nfSaidaItens.cst_pis_cofins = nota.cst_pis_cofins;
                            }
                        }
                        nfSaidaItens.cod_natureza_receita = nota.cod_natureza_receita;
                        nfSaidaItens.reducao_base_caulculo = nota.reducao_base_caulculo;
                        // Every copied item goes to the configured exit stock location, with no
                        // validity date and with consolidation set to "N".
                        nfSaidaItens.local_estoque_id = ConfiguracaoSistema.IdLocalEstoqueSaida;
                        nfSaidaItens.data_validade = null;
                        nfSaidaItens.consolida_estoque = "N";
                        nfSaidaItens.quantidade_anterior = 0;
                        nfSaidaItens.valor_total = nota.valor_total;
                        nfSaidaItens.tipo_ipi_id = 0;
                        nfSaidaItens.enquadramento_ipi = 0;
                        nfSaidaItens.valor_custo = nota.valor_custo;
                        nfSaidaItens.preco_custo_fornecedor = nota.preco_custo_fornecedor;
                        nfSaidaItens.custo_final = nota.custo_final;
                        decimal preco_custo = 0;

                        // With margin type "1" the source final cost is kept. Otherwise the cost
                        // is recomputed from the net unit price, which is the price minus the
                        // discount per unit plus the expenses per unit. For example, price 10,
                        // quantity 4, discount 8 and expenses 4 give 10 − 2 + 1 = 9. A zero
                        // quantity raises DivideByZeroException here.
                        if (ConfiguracaoSistema.TipoMargemLucro == "1")
                        {
                            preco_custo = nota.custo_final;
                        }
                        else
                        {
                            preco_custo = UteisForms.CalculaCustoFinalnaVenda(nfSaidaItens.produto_id,
                                nfSaidaItens.preco_venda -
                                (nfSaidaItens.valor_desconto / nfSaidaItens.quantidade) +
                                (nfSaidaItens.valor_despesas / nfSaidaItens.quantidade),
                                nfSaidaItens.aliquota_pis,
                                nfSaidaItens.aliquota_cofins,
                                nfSaidaItens.aliquota_icms_debito,
                                (decimal)nfSaidaItens.valor_custo, nfSaidaItens.reducao_base_caulculo);

                        }
                        // A computed cost of 0 falls back to the supplier cost price.
                        if (preco_custo == 0)
                        {
                            nfSaidaItens.custo_final = nota.preco_custo_fornecedor;
                        }
                        else
                        {
                            nfSaidaItens.custo_final = preco_custo;
                        }
                        nfSaidaItens.numero_item = NumeroItem;
                        // The insert uses the rm DAO on tran, not the read connection, so the item
                        // belongs to the new note's transaction.
                        rmNfSaidaItensDAO.InserirRegistro(nfSaidaItens, tran);
                        NumeroItem++;
                    }
                }
            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }
            finally
            {
            }
            return retorno;
        }

        /// <summary>
        /// Asks for confirmation before a partial return. It requires a note to be loaded;
        /// otherwise it shows an error and does nothing.
        /// </summary>
        private void gerarDevoluçãoDeVendaPARCIALToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ctl_nf_saida_id.Text != "")
            {
                if (MessageBox.Show("Confirma a Devolução Parcial desta nota  " +
                        ctl_nf_saida_id.Text + " ? "
                        , "A T E N Ç Ã O !"
                        , System.Windows.Forms.MessageBoxButtons.YesNo
                        , System.Windows.Forms.MessageBoxIcon.Question)
                            == System.Windows.Forms.DialogResult.Yes)
                {
                    DevolucaoParcial();
                }
            }
            else
            {
                MessageBox.Show("selecione a nota a ser devolvida !", "Atenção!",
                 MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }

        /// <summary>
        /// Creates a return note for only the items the user picks. The dialog receives the id list
        /// of every grid item, and the static FrmDevolucaoNotaParcial.Lista stays null when nothing
        /// should be returned.
        /// </summary>
        private void DevolucaoParcial()
        {
            string NumeroItensDevolução = SelecionarDevolucaoParcial();

            ModeloOrigem = ctl_modelo.Text;
           FrmDevolucaoNotaParcial tela1;
            tela1 = new FrmDevolucaoNotaParcial(NumeroItensDevolução,"S");
            tela1.ShowDialog();
            if (FrmDevolucaoNotaParcial.Lista != null)
            {
                    try
                    {

                        conexaoSQL_TRAN = new ConexaoSql();
                        using (conn_TRAN = conexaoSQL_TRAN.Open())
                        {
                            rmNfSaidaDAO = new NfSaidaDAO(conn_TRAN);
                            rmNfSaidaItensDAO = new NfSaidaItensDAO(conn_TRAN);
                            rmAuditoriaDAO = new AuditoriaDAO(conn_TRAN);
                            rmDocumentosReferenciadosDAO = new NfSaidaDocumentosReferenciadosDAO(conn_TRAN);


                            tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadUncommitted);
                            // The header is written with the return settings. The chosen items are
                            // then written by SalvarRegistroSaidaParcialItem on the same tran.
                            if (SalvarRegistroSaida(true))
                            {
                                if (!SalvarRegistroSaidaParcialItem())
                                {
                                    tran.Rollback();
                                }
                            }
                            else
                            {
                                tran.Rollback();
                            }
                           
                            // As in the full return, the reference to the source note is written
                            // only when it has an access key. It must be written before
                            // ctl_nf_saida_id is switched to the new id.
                            if (ctl_chavenfe.Text != "")
                            {
                                IdNota = IdNotaSaida;
                                NotasReferenciadas(ctl_nf_saida_id.Text);
                                ModeloOrigem = "";
                            }
                            // Unlike the full return, the header refresh runs inside the open
                            // transaction, before the commit.
                            ctl_nf_saida_id.Text = "";
                            ctl_nf_saida_id.Text = IdNotaSaida.ToString();
                            AtualizaCabecalho();
                            tran.Commit();

                            MessageBox.Show("Nota de Devolução : " + NumeroNotaSaida.ToString() + " Série : " + SerieNotaSaida + " gerada com sucesso!", "Atenção!",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                            ctl_nf_saida_id.Text = "";
                            ctl_nf_saida_id.Text = IdNotaSaida.ToString();
                            IdNotaSaida = 0;
                            NumeroNotaSaida = 0;
                            SerieNotaSaida = "";
                        }

                    }
                    catch (SqlException ex)
                    {
                        MessageBox.Show(ex.Message, "Atenção!",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Atenção!",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
            }

        }

        /// <summary>
        /// Joins the nf_saida_itens_id of every row in gridItensNota into a list separated by " ,
        /// ". For example, rows with ids 7, 9 and 12 give "7 , 9 , 12". An empty grid gives "".
        /// </summary>
        private string SelecionarDevolucaoParcial()
        {
            string Lista = "";
            int cont = 1;
            foreach (DataGridViewRow registro in gridItensNota.Rows)
            {
                int Id = Convert.ToInt32(registro.Cells["nf_saida_itens_id"].Value);
                // The separator is added after every row except the last one counted by RowCount.
                // A non-numeric cell value makes Convert.ToInt32 throw.
                if (cont < gridItensNota.RowCount)
                {
                    Lista = Lista + Id.ToString() + " , ";
                }
                else
                {
                    Lista = Lista + Id.ToString();
                }
                cont++;
            }   
            
            return Lista;
        }

    }
}
