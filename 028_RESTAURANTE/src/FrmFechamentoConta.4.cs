/*
 * Records the closing of a restaurant bill: the sale invoice header (nf_saida), the cash movement,
 * the payment lines, any card sales and the stock movements. Most writes go through the form's
 * shared `tran` transaction. SalvarRegistroSaida has to run first, because it sets IdNota, which
 * the card, payment, cash and stock records all copy. gravaCaixaMovimento must also run before
 * gravaCaixaFormaPagamentos, because it sets IdCaixaMovimento. The client search, the tax total
 * and the stock item load each open their own connection instead of using the transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DB;
using BLL;
using POJOS;
using DAO;
using System.Data.SqlClient;
using UTEIS;
using MaskedNumber;

namespace RESTAURANTE
{
    public partial class FrmFechamentoConta : Form
    {
        /// <summary>
        /// Builds one card sale record tied to the current invoice (IdNota) and inserts it inside
        /// `tran`, so IdNota must already be set by SalvarRegistroSaida. Any insert failure is
        /// rethrown to the caller.
        /// </summary>
        private void gravaVendaCartao(int IdBandeiraCartao, string Nsu, DateTime Vencimento, decimal ValorParcela, decimal ValorVenda, int IdFormaPagamento)
        {
            try
            {

                rmVendaCartao = new POJOS.VendaCartao();
                rmVendaCartao.IdBandeiraCartao = IdBandeiraCartao;
                rmVendaCartao.Nsu = Nsu;
                rmVendaCartao.IdNfSaida = IdNota;
                rmVendaCartao.DataVencimento = Vencimento;
                rmVendaCartao.ValorParcela = ValorParcela;
                rmVendaCartao.ValorVenda = ValorVenda;
                rmVendaCartao.IdFormaPagamento = IdFormaPagamento;
                string NomeRede = "";
                // UteisTef.NomeRede can be null when no TEF network name is present, so
                // BandeiraTef falls back to an empty string and is never stored as null.
                if (UteisTef.NomeRede != null) NomeRede = UteisTef.NomeRede;
                rmVendaCartao.BandeiraTef = NomeRede;
                rmVendaCartao.empresa_id = UteisEmpresa.IdEmpresa;
                rmVendaCartaoDAO.InserirRegistro(rmVendaCartao, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Looks up the person with the "tipo_cliente" filter and shows the name in
        /// lbl_nome_pessoa. If no person is found, the label keeps its previous text. Errors are
        /// only shown in a message box and are not passed on, so callers continue normally.
        /// </summary>
        private void BuscaPessoa(string IdPessoa)
        {
            try
            {
                Pessoa rmPessoa = null;
                rmPessoa = gerenciadorMesaBLL.BuscaPessoa(IdPessoa, "tipo_cliente");
                if (rmPessoa != null)
                {
                    lbl_nome_pessoa.Text = rmPessoa.nome_pessoa;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the modal client search and, on a selection, fills the client id and name labels,
        /// sets IdCliente and moves focus to the payment form field. The dialog returns its choice
        /// only through the static ConfiguracaoSistema.CodigoSelecionado.
        /// </summary>
        void carregaPesquisaCliente()
        {
            // Maps each search option label shown to the user to the SQL column it filters on.
            Hashtable CamposPesquisa = new Hashtable();

            CamposPesquisa.Add("Código", "P.pessoa_id");
            CamposPesquisa.Add("Nome", "P.nome_pessoa");

            List<FormataColunaDataGrid> ListaAjustarColunas = new List<FormataColunaDataGrid>();
            FormataColunaDataGrid rmAjustarColunas = null;


            // Per-column layout for the result grid: width in pixels as text, plus an "X" flag on
            // the code column's alignment.
            List<FormataColunaDataGrid> ListaAjusteColunas = new List<FormataColunaDataGrid>();
            rmAjustarColunas = new FormataColunaDataGrid()
            {
                NomeColuna = "Código",
                TamanhoColuna = "90",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = "X"
            };
            ListaAjusteColunas.Add(rmAjustarColunas);

            rmAjustarColunas = new FormataColunaDataGrid()
            {
                NomeColuna = "Nome",
                TamanhoColuna = "200",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = ""
            };
            ListaAjusteColunas.Add(rmAjustarColunas);


            rmAjustarColunas = new FormataColunaDataGrid()
            {
                NomeColuna = "Celular",
                TamanhoColuna = "100",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna=""
            };
            ListaAjusteColunas.Add(rmAjustarColunas);


            rmAjustarColunas = new FormataColunaDataGrid()
            {
                NomeColuna = "Endereco",
                TamanhoColuna = "200",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = ""
            };
            ListaAjusteColunas.Add(rmAjustarColunas);


            rmAjustarColunas = new FormataColunaDataGrid()
            {
                NomeColuna = "Bairro",
                TamanhoColuna = "100",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = ""
            };
            ListaAjusteColunas.Add(rmAjustarColunas);

            // The three INNER JOINs hide any client that has no document, contact or address row.
            // A client with several rows in those tables appears once per combination. Only active
            // ('N') clients with tipo_cliente 'S' are listed.
            string query = "SELECT P.pessoa_id  , P.nome_pessoa, PC.telefone_celular, PE.logradouro, PE.numero, PE.bairro FROM pessoa P (NOLOCK)  " +
                           " INNER JOIN pessoa_documento PD ON (PD.pessoa_id = P.pessoa_id)  " +
                           " INNER JOIN pessoa_contato PC ON (PC.pessoa_id = P.pessoa_id)  " +
                           " INNER JOIN pessoa_endereco PE ON (PE.pessoa_id = P.pessoa_id) " +
                           " WHERE P.inativo = 'N' AND tipo_cliente = 'S'  ";
            FORMSPADRAO.FrmPesquisaPadrao ObjPesquisa = new FORMSPADRAO.FrmPesquisaPadrao("FrmGerenciadorMesa", "detalhe", CamposPesquisa, this.lbl_nome_pessoa.Text, "Código", "pessoa", ListaAjusteColunas, query, "Nome", "P.nome_pessoa", 0, "R", "", true);
            // Cleared before the dialog opens so that a code left over from an earlier search is
            // not taken as a new selection. If it is still empty after the dialog closes, nothing
            // was chosen.
            ConfiguracaoSistema.CodigoSelecionado = "";
            ObjPesquisa.ShowDialog();

            if (ConfiguracaoSistema.CodigoSelecionado != "")
            {
                this.lbl_pessoa_id.Text = ConfiguracaoSistema.CodigoSelecionado;
                BuscaPessoa(this.lbl_pessoa_id.Text);
                // Convert.ToInt32 throws if the selected code is not numeric. The name lookup
                // above runs first and handles its own errors.
                IdCliente = Convert.ToInt32(this.lbl_pessoa_id.Text);
                this.ctl_forma_pagamento.Focus();
            }
        }

        
        /// <summary>
        /// Inserts one payment-form line for the current invoice inside `tran`. It links to
        /// IdCaixaMovimento, so gravaCaixaMovimento must have run earlier in the same closing.
        /// </summary>
        private void gravaCaixaFormaPagamentos(int IdFormaPagamento, decimal Valor)
        {
            rmCaixaFormaPagamentos = new CaixaFormaPagamentos();
            rmCaixaFormaPagamentos.IdCaixaMovimento = IdCaixaMovimento;
            rmCaixaFormaPagamentos.IdFormaPagamento = IdFormaPagamento;
            rmCaixaFormaPagamentos.IdNfSaida = IdNota;
            rmCaixaFormaPagamentos.Valor = Valor;
            rmCaixaFormaPagamentos.IdCaixaTurnos = ConfigFrenteCaixa.IdCaixaTurnos;
            // Sincronizado is "S" only when Tipo_ConexaoBanco is 1; any other value stores "N".
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                rmCaixaFormaPagamentos.Sincronizado = "S";
            }
            else {
                rmCaixaFormaPagamentos.Sincronizado = "N";

            }

            rmCaixaFormaPagamentosDAO.InserirRegistro(rmCaixaFormaPagamentos, tran);

        }

        /// <summary>
        /// Inserts the cash movement header for this invoice inside `tran` and keeps its generated
        /// id for the payment lines that follow.
        /// </summary>
        private void gravaCaixaMovimento()
        {
            rmCaixaMovimento = new CaixaMovimento();
            rmCaixaMovimento.IdCaixaTurnos = ConfigFrenteCaixa.IdCaixaTurnos;
            rmCaixaMovimento.IdOperador = ConfigFrenteCaixa.IdOperador;
            rmCaixaMovimento.IdSupervisor = 1;
            rmCaixaMovimento.IdFormaPagamento = 0;
            // The movement value is the amount still to pay plus the advance already taken. For
            // example, 80.00 to pay with a 20.00 advance records 100.00.
            rmCaixaMovimento.Valor = Convert.ToDecimal(ctl_total_pagar.Value) + Convert.ToDecimal(ctl_adiantamento.Value);
            rmCaixaMovimento.Observacao = "";
            rmCaixaMovimento.Tipo = 0;
            rmCaixaMovimento.IdNfSaida = IdNota;
            rmCaixaMovimento.serie = ConfigFrenteCaixa.SerieNfce;
            rmCaixaMovimento.modelo = ModeloGerado;
            // Same synchronisation rule as the payment lines: "S" only when Tipo_ConexaoBanco is
            // 1.
            if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 1)
            {
                rmCaixaMovimento.sincronizado = "S";
            }
            else
            {
                rmCaixaMovimento.sincronizado = "N";
            }
            
            rmCaixaMovimentoDAO.InserirRegistro(rmCaixaMovimento, tran);
            // Read back from the entity after the insert. gravaCaixaFormaPagamentos uses this
            // value, so the order of the two calls matters.
            IdCaixaMovimento = rmCaixaMovimento.IdCaixaMovimento;
        }

        /// <summary>
        /// Estimates the tax load of the current invoice. For each item, it takes the IBPT
        /// percentage for the item's NCM and adds that percent of the item total. It adds to
        /// whatever TotalTributos already holds rather than starting from zero.
        /// </summary>
        private void GeraTotalTributos() {
            decimal PetTributo = 0;
            try
            {
                DB.ConexaoSql rmSqlConexao = new DB.ConexaoSql();
                using (SqlConnection conn = rmSqlConexao.Open())
                {
                    // Items are read on a new connection, filtered by IdNota concatenated into the
                    // WHERE clause.
                    List<NfSaidaItens> rmLista = new List<NfSaidaItens>(new NfSaidaItensDAO(conn).TodosRegistros(" WHERE NS.nf_saida_id = "  + IdNota.ToString()));
                    foreach (NfSaidaItens item in rmLista)
                    {
                       PetTributo =  RetornaTributos(item.Ncm);
                       // Worked example: a 13.45 rate on an item totalling 50.00 adds 13.45 *
                       // 50.00 / 100 = 6.725.
                       TotalTributos = TotalTributos + ((PetTributo * item.valor_total) / 100);
                    }
                }
                rmSqlConexao.Close();
            }
            catch (Exception ex)
            {
                // Errors are logged and shown, then swallowed. TotalTributos keeps whatever was
                // added before the failure.
                UteisForms.ArquivoLogErros("FrmFechamentoCupom", "GeraTotalTributos ", ex.Message);
                MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            
            }
        }

        /// <summary>
        /// Returns the IBPT tax percentage for one NCM, opening a connection for each call, so
        /// GeraTotalTributos opens one connection per item.
        /// </summary>
        private decimal RetornaTributos(string Ncm) {
            decimal Impostos = 0;
            try
            {
                DB.ConexaoSql rmSqlConexao = new DB.ConexaoSql();
                using (SqlConnection conn = rmSqlConexao.Open())
                {
                    Impostos = new IbptDAO(conn).RetornaTributos(Ncm);
                }
                rmSqlConexao.Close();
            }
            catch (Exception ex)
            {
                // On failure it shows the error and returns 0, so that item adds nothing to the
                // tax total.
                MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            return Impostos;
        }

        /// <summary>
        /// Resets the entered discount, freight, expenses and FCP values to zero and stamps the
        /// server time and operator. It then asks NfSaidaBll to update the header inside `tran` and
        /// recalculate the invoice totals. Natureza 13 matches the value SalvarRegistroSaida stores
        /// on the invoice.
        /// </summary>
        public void AtualizaCabecalhoNFSaida(int idNotaAtual)
        {
            NfSaidaBll NFBll = new NfSaidaBll();
            try
            {
                NfSaida rmNfSaida = new NfSaida();
                rmNfSaida.valor_desconto_digitado = 0;
                rmNfSaida.valor_frete_digitado = 0;
                rmNfSaida.valor_despesas_digitado = 0;
                rmNfSaida.valor_fcp = 0;
                rmNfSaida.data_ultima_alteracao = UteisForms.DataServidor();
                rmNfSaida.usuario_cadastro_id = ConfigFrenteCaixa.IdOperador;
                rmNfSaida.nf_saida_id = idNotaAtual;

                rmNfSaida.observacao = "";

                NFBll.AtualizaCabecalho(idNotaAtual, "", ConfigRetaguarda.IdLogin, 13, 1, rmNfSaidaDAO, rmNfSaida, tran);
                NFBll.RetornaTotaisNfSaida(idNotaAtual);

            }
            catch (Exception ex)
            {
                // The error is logged before being rethrown, so the caller still sees the failure.
                UteisForms.ArquivoLogErros("FrmFechamentoCupom", "atualizaCabecalho ", ex.Message);
                throw ex;
            }
        }


        /// <summary>
        /// Walks the invoice items and moves stock only for items whose consolida_estoque is "N".
        /// Items are read through a new connection, while the movements themselves go through the
        /// form's `tran` inside atualizaEstoque. It returns true when the loop completes; any error
        /// while loading items propagates as an exception.
        /// </summary>
        private bool acertaEstoque(int Operacao, int IdNfSaida, SqlTransaction Tran)
        {
            bool retorno = true;
            try
            {
                DB.ConexaoSql rmSqlConexao = new DB.ConexaoSql();
                using (SqlConnection conn = rmSqlConexao.Open())
                {
                    //Carrega os itens da Venda "NfSaida" para abater do Estoque
                    List<NfSaidaItens> rmLista = new List<NfSaidaItens>(new NfSaidaItensDAO(conn).TodosRegistros(IdNfSaida));
                    foreach (NfSaidaItens item in rmLista)
                    {
                        if (item.consolida_estoque == "N")
                        {
                            int operacao = 0;
                            int IdProduto = item.produto_id;
                            int IdLocalEstoque = item.local_estoque_id;
                            decimal Quantidade = item.quantidade;
                            decimal PrecoVenda = item.preco_venda;
                            decimal QuantidadeAnterior = item.quantidade_anterior;
                            string Cfop = item.cfop;
                            string Historico = "";
                            int IdNfItens = item.nf_saida_itens_id;
                            decimal PrecoCusto = item.valor_custo;
                            
                            Historico = "Terminal : " + ConfigFrenteCaixa.IdTerminal.ToString() + " - NFE : " + IdNfSaida.ToString();
                            // An item with a previous quantity above zero passes 10 as the
                            // reversal operation id; otherwise 0 is passed. The caller's Operacao
                            // is passed unchanged as the movement operation.
                            if (QuantidadeAnterior > 0) operacao = 10;
                            //Aqui um outro if ... verifica se este produto selecionado possui insumo e então baixa o estoque dos insumos.

                            if (BaixarEstoqueInsumos(IdNfItens, IdNfSaida, IdProduto) == false)
                                atualizaEstoque(IdProduto, IdLocalEstoque, Quantidade, PrecoVenda, Historico, IdNfItens, QuantidadeAnterior, Operacao, operacao, Cfop, PrecoCusto);
                        }


                    }

                    
                }

            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Fills a stock movement from the item data plus company, operator, invoice and server
        /// date, and applies it through rmUteisEstoque inside `tran`. Any exception is swallowed
        /// and reported only as a false return value.
        /// </summary>
        private bool atualizaEstoque(int IdProduto, int IdLocalEstoque, decimal Quantidade, decimal PrecoVenda, string Historico, int IdNfItens, decimal QuantidadeAnterior, int Operacao, int IdOperacaoEstorno, string Cfop, decimal PrecoCusto)
        {
            try
            {
                rmMovimentaEstoque = new MovimentaEstoque();

                rmMovimentaEstoque.IdEmpresa = UteisEmpresa.IdEmpresa;
                rmMovimentaEstoque.IdLocalEstoque = IdLocalEstoque;
                rmMovimentaEstoque.IdProduto = IdProduto;
                rmMovimentaEstoque.IdOperacaoMovimentaEstoque = Operacao;
                rmMovimentaEstoque.Quantidade = Quantidade;
                rmMovimentaEstoque.PrecoCusto = PrecoCusto;
                rmMovimentaEstoque.Historico = Historico;
                rmMovimentaEstoque.IdUsuarioCadastro = ConfigFrenteCaixa.IdOperador;
                rmMovimentaEstoque.IdNfItens = IdNfItens;
                rmMovimentaEstoque.QuantidadeAnterior = QuantidadeAnterior;
                rmMovimentaEstoque.IdOperacaoEstorno = IdOperacaoEstorno;
                rmMovimentaEstoque.CFOP = Cfop;
                rmMovimentaEstoque.nf_saida_id = IdNota;
                rmMovimentaEstoque.data_movimento = UteisForms.DataServidor();
                rmUteisEstoque.atualizaEstoque(rmMovimentaEstoque, tran);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Creates the invoice header for the bill and stores its new id in IdNota and its model in
        /// ModeloNotaGerada. If the user cancels the model dialog, it returns false before anything
        /// is inserted. Other errors are rethrown.
        /// </summary>
        private bool SalvarRegistroSaida()
        {
            bool retorno = true;

            int VendedorId = 0;
            int ClienteId = 0;


            int NaturezaOperacao = 13;

            int NumeroNotaFiscalInicial = 0;
            string cpfcnpj = "";


            string tipo_frete = "";

            try
            {
                VendedorId = _IdVendedor;
                // lbl_pessoa_id must hold an integer. Otherwise Convert.ToInt32 throws, and the
                // exception is rethrown below.
                ClienteId = Convert.ToInt32(lbl_pessoa_id.Text);

                nfSaida.orcamento_id = 0;
                nfSaida.pre_venda_id = 0;
                //-- dados do cabecalho NFSaida --//
                nfSaida.vendedor_id = VendedorId;
                nfSaida.pessoa_id = ClienteId;

                nfSaida.natureza_operacao_id = NaturezaOperacao;

                int NumeroInicialEmpresa = UteisEmpresa.NumeroInicial;

                string Serie = "";
                string SubSerie = "";

                FORMSPADRAO.FrmModeloNota rmModeloNota = new FORMSPADRAO.FrmModeloNota("Modelo 65");

                if (rmModeloNota.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                // Model "01" is used only when that option is checked; any other accepted choice
                // produces "65".
                if (rmModeloNota.ctl_modelo_01.Checked == true)
                {
                    ModeloGerado = "01";
                }
                else
                {
                    ModeloGerado = "65"; //NFCE

                }



                // Both models use the NFC-e series from the terminal configuration, with an empty
                // subseries.
                Serie = POJOS.ConfigFrenteCaixa.SerieNfce;
                // The next number is read inside `tran` for this company, series, subseries and
                // model.
                NumeroNotaFiscalInicial = rmNfSaidaDAO.retornaNumeroNota(UteisEmpresa.IdEmpresa, Serie, SubSerie, ModeloGerado, tran);
                // A returned value of 1 is replaced by the company's starting number when that is
                // higher. For example, 1 with NumeroInicial 500 becomes 500, while a returned 37
                // stays 37.
                if (NumeroNotaFiscalInicial == 1 && NumeroInicialEmpresa > NumeroNotaFiscalInicial)
                {
                    NumeroNotaFiscalInicial = NumeroInicialEmpresa;
                }

                nfSaida.serie = Serie;
                nfSaida.subserie = SubSerie;
                nfSaida.modelo = ModeloGerado;
                nfSaida.numero_nota = NumeroNotaFiscalInicial;

                nfSaida.data_saida = ConfigFrenteCaixa.DataMovimento;
                nfSaida.data_emissao = UteisForms.DataServidor();

                nfSaida.observacao = "";
                nfSaida.chavenfe = "";

                // The header starts with every tax base and value total at zero, and the
                // "naoincluso" flags at "N".
                nfSaida.base_icms = 0;
                nfSaida.base_pis = 0;
                nfSaida.base_cofins = 0;
                nfSaida.base_pis = 0;
                nfSaida.valor_icms = 0;
                nfSaida.valor_icms_st = 0;
                nfSaida.valor_cofins = 0;
                nfSaida.valor_pis = 0;
                nfSaida.valor_iss = 0;
                nfSaida.valor_frete = 0;
                nfSaida.valor_despesas = 0;
                nfSaida.valor_ipi = 0;
                nfSaida.valor_seguro = 0;
                nfSaida.valor_desconto = 0;
                nfSaida.valor_produtos = 0;
                nfSaida.valor_nf = 0;
                nfSaida.valor_diferenca = 0;
                nfSaida.ipi_naoincluso_baseicms = "N";
                nfSaida.frete_naoincluso_baseicms = "N";
                nfSaida.despesa_naoincluso_baseicms = "N";
                nfSaida.seguro_naoincluso_baseicms = "N";
                nfSaida.status_sefaz = 2;
                nfSaida.recibo_sefaz = "";
                nfSaida.protocolo_sefaz = "";
                nfSaida.tpEmis = ConfiguracaoSistema.TipoEmissaoNFe;
                nfSaida.finNFe = "1";
                nfSaida.indFinal = "1";
                nfSaida.dhCont = "";
                nfSaida.xJust = "";
                nfSaida.indPres = "";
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
                nfSaida.terminal_id = ConfigFrenteCaixa.IdTerminal;
                nfSaida.cpfcnpj = cpfcnpj;

                tipo_frete = "9";
                nfSaida.tipo_frete = tipo_frete;
                nfSaida.nome_pessoa = "";
                nfSaida.xml_cancelamento = "";
                nfSaida.xml_retorno = "";
                nfSaida.xml_envio = "";
                nfSaida.modelo_importado = "N";
                nfSaida.lista_notas_importada = "";
                    

                // The insert fills nf_saida_id on the entity. Copying it to IdNota here is what
                // the card, cash, payment and stock records later rely on.
                rmNfSaidaDAO.InserirRegistro(nfSaida, tran);
                IdNota = nfSaida.nf_saida_id;
                ModeloNotaGerada = nfSaida.modelo;

                retorno = true;
            }
            catch (Exception ex)
            {
                retorno = false;
                throw ex;
            }


            return retorno;
        }
    }
}
