/*
 * Builds and saves the return entry note that mirrors the current outgoing note, updates the
 * outgoing note's status, observation and value, and finalizes the note's stock and payments
 * through bll.FinalizarNota. It also handles the transporter attached to the note. The database
 * writes go through the form's DAOs and the shared tran object. SalvarRegistroEntrada must run
 * before SalvarRegistroEntradaItem, because it stores IdNotaEntradaDevolucao, which every entry
 * item points to. The form fields nfEntrada and nfEntradaItens are filled and inserted in place,
 * and each item overwrites the previous one's values before its insert. For the transporter, F2
 * opens a search dialog, the chosen code lands in txtCodTransportador, TextChanged loads the
 * transporter's details, and the insert button saves them and reloads the transporter grid.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmNfSaidaDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Copies the outgoing note's header controls into nfEntrada and inserts it, with an audit
        /// row, as an entry note linked back by nf_saida_id. Both writes use tran. On success the
        /// id found on nfEntrada after the insert is kept in IdNotaEntradaDevolucao. Conversion
        /// failures, such as empty numeric text or an invalid date, are rethrown to the caller, so
        /// the method returns true or throws and never returns false.
        /// </summary>
        private bool SalvarRegistroEntrada()
        {
            bool resultado = false;
            try
            {
                // These flags and zeroed amounts are fixed for every return note and do not depend
                // on any control on the form.
                nfEntrada.nao_atualiza_preco_custo = "N";
                nfEntrada.tipo_emitente = "0";
                // The outgoing note's person becomes the entry note's supplier. Convert.ToInt32
                // throws on empty or non-numeric text, which aborts the whole save.
                nfEntrada.fornecedor_id = Convert.ToInt32(ctl_pessoa_id.Text);
                nfEntrada.descontar_icms_desonerado = "N";
                nfEntrada.valor_icms_st_digitado = 0;
                nfEntrada.natureza_operacao_id = Convert.ToInt32(ctl_natureza_operacao_id.Text);

                nfEntrada.modelo = ctl_modelo.Text;
                nfEntrada.serie = ctl_serie.Text;
                nfEntrada.subserie = ctl_subserie.Text;
                nfEntrada.numero_nota = Convert.ToInt32(ctl_numero_nota.Text);
                // The outgoing note's exit date is used as the entry date. The emission date is
                // copied unchanged.
                nfEntrada.data_entrada = Convert.ToDateTime(ctl_data_saida.Text);
                nfEntrada.data_emissao = Convert.ToDateTime(ctl_data_emissao.Text);
                nfEntrada.observacao = ctl_observacao.Text;
                nfEntrada.chavenfe = ctl_chavenfe.Text;
                // Bases and tax values are copied directly from the outgoing totals, so the entry
                // note carries the same amounts as the note being returned.
                nfEntrada.base_icms = ctl_base_icms.Value;
                nfEntrada.base_icms_st = ctl_base_icms_st.Value;
                nfEntrada.base_cofins = ctl_base_cofins.Value;
                nfEntrada.base_pis = ctl_base_pis.Value;
                nfEntrada.valor_despesa_financeira = 0;
                nfEntrada.valor_inss = 0;
                nfEntrada.valor_icms = ctl_valor_icms.Value;
                nfEntrada.valor_icms_st = ctl_valor_icms_st.Value;
                nfEntrada.valor_cofins = ctl_valor_cofins.Value;
                nfEntrada.valor_pis = ctl_valor_pis.Value;
                nfEntrada.valor_bonificacao = 0;
                nfEntrada.valor_iss = ctl_valor_iss.Value;
                nfEntrada.valor_frete = ctl_valor_frete.Value;
                nfEntrada.valor_despesas = ctl_valor_despesas.Value;
                nfEntrada.valor_ipi = ctl_valor_ipi.Value;
                nfEntrada.valor_seguro = ctl_valor_seguro.Value;
                nfEntrada.valor_desconto = ctl_valor_desconto.Value;
                nfEntrada.valor_desconto_digitado = ctl_valor_desconto_digitado.Value;
                nfEntrada.valor_seguro_digitado = ctl_valor_seguro_digitado.Value;
                nfEntrada.valor_frete_digitado = ctl_valor_frete_digitado.Value;
                nfEntrada.valor_despesas_digitado = ctl_valor_despesas_digitado.Value;
                nfEntrada.valor_produtos = ctl_valor_produtos.Value;
                nfEntrada.valor_nf = ctl_valor_nf.Value;
                nfEntrada.valor_diferenca = 0;

                // Every "not included" flag is "N", matching the nao_incluso amounts that are set
                // to zero below.
                nfEntrada.substituicao_tributacao_nao_incluso_nf = "N";
                nfEntrada.frete_naoincluso_nf = "N";
                nfEntrada.despesa_naoincluso_nf = "N";
                nfEntrada.seguro_naoincluso_nf = "N";
                nfEntrada.ipi_naoincluso_baseicms = "N";
                nfEntrada.frete_naoincluso_baseicms = "N";
                nfEntrada.despesa_naoincluso_baseicms = "N";
                nfEntrada.PautaFiscal = "N";
                nfEntrada.desconto_naoincluso_nf = "N";

                nfEntrada.nf_importada = "N";
                // The entry note is inserted already with status "F", the same letter that
                // AtualizaStatusNf writes on the outgoing note.
                nfEntrada.status_nf_entrada = "F";

                nfEntrada.base_FCP = 0;
                nfEntrada.base_FCP_ST = 0;
                nfEntrada.valor_FCP = 0;
                nfEntrada.valor_FCP_ST = 0;
                nfEntrada.valor_despesas_nao_incluso = 0;
                nfEntrada.valor_frete_nao_incluso = 0;
                nfEntrada.valor_seguro_nao_incluso = 0;
                nfEntrada.valor_icms_st_nao_incluso = 0;
                nfEntrada.valor_icms_desonerado = 0;

                nfEntrada.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                nfEntrada.empresaid = UteisEmpresa.IdEmpresa;
                // Links the entry note to the outgoing note it returns, using the id shown on the
                // form.
                nfEntrada.nf_saida_id = Convert.ToInt32(ctl_nf_saida_id.Text);

                // insere registro de auditoria
                rmAuditoriaDAO.InsereRegistroTransacao(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Nota de Entrada", "Inseriu a Nota de Entrada - Devolução :" + nfEntrada.numero_nota.ToString() + " série : " + nfEntrada.serie, "FrmNfEntradaDetalhe", "0", UteisEmpresa.IdEmpresa, tran);

                // insere registro na tabela nf_entrada
                rmNfEntradaDAO.InserirRegistro(nfEntrada, tran);
                // Read after InserirRegistro. SalvarRegistroEntradaItem copies this value into
                // every item.
                IdNotaEntradaDevolucao = nfEntrada.nf_entrada_id;
                resultado = true;
            }
            catch (Exception es)
            {
                // Passes any failure up unchanged, so resultado only matters on the success path.
                throw es;
            }
            return resultado;
        }

        /// <summary>
        /// Reads the outgoing note's items from the database, not from the grid, and inserts each
        /// one as an item of the return entry note, with its own audit row. Reads use a new
        /// connection, while inserts go through rmNfEntradaItensDAO with tran. Unlike
        /// SalvarRegistroEntrada, errors are shown in a message box and reported as false, so the
        /// caller must check the result. When the note has no items, nothing is inserted and the
        /// method returns true.
        /// </summary>
        private bool SalvarRegistroEntradaItem()
        {
            bool resultado = false;
            try
            {
                // This connection serves only the read of the outgoing items, and the using block
                // closes it when the loop ends.
                using (SqlConnection conecta = new ConexaoSql().Open())
                {
                    NfSaidaItensDAO rmNfSaidaItensDAO = new NfSaidaItensDAO(conecta);

                    // Items are numbered in the order the query returns them, starting at 1. For
                    // example, three items get numero_item 1, 2 and 3.
                    int item = 1;

                    // variavel com itens de venda de cliente
                    foreach (NfSaidaItens rmItensNotaEntrada in rmNfSaidaItensDAO.TodosRegistros(Convert.ToInt32(ctl_nf_saida_id.Text), null))
                    {
                        // Every item points to the entry note id captured by
                        // SalvarRegistroEntrada, so that method must have run first in the same
                        // save.
                        nfEntradaItens.nf_entrada_id = IdNotaEntradaDevolucao;
                        nfEntradaItens.produto_id = rmItensNotaEntrada.produto_id;
                        nfEntradaItens.ref_fornecedor = "";
                        nfEntradaItens.valor_despesas_nao_incluso = 0;
                        nfEntradaItens.valor_frete_nao_incluso = 0;
                        nfEntradaItens.valor_seguro_nao_incluso = 0;
                        nfEntradaItens.valor_icms_st_nao_incluso = 0;
                        nfEntradaItens.substituicao_tributacao_nao_incluso_nf = "N";
                        nfEntradaItens.frete_naoincluso_nf = "N";
                        nfEntradaItens.despesa_naoincluso_nf = "N";
                        nfEntradaItens.seguro_naoincluso_nf = "N";
                        nfEntradaItens.unidademedida_id = rmItensNotaEntrada.unidademedida_id;
                        // The full quantity is copied with a packaging size of 1, so the unit
                        // quantity equals the quantity. For example, 5 sold units give quantidade
                        // 5, quantidade_embalagem 1 and quantidade_unitaria 5.
                        nfEntradaItens.quantidade = rmItensNotaEntrada.quantidade;
                        nfEntradaItens.consolida_estoque = "N";
                        nfEntradaItens.quantidade_anterior = 0;
                        nfEntradaItens.valor_icms_desonerado = 0;
                        nfEntradaItens.quantidade_embalagem = 1;
                        nfEntradaItens.quantidade_unitaria = rmItensNotaEntrada.quantidade;
                        // The outgoing sale price fills all four cost fields, so the returned
                        // goods are valued at the price they were sold for. Current and suggested
                        // sale prices, margins and markup are zeroed.
                        nfEntradaItens.preco_custo_fornecedor = rmItensNotaEntrada.preco_venda;
                        nfEntradaItens.preco_custo_descontado = rmItensNotaEntrada.preco_venda;
                        nfEntradaItens.preco_custo_liquido = rmItensNotaEntrada.preco_venda;
                        nfEntradaItens.preco_custo_final = rmItensNotaEntrada.preco_venda;
                        nfEntradaItens.preco_venda_atual = 0;
                        nfEntradaItens.preco_venda_sugerido = 0;
                        nfEntradaItens.margem_padrao = 0;
                        nfEntradaItens.margem_lucro = 0;
                        nfEntradaItens.margem_lucro2 = 0;
                        nfEntradaItens.markup = 0;
                        // Item charges and taxes are copied from the outgoing item. The
                        // percentual_frete, ipi, despesas and seguro fields below also take these
                        // same value fields.
                        nfEntradaItens.valor_frete = rmItensNotaEntrada.valor_frete;
                        nfEntradaItens.valor_ipi = rmItensNotaEntrada.valor_ipi;
                        nfEntradaItens.valor_despesas = rmItensNotaEntrada.valor_despesas;
                        nfEntradaItens.valor_seguro = rmItensNotaEntrada.valor_seguro;
                        nfEntradaItens.valor_desconto = rmItensNotaEntrada.valor_desconto;
                        nfEntradaItens.valor_icms = rmItensNotaEntrada.valor_icms;
                        nfEntradaItens.valor_iss = rmItensNotaEntrada.valor_iss;
                        nfEntradaItens.valor_inss = 0;
                        nfEntradaItens.valor_bonificacao = 0;
                        nfEntradaItens.valor_despesa_financeira = 0;
                        nfEntradaItens.valor_icms_st = rmItensNotaEntrada.valor_icms_st;
                        nfEntradaItens.valor_pauta_fiscal = 0;
                        nfEntradaItens.valor_antecipacao_parcial = 0;
                        nfEntradaItens.valor_simples_nacional = rmItensNotaEntrada.valor_simples_nacional;
                        nfEntradaItens.percentual_frete = rmItensNotaEntrada.valor_frete;
                        nfEntradaItens.percentual_ipi = rmItensNotaEntrada.valor_ipi;
                        nfEntradaItens.percentual_despesas = rmItensNotaEntrada.valor_despesas;
                        nfEntradaItens.percentual_seguro = rmItensNotaEntrada.valor_seguro;
                        nfEntradaItens.percentual_desconto = rmItensNotaEntrada.percentual_desconto;
                        nfEntradaItens.percentual_mva = rmItensNotaEntrada.percentual_mva;
                        nfEntradaItens.percentual_inss = 0;
                        nfEntradaItens.percentual_antecipacao_parcial = 0;
                        nfEntradaItens.percentual_despesa_financeira = 0;
                        // Both the ICMS credit rate and the debit rate take the outgoing item's
                        // debit rate.
                        nfEntradaItens.aliquota_icms_credito = rmItensNotaEntrada.aliquota_icms_debito;
                        nfEntradaItens.aliquota_icms_debito = rmItensNotaEntrada.aliquota_icms_debito;
                        nfEntradaItens.aliquota_icms_st_credito = rmItensNotaEntrada.aliquota_icms_st_credito;
                        nfEntradaItens.aliquota_icms_st_debito = rmItensNotaEntrada.aliquota_icms_st_debito;
                        nfEntradaItens.aliquota_iss = rmItensNotaEntrada.aliquota_iss;
                        nfEntradaItens.aliquota_simples_nacional = rmItensNotaEntrada.aliquota_simples_nacional;
                        nfEntradaItens.base_calc_simples_nacional = 0;
                        // ICMS, ICMS-ST, PIS and COFINS bases, the CFOP, the CST and the
                        // PIS/COFINS classification are carried over as they are, while the
                        // Simples Nacional base and all FCP fields are zeroed.
                        nfEntradaItens.base_calc_icms = rmItensNotaEntrada.base_calc_icms;
                        nfEntradaItens.base_calc_icms_st = rmItensNotaEntrada.base_calc_icms_st;
                        nfEntradaItens.base_pis = rmItensNotaEntrada.base_pis;
                        nfEntradaItens.base_cofins = rmItensNotaEntrada.base_cofins;
                        nfEntradaItens.cfop = rmItensNotaEntrada.cfop;
                        nfEntradaItens.cst = rmItensNotaEntrada.cst;
                        nfEntradaItens.valor_pis = rmItensNotaEntrada.valor_pis;
                        nfEntradaItens.aliquota_pis = rmItensNotaEntrada.aliquota_pis;
                        nfEntradaItens.valor_cofins = rmItensNotaEntrada.valor_cofins;
                        nfEntradaItens.aliquota_cofins = rmItensNotaEntrada.aliquota_cofins;
                        nfEntradaItens.tipo_pis_cofins_id = rmItensNotaEntrada.tipo_pis_cofins_id;
                        nfEntradaItens.cst_pis_cofins = rmItensNotaEntrada.cst_pis_cofins;
                        nfEntradaItens.cod_natureza_receita = rmItensNotaEntrada.cod_natureza_receita;
                        nfEntradaItens.reducao_base_caulculo = rmItensNotaEntrada.reducao_base_caulculo;
                        nfEntradaItens.local_estoque_id = rmItensNotaEntrada.local_estoque_id;
                        nfEntradaItens.marcacao_preco = "N";
                        nfEntradaItens.data_validade = rmItensNotaEntrada.data_validade;
                        nfEntradaItens.lote = "";
                        nfEntradaItens.tipo_credito_pis_cofins = rmItensNotaEntrada.tipo_credito_pis_cofins;
                        nfEntradaItens.natureza_base_calculo_pis_cofins = rmItensNotaEntrada.natureza_base_calculo_pis_cofins;
                        // Uses the running counter, which is incremented only after a successful
                        // insert.
                        nfEntradaItens.numero_item = item;
                        nfEntradaItens.base_FCP = 0;
                        nfEntradaItens.base_FCP_ST = 0;
                        nfEntradaItens.valor_FCP = 0;
                        nfEntradaItens.valor_FCP_ST = 0;
                        nfEntradaItens.aliquota_FCP = 0;
                        nfEntradaItens.aliquota_FCP_ST = 0;
                        // Each item of the return note is inserted already marked as checked.
                        nfEntradaItens.conferido = "S";


                        // insere registro de auditoria
                        rmAuditoriaDAO.InsereRegistroTransacao(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Nota de Entrada", "Inseriu o produto  :" + nfEntradaItens.produto_id.ToString() + " na nota  : " + nfEntrada.numero_nota.ToString() + " série : " + nfEntrada.serie, "FrmNfEntradaDetalhe", "0", UteisEmpresa.IdEmpresa, tran);

                        // insere registro na tabela de itens de entrada
                        rmNfEntradaItensDAO.InserirRegistro(nfEntradaItens, tran);

                        item++;
                    }
                }
                // Also reached when the query returned no items.
                resultado = true;
            }
            catch (Exception ex)
            {
                // Shows the error and reports false instead of throwing, unlike the header save.
                MessageBox.Show(" Erro :: " + ex.Message);
                return false;
            }
            return resultado;
        }

        /// <summary>
        /// Deletes the return entry note with the given id. When rmNfEntradaDAO exists, the delete
        /// uses it inside tran. Otherwise it uses a DAO bound to the freshly opened connection,
        /// with no transaction. Errors are written to the error log file and rethrown.
        /// </summary>
        private void ApagaNotaDevolucao(int IdNotaFiscal)
        {
            try
            {
                using (SqlConnection conecta = new ConexaoSql().Open())
                {
                    // This fallback DAO is tied to the new connection and is used only when
                    // rmNfEntradaDAO is null.
                    NfEntradaDAO nfEntradaDAO = new NfEntradaDAO(conecta);

                    if (rmNfEntradaDAO != null)
                    {
                        rmNfEntradaDAO.ApagaNotaDevolucao(IdNotaFiscal, tran);
                    }
                    else
                    {
                        nfEntradaDAO.ApagaNotaDevolucao(IdNotaFiscal, null);
                    }

                }
            }
            catch (Exception ex)
            {
                // Registra a string de erro.                 
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "AtualizaStatusNf", ex.Message);

                throw ex;
            }
        }

        /// <summary>
        /// Writes status "F" to the outgoing note, with a third argument chosen by model and
        /// series. A model starting with "55" gives 0 and one starting with "65" gives 1. Any other
        /// model gives 100 when the series is below 300, and 0 otherwise. For example, model "01"
        /// with series "1" gives 100, and with series "890" it gives 0. Errors are logged and
        /// rethrown.
        /// </summary>
        private void AtualizaStatusNf(int IdNotaFiscal)
        {
            try
            {
                // Substring(0, 2) throws on a model shorter than two characters, and that error is
                // caught, logged and rethrown.
                if (this.ctl_modelo.Text.Substring(0, 2) == "55")
                {
                    rmNfSaidaDAO.AtualizaStatusNf(IdNotaFiscal, "F", 0, tran);
                }
                else if (this.ctl_modelo.Text.Substring(0, 2) == "65")
                {
                    rmNfSaidaDAO.AtualizaStatusNf(IdNotaFiscal, "F", 1, tran);
                }
                else if (Convert.ToInt32(this.ctl_serie.Text.ToString()) < 300)
                {
                    rmNfSaidaDAO.AtualizaStatusNf(IdNotaFiscal, "F", 100, tran);
                }
                else
                {
                    rmNfSaidaDAO.AtualizaStatusNf(IdNotaFiscal, "F", 0, tran);
                }
            }
            catch (Exception ex)
            {
                // Registra a string de erro. 
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "AtualizaStatusNf", ex.Message);

                throw ex;
            }
        }

        /// <summary>
        /// Saves the observation text from the form onto the outgoing note inside tran. Errors are
        /// logged and rethrown.
        /// </summary>
        private void AtualizaObservacao(int IdNotaFiscal)
        {
            try
            {
                rmNfSaidaDAO.AtualizaObsevacao(IdNotaFiscal, this.ctl_observacao.Text, tran);
            }
            catch (Exception ex)
            {
                // Registra a string de erro.
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "AtualizaStatusNf", ex.Message);

                throw ex;
            }
        }

        /// <summary>
        /// Saves the note total from ctl_valor_nf onto the outgoing note inside tran. Errors are
        /// logged and rethrown.
        /// </summary>
        private void AtualizaValorNF(int IdNotaFiscal)
        {
            try
            {
                rmNfSaidaDAO.AtualizaValorNF(IdNotaFiscal, this.ctl_valor_nf.Value, tran);
            }
            catch (Exception ex)
            {
                // Registra a string de erro.
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "AtualizaStatusNf", ex.Message);

                throw ex;
            }
        }


        /// <summary>
        /// Walks the item grid to build the action text and read row values, then makes one call to
        /// bll.FinalizarNota with the grids, payment and cheque data and the DAOs, all under tran.
        /// The result of that call is returned. Operacao is passed through unchanged. Afterwards,
        /// AtualizaProdutoGrade runs for the Retorno value unless the return flag or the CFOP
        /// excludes it. Errors are rethrown.
        /// </summary>
        private bool acertaEstoque(int Operacao)
        {
            bool resultado = true;
            string acao = "";
            string devolucao = "";
            int Retorno = 0;
            string cfop = "";
            // -1 marks "no selection" and stays in place when the matching combo box text is
            // empty.
            int Idpessoa = -1;
            int IdContaBancaria = -1;
            int IdDepartamento = -1;


            try
            {
                // Each pass overwrites devolucao, cfop, Retorno and acao, so after the loop they
                // hold the last row's values. Cells are read by fixed index (1 is Retorno, 11 is
                // cfop, 30 is devolucao), and a null cell value makes ToString throw.
                for (int j = 0; j < gridItensNota.Rows.Count; j++)
                {
                    if (gridItensNota.RowCount > 0)
                    {
                        string kitCompleto = gridItensNota.Rows[j].Cells[31].Value.ToString();
                        devolucao = gridItensNota.Rows[j].Cells[30].Value.ToString();
                        int NumeroItem = int.Parse(gridItensNota.Rows[j].Cells[2].Value.ToString());
                        int Produto = int.Parse(gridItensNota.Rows[j].Cells[28].Value.ToString());
                        decimal vlPreco = Convert.ToDecimal(gridItensNota.Rows[j].Cells[7].Value.ToString());
                        decimal vlQuantidade = Convert.ToDecimal(gridItensNota.Rows[j].Cells[9].Value.ToString());
                        decimal Acerto = Convert.ToDecimal(gridItensNota.Rows[j].Cells[29].Value.ToString());
                        cfop = gridItensNota.Rows[j].Cells[11].Value.ToString();
                        Retorno = int.Parse(gridItensNota.Rows[j].Cells[1].Value.ToString());

                        // Only the first 20 characters of the person's name go into the action
                        // text. For example, a 35-character name is cut to its first 20
                        // characters.
                        if (txtPessoa.Text.Length > 20)
                        {
                            acao = "NF-Mod.:" + ctl_modelo.Text + " - IdNota : " + ctl_nf_saida_id.Text + " - " + txtPessoa.Text.Substring(0, 20);
                        }
                        else
                        {
                            acao = "NF-Mod.:" + ctl_modelo.Text + " - IdNota : " + ctl_nf_saida_id.Text + " - " + txtPessoa.Text;
                        }
                    }

                    // The combo boxes are read on every pass even though they do not depend on the
                    // row. Casting SelectedValue to int throws if it holds no int.
                    if (this.txtFormaPagamento.Text != "")
                    {
                        int IdFormaPagto = (int)this.txtFormaPagamento.SelectedValue;
                    }
                    if (txtBanco.Text != "")
                    {
                        IdContaBancaria = (int)this.txtBanco.SelectedValue;
                    }
                    if (txtDepartamento.Text != "")
                    {
                        IdDepartamento = (int)this.txtDepartamento.SelectedValue;
                    }
                    if (this.txtContaBancaria.Text != "")
                    {
                        Idpessoa = (int)this.txtContaBancaria.SelectedValue;
                    }
                    if (resultado == false)
                    {
                        break;
                    }
                }

                // A single call handles the whole grid. Its boolean becomes the method's result
                // whatever the loop did.
                resultado = bll.FinalizarNota(gridItensNota, acao, ctl_modelo.Text, Convert.ToInt32(ctl_nf_saida_id.Text), Operacao, gridSaidaPagamento, ctl_data_emissao.Text, ctl_numero_nota.Text, txtPessoa.Text, gridFatura, gridCheque, txtCodEmitente.Text, txtEmitente.Text, txtContaEmitente.Text, IdContaBancaria, txtAgencia.Text, IdDepartamento, Idpessoa, txtValorCheque.Value, TotalCheque(), ctl_valor_nf.Value, lbl_lista_notas_importadas.Text, ModeloImportado, gridVendaCartao, rmNfSaidaDAO, rmNfSaidaItensDAO, rmUteisEstoqueDAO, rmContaMovimentacaoDAO, rmFormaPagamentoDAO, rmNfSaidaPagamentoDAO, rmContaPagarReceberDAO, rmVendaCartaoDAO, Convert.ToInt32(ctl_pessoa_id.Text), Convert.ToInt32(ctl_natureza_operacao_id.Text), tran, rmPessoa_ValeCreditoDAO, rmControlePerdaDAO, rmProdutoValidadeDAO);

                // Atualiza os GRADES se for produto GRADE
                if (devolucao == "N" && cfop != "5929" && cfop != "6929")
                {
                    if (cfop != "5922" && cfop != "6922" && cfop != "5923" && cfop != "6923")
                    {
                        AtualizaProdutoGrade(Retorno);
                    }
                }
            }
            catch (Exception es)
            {
                throw es;
            }

            return resultado;

        }

        /// <summary>
        /// A saved note (its id text is present) with no item rows cannot be closed. The form
        /// warns, calls btnNovo_Click and cancels the closing. Unsaved notes and notes with items
        /// close normally.
        /// </summary>
        private void FrmNfSaidaDetalhe_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((ctl_nf_saida_id.Text != "") && (gridItensNota.RowCount == 0))
            {
                MessageBox.Show("Esta nota não possui itens !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.btnNovo_Click(null, null);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// F2 in the transporter field opens the transporter search dialog.
        /// </summary>
        private void txtTransportador_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaTransportador();
            }
        }

        /// <summary>
        /// Sets up the generic search dialog. ht_pesquisa maps each display label to its SQL
        /// column, and al_colunasPesquisa receives one format entry per column. The query lists
        /// only people flagged tipo_transportador = 'S'. After the modal dialog closes, the code
        /// left in ConfiguracaoSistema.CodigoSelecionado is copied into txtCodTransportador.
        /// </summary>
        private void carregaPesquisaTransportador()
        {
            Hashtable ht_pesquisa = new Hashtable();
            ht_pesquisa.Add("Código", "P.pessoa_id");
            ht_pesquisa.Add("Nome", "P.nome_pessoa");
            ht_pesquisa.Add("Razão Social", "P.razao_social");
            ht_pesquisa.Add("CPF|CNPJ", "PD.cpfcnpj");

            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            // The code column is 90 wide and is the only one with AlinharColuna set to "X". The
            // name columns are 200 wide and CPF|CNPJ is 120.
            formataColunaDataGridPesquisa.NomeColuna = "Código";
            formataColunaDataGridPesquisa.TamanhoColuna = "90";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "X";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Nome";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "Razão Social";
            formataColunaDataGridPesquisa.TamanhoColuna = "200";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            formataColunaDataGridPesquisa = new FormataColunaDataGrid();
            formataColunaDataGridPesquisa.NomeColuna = "CPF|CNPJ";
            formataColunaDataGridPesquisa.TamanhoColuna = "120";
            formataColunaDataGridPesquisa.FormatoColuna = "";
            formataColunaDataGridPesquisa.InvisivelColuna = "";
            formataColunaDataGridPesquisa.TravarColuna = "";
            formataColunaDataGridPesquisa.AlinharColuna = "";
            al_colunasPesquisa.Add(formataColunaDataGridPesquisa);
            string comando_sql = "SELECT "; comando_sql += "P.pessoa_id  , ";
            comando_sql += "P.nome_pessoa , ";
            comando_sql += "P.razao_social , ";
            comando_sql += "PD.cpfcnpj ";
            // The NOLOCK hint reads pessoa without waiting on other sessions' locks.
            comando_sql += "FROM pessoa P (NOLOCK)  ";
            // The inner join hides transporters without a pessoa_documento row and lists a person
            // once for each document row.
            comando_sql += " INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id) ";

            comando_sql += " WHERE tipo_transportador = 'S'  ";
            FrmPesquisaPadrao frm_pesquisa = new FrmPesquisaPadrao("FrmNfSaidaDetalhe", //nome do formulario espelho
                "detalhe", //detalhe
                ht_pesquisa, //colunas pesquisa
                txtVendedor.Text, //valor TENTA PESQUISA AO DIGITAR
                "Código Transportador", //label
                "pessoa", //nome_tabela
                al_colunasPesquisa,
                comando_sql,
                "Nome", //campo para ordenar
                "P.nome_pessoa", //campo para pesquisar
                0,
                "R",
                "",
                true);
            frm_pesquisa.ShowDialog();
            // Assigning the code fires txtCodTransportador_TextChanged, which loads the
            // transporter's name and tax data when the text is not empty.
            txtCodTransportador.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            txtVendedor.Focus();
        }

        private void txtCodTransportador_TextChanged(object sender, EventArgs e)
        {
            // Empty text skips the lookup, leaving the name and tax fields as they were.
            if (txtCodTransportador.Text != "")
            {
                BuscaTransportador(txtCodTransportador.Text);
            }
        }

        /// <summary>
        /// Looks up the person by id through bll.LocalizarRegistroPessoa and fills the name plus
        /// the UF code, CPF/CNPJ, IE and state fields kept on the form. When nothing is found, all
        /// five are cleared. Errors are logged and shown but not thrown, so the fields keep their
        /// previous values.
        /// </summary>
        private void BuscaTransportador(string IdTransportador)
        {
            try
            {
                NfSaida rmNfSaida = null;
                rmNfSaida = bll.LocalizarRegistroPessoa(IdTransportador);
                if (rmNfSaida != null)
                {
                    txtTransportador.Text = rmNfSaida.Pessoa;
                    CodigoUfTransportador = rmNfSaida.CodigoUf;
                    CpfCnpjTransportador = rmNfSaida.cpfcnpj;
                    IETransportador = rmNfSaida.IE;
                    EstadoTransportador = rmNfSaida.Estado;
                }
                else
                {
                    txtTransportador.Text = "";
                    CodigoUfTransportador = "";
                    CpfCnpjTransportador = "";
                    IETransportador = "";
                    EstadoTransportador = "";
                }
            }
            catch (Exception ex)
            {
                // Registra a string de erro.
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "BuscaTransportador", ex.Message);

                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        private void btnInsereTransportador_Click(object sender, EventArgs e)
        {
            // The guards run in order: a closed note, then no saved note id, then no transporter
            // code. Each one shows its message and stops.
            if (this.lblSituacaoNota.Text == "Fechada")
            {
                MessageBox.Show("Nota Finalizada", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (ctl_nf_saida_id.Text == "")
            {
                MessageBox.Show("Necessário existir um Nf. Saída!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (txtCodTransportador.Text == "")
            {
                MessageBox.Show("Necessário existir um Transportador!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (salvaNfSaidaTransportador())
            {
                // Only after a successful save is the grid reloaded, the inputs cleared and the
                // mode set back to "S", so the next save is treated as an inclusion.
                carregaDadosNfSaidaTransportador(int.Parse(ctl_nf_saida_id.Text));
                limpaNfSaidaTransportador();
                this.AcaoNfSaidaTransportador = "S";
            }
        }

        /// <summary>
        /// Clears the transporter inputs, resetting the numeric fields and the plate UF to "0".
        /// </summary>
        private void limpaNfSaidaTransportador()
        {
            txtCodTransportador.Clear();
            this.txtLiquido.Text = "0";
            this.txtBruto.Text = "0";
            txtPlaca.Clear();
            txtUfPlaca.Text = "0";
            this.txtQtdeVol.Text = "0";
            txtEsp.Clear();
            txtMarca.Clear();
            txtTransportador.Clear();
        }

        /// <summary>
        /// Asks for confirmation, and answering No returns false without saving.
        /// AcaoNfSaidaTransportador "S" becomes "incluir", "N" becomes "alterar", and any other
        /// value passes null to bll. vol is always 0, while qvol takes the quantity field. The
        /// int.Parse calls sit outside the try, so non-numeric ids throw to the caller, while
        /// errors from bll are logged, shown and reported as false.
        /// </summary>
        private bool salvaNfSaidaTransportador()
        {
            bool resultado = false;
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                string acao = null;

                if (this.AcaoNfSaidaTransportador == "S")
                {
                    acao = "incluir";
                }
                else if (this.AcaoNfSaidaTransportador == "N")
                {
                    acao = "alterar";
                }

                NfSaidaTransportador rmNfSaidaTransportador = new POJOS.NfSaidaTransportador();

                rmNfSaidaTransportador.nf_saida_id = int.Parse(ctl_nf_saida_id.Text);
                rmNfSaidaTransportador.transportador_id = int.Parse(txtCodTransportador.Text);
                rmNfSaidaTransportador.peso_liquido = this.txtLiquido.Value;
                rmNfSaidaTransportador.peso_bruto = this.txtBruto.Value;
                rmNfSaidaTransportador.placa = txtPlaca.Text;
                rmNfSaidaTransportador.uf_placa = txtUfPlaca.Text;
                rmNfSaidaTransportador.vol = 0;
                rmNfSaidaTransportador.qvol = this.txtQtdeVol.Value;
                rmNfSaidaTransportador.esp = txtEsp.Text;
                rmNfSaidaTransportador.marca = txtMarca.Text;
                rmNfSaidaTransportador.Transportador = txtTransportador.Text;

                try
                {
                    resultado = bll.SalvarRegistroTransportador(rmNfSaidaTransportador, acao, this, this.Name);
                }
                catch (Exception ex)
                {
                    // Registra a string de erro.
                    UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "salvaNfSaidaTransportador", ex.Message);

                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return resultado;
        }

        /// <summary>
        /// Binds the transporter grid to the rows bll returns for the note and then applies the
        /// grid formatting. Errors are logged and shown but not thrown.
        /// </summary>
        private void carregaDadosNfSaidaTransportador(int IdNfSaida)
        {
            try
            {
                this.gridTransportador.DataSource = bll.CarregaDadosNfSaidaTransportador(IdNfSaida);

                formataGridNfSaidaTransportador();

            }
            catch (Exception ex)
            {
                // Registra a string de erro.
                UteisForms.ArquivoLogErros("FrmNfSaidaDetalhes", "carregaDadosNfSaidaTransportador", ex.Message);

                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }
    }
}
