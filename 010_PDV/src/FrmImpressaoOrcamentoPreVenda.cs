/*
 * Prints a quote, pre-sale, return or service order, identified by the Id and Tipo given to the
 * constructor, in a format the user picks with the radio buttons. btnImprimir_Click resets the
 * paging fields and calls CarregaDados, which fills the header record and the item and payment
 * DataTables for the current Tipo. Depending on the radio button, it then opens a master-detail
 * report built from ArrayLists, sends output to the matrix port through UTEIS.ImpressaoMatricial,
 * or prints a narrow receipt through a PrintDocument. The PrintPage handlers keep their progress
 * in form fields (registro_atual, PaginaAtual and the running totals), which carry over from one
 * page to the next. That is why these fields must be reset before each Print call. When the form
 * loads, TipoImpressao preselects a format from the system configuration.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Data.SqlClient;
using System.Collections;
using POJOS;
using UTEIS;
using DB;
using DAO;

namespace PDV
{
    public partial class FrmImpressaoOrcamentoPreVenda : Form
    {
        /// <summary>
        /// Index of the next DataTable row a PrintPage handler will draw. It survives between
        /// PrintPage calls, so each new page continues where the previous page stopped. Load and
        /// btnImprimir_Click set it back to 0 so that a second print starts at the first row again.
        /// </summary>
        int registro_atual = 0;
        /// <summary>
        /// Id and Tipo come from the constructor and drive every query in this form. Each PrintPage
        /// handler increments PaginaAtual on entry, and the value 1 is what makes it draw the full
        /// header. NovaImpressao is only read in this file, never assigned, so it stays 0 and the
        /// total blocks guarded by it always run.
        /// </summary>
        int Id = 0; int PaginaAtual = 0; int NovaImpressao = 0;
        /// <summary>
        /// Chooses what CarregaDados loads and which branch of btnImprimir_Click runs. "O" loads
        /// quote tables, "P" or "D" load pre-sale tables, and "OS" loads service order tables. Any
        /// other value loads nothing and prints nothing.
        /// </summary>
        string Tipo = "";
        /// <summary>
        /// Quote header filled by DadosOrcamento. The quote receipt handler reads it directly, and
        /// the two matrix branches copy its fields into a new PreVenda.
        /// </summary>
        POJOS.Orcamento rmOrcamento;

        /// <summary>
        /// Pre-sale header filled by DadosPreVenda. The pre-sale and ticket receipt handlers and
        /// the matrix calls for Tipo "P" and "D" all read it.
        /// </summary>
        POJOS.PreVenda rmPreVenda;

        /// <summary>
        /// Service order header filled by DadosOrdemServico. The service order receipt handler and
        /// ImprimeEmArquivoOrdemServico read it.
        /// </summary>
        POJOS.OrdemServico rmOrdemServico;

        /// <summary>
        /// TotalOrcamento is summed row by row while quote receipt pages print, so it must be
        /// zeroed before each print. TotalPreVenda and TotalOrdemServico are instead overwritten
        /// from the header's subtotal in their handlers.
        /// </summary>
        decimal TotalOrcamento = 0; decimal TotalPreVenda = 0; decimal TotalOrdemServico = 0;

        /// <summary>
        /// Form-level discount total. Inside the item loops, the PrintPage handlers declare a local
        /// TotalDesconto that hides this field. The quote handler therefore writes
        /// this.TotalDesconto to add each row's discount to the field.
        /// </summary>
        decimal TotalDesconto = 0;
        /// <summary>
        /// Set only by the pre-sale receipt handler, from rmPreVenda.acrescimos. It is added to the
        /// printed total there.
        /// </summary>
        decimal TotalAcrescimo = 0;

        /// <summary>
        /// Filled by the Dados*Itens and Dados*Pagamento methods through UteisForms.getDataTable.
        /// The receipt handlers read rows by column name, so the SELECT aliases must keep names
        /// such as produto_id, nome_produto, total_item and descontos. DataRow lookup by name falls
        /// back to a case-insensitive match, which is how "EAN_PRINCIPAL" finds ean_principal.
        /// </summary>
        DataTable LeitorOrcamentoItens, LeitorOrdemServicoItens, LeitorOrcamentoPagamentos, LeitorPreVendaItens, LeitorPreVendaPagamentos;
        /// <summary>
        /// btnImprimir_Click replaces this with a new instance on every click. Each Imprime* method
        /// attaches one PrintPage handler and disposes the document after Print, so a later click
        /// never inherits an earlier handler.
        /// </summary>
        PrintDocument oPrintDocument = new PrintDocument();
        /// <summary>
        /// Holds the status_pre_venda of the last header row that CarregaDadosPreVenda read. The
        /// method clears it before each assignment.
        /// </summary>
        String StatusPreVenda = "";
        /// <summary>
        /// Only stores the identifiers before building the controls. No data is read here, because
        /// every load happens when the user presses Imprimir, so each print reflects the database
        /// at that moment.
        /// </summary>
        public FrmImpressaoOrcamentoPreVenda(Int32 _id, string _Tipo)
        {
            Id = _id;
            Tipo = _Tipo;
            InitializeComponent();
            
        }
        
        private void btnSair_Click(object sender, EventArgs e)
        {
            // Disposes the form, which closes it. The Escape key in the KeyDown handler does the
            // same.
            this.Dispose();
        }

        private void FrmImpressaoOrcamentoPreVenda_Load(object sender, EventArgs e)
        {
            // Selects the default paper format from configuration before the user sees the form.
            TipoImpressao();
            registro_atual = 0;
            // ctl_ticket starts hidden (InitializeComponent sets Visible to false) and is shown
            // only for Tipo "P". Tipo "D" enters the outer block but changes nothing, so returns
            // cannot choose the ticket format.
            if (Tipo == "P" || Tipo == "D")
            {
                if (Tipo == "P")
                {
                    ctl_ticket.Visible = true;
                }
            }
        }
        /// <summary>
        /// Loads the service order header through OrdemServicoDAO into rmOrdemServico. Unlike the
        /// item loaders, it does not show a message on failure; the exception leaves this method.
        /// </summary>
        private void DadosOrdemServico(int Id)
        {
            try
            {
                ConexaoSql banco = new ConexaoSql();
                // The connection lives only for the DAO call. rmOrdemServico keeps the loaded
                // record after the connection is disposed.
                using (SqlConnection conn = banco.Open())
                {
                    OrdemServicoDAO ordemservicodao = new OrdemServicoDAO(conn);
                    rmOrdemServico = ordemservicodao.LocalizarRegistro(Id);
                }
                banco.Close();
            }
            catch (Exception erro)
            {
                // Rethrows, so a failed header load propagates out of CarregaDados and
                // btnImprimir_Click. Nothing after the load runs.
                throw erro;
            }
        }

        /// <summary>
        /// Builds the service order item table used by the receipt handler and by the matrix
        /// output. The inner joins return only items whose product, technician person and unit rows
        /// exist. Ordering by peca_servico first keeps all rows with the same peca_servico value
        /// together, and the receipt handler relies on this when it prints a partial "Total Item"
        /// once, at the first "S" row.
        /// </summary>
        private void DadosOrdemServicoItens(Int32 Id)
        {
            string strSql = @" SELECT a.ordem_servico_item_id, a.ordem_servico_id, a.produto_id,   a.tecnico_id, a.preco_custo, a.preco_venda, 
                               a.preco_vendido, a.valor_desconto, a.quantidade,  a.total_item, a.observacao, a.percentual_desconto, 
                               a.peca_servico, a.reservar_estoque,  a.local_estoque_id, b.nome_produto, b.ean_principal, u.sigla_saida , p.nome_pessoa
                               FROM ordem_servico_item (NOLOCK) a 
                               INNER JOIN PRODUTO (NOLOCK) b ON (a.produto_id=b.produto_id) 
                               INNER JOIN PESSOA (NOLOCK) P ON (a.tecnico_id=P.pessoa_id) 
                               INNER JOIN unidade_medida (NOLOCK) U ON (b.unidade_medida_id=U.unidade_medida_id) 
                               WHERE ordem_servico_id =  " + Id.ToString() + " order by a.peca_servico, b.nome_produto";
            try
            {
                // On failure the message is shown and LeitorOrdemServicoItens keeps its previous
                // value, which is null if nothing was loaded before.
                LeitorOrdemServicoItens = UteisForms.getDataTable(strSql); 
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Loads the quote header into rmOrcamento through OrcamentoDAO. Errors are rethrown to the
        /// click handler, as in DadosOrdemServico.
        /// </summary>
        private void DadosOrcamento(Int32 IdOrcamento)
        {
            try
            {
                ConexaoSql banco = new ConexaoSql();
                using (SqlConnection conn = banco.Open())
                {
                    OrcamentoDAO orcamentodao = new OrcamentoDAO(conn);
                    rmOrcamento = orcamentodao.LocalizarRegistro(IdOrcamento);
                }
                banco.Close();
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }

        /// <summary>
        /// Quote item table for the receipt handler and the matrix output. It provides every column
        /// pdRelatorios_Orcamento_PrintPage reads: produto_id, EAN_PRINCIPAL, nome_produto,
        /// quantidade, preco_vendido, total_item, descontos and observacao. It has no ORDER BY, so
        /// rows come in the order the server returns them.
        /// </summary>
        private void DadosOrcamentoItens(Int32 IdOrcamento)
        {
            string strSql = @" SELECT P.produto_id ,  P.EAN_PRINCIPAL, P.nome_produto , I.quantidade , I.preco_vendido , I.total_item , i.descontos , i.observacao, P.referencia, U.sigla_saida   
                                FROM orcamento_item I(NOLOCK) 
                                INNER JOIN produto P (NOLOCK)ON(P.produto_id = I.produto_id) 
                                INNER JOIN unidade_medida U (NOLOCK) ON P.unidade_medida_id = U.unidade_medida_id 
                                WHERE I.orcamento_id = " + IdOrcamento.ToString();
            try
            {
                LeitorOrcamentoItens = UteisForms.getDataTable(strSql);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Payments for a quote are taken from the invoices (nf_saida) whose orcamento_id matches,
        /// with the change subtracted. For example, valor 50.00 and troco 7.50 give 42.50. A quote
        /// without invoices yields an empty, non-null table, so the receipt still prints the
        /// payment heading with no lines under it.
        /// </summary>
        private void DadosOrcamentoPagamento(Int32 IdOrcamento)
        {
            string strSql = @" SELECT F.nome_forma_pagamento , P.valor - P.troco AS valor
                               FROM nf_saida S (NOLOCK)  
                               INNER JOIN nf_saida_pagamentos P (NOLOCK)ON(P.nf_saida_id = S.nf_saida_id) 
                               INNER JOIN forma_pagamento F(NOLOCK) ON(F.forma_pagamento_id = P.forma_pagamento_id)    
                               WHERE S.orcamento_id = " + IdOrcamento.ToString();
            try
            {
                LeitorOrcamentoPagamentos = UteisForms.getDataTable(strSql);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Loads the pre-sale header into rmPreVenda through PreVendaDAO and rethrows any error to
        /// the click handler.
        /// </summary>
        private void DadosPreVenda(Int32 IdPreVenda)
        {
            try
            {
                ConexaoSql banco = new ConexaoSql();
                using (SqlConnection conn = banco.Open())
                {
                    PreVendaDAO prevendadao = new PreVendaDAO(conn);
                    rmPreVenda = prevendadao.LocalizarRegistro(IdPreVenda);
                }
                banco.Close();
            }
            catch (Exception erro)
            {
                throw erro;
            }
        }

        /// <summary>
        /// Builds LeitorPreVendaItens for the pre-sale receipt and the matrix output. The WHERE
        /// clauses use the Id field rather than the IdPreVenda parameter; CarregaDados passes Id,
        /// so both hold the same value. The inner join on produto_localizacao keeps only products
        /// whose location id has a matching row.
        /// </summary>
        private void DadosPreVendaItens(Int32 IdPreVenda)
        {
            string strSql = @" SELECT P.produto_id, I.quantidade , U.sigla_saida , P.ean_principal , P.nome_produto , I.observacao , I.preco_vendido ,
                       I.total_item  as total_item ,  I.descontos , I.total_item - I.descontos as total,  p.referencia, p.produto_localizacao_id, pl.nome_localizacao  
                       FROM pre_venda_item I (NOLOCK)  
                       INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id) 
                       INNER JOIN produto_localizacao PL on P.produto_localizacao_id = PL.produto_localizacao_id  
                       INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)
                       WHERE I.pre_venda_id = " + Id.ToString();


            // Collapses the component rows of each kit into one line for the kit product, joining
            // produto on produto_id_kit. Every component row carries the kit quantity, so
            // SUM(quantidade_kit)/COUNT(*) gives that quantity. For example, three component rows
            // with quantidade_kit 2 give 6/3 = 2. With component totals 30 + 20 + 10,
            // preco_vendido becomes 60/2 = 30. Grouping also by observacao splits one kit into
            // several lines when its components carry different notes.
            string strSqlKit = @" SELECT P.produto_id, SUM(I.quantidade_kit) / COUNT(*) as quantidade , U.sigla_saida , P.ean_principal , P.nome_produto , I.observacao , SUM(I.total_item) / (SUM(I.quantidade_kit) / COUNT(*))  as preco_vendido  ,
                       SUM(I.total_item) as total_item ,  SUM(I.descontos) AS descontos, SUM(I.total_item - I.descontos) as total,  p.referencia, p.produto_localizacao_id, pl.nome_localizacao  
                       FROM pre_venda_item I (NOLOCK)  
                       INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id_kit)  
                       INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)
                       INNER JOIN produto_localizacao PL on P.produto_localizacao_id = PL.produto_localizacao_id 
                       WHERE I.pre_venda_id = " + Id.ToString() + " AND I.produto_id_kit > 0   " +
                       " GROUP BY P.produto_id, U.sigla_saida , P.ean_principal , P.nome_produto , I.observacao  ,   " +
                       " p.referencia, p.produto_localizacao_id, pl.nome_localizacao   ";

            // When grouping, the plain query keeps only rows that do not belong to a kit, and the
            // kit lines are appended with UNION. Both SELECT lists have the same 13 columns in the
            // same order, which UNION requires. UNION also drops rows identical in every column,
            // and no ORDER BY is added in this case.
            if (ctl_agrupar_kit.Checked)
            {
                strSql += " AND (I.produto_id_kit = 0 OR I.produto_id_kit IS NULL)       " +
                          " UNION " + strSqlKit;
            }
            else
            {
                // Without grouping, every item line is listed, newest first by pre_venda_item_id.
                strSql += " ORDER BY I.pre_venda_item_id desc";
            }

            try
            {
                // Any query error only shows a message. LeitorPreVendaItens then keeps its earlier
                // value.
                LeitorPreVendaItens = UteisForms.getDataTable(strSql);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Pre-sale payments net of change, for example valor 100.00 and troco 20.00 give 80.00.
        /// The receipt and ticket handlers print one line per row.
        /// </summary>
        private void DadosPreVendaPagamento(Int32 IdPreVenda)
        {
            string strSql = @" SELECT F.nome_forma_pagamento , (P.valor - P.troco) as valor 
                               FROM pre_venda S (NOLOCK)  
                               INNER JOIN pre_venda_pagamentos P (NOLOCK)ON(P.pre_venda_id = S.pre_venda_id) 
                               INNER JOIN forma_pagamento F(NOLOCK) ON(F.forma_pagamento_id = P.forma_pagamento_id)    
                               WHERE S.pre_venda_id = " + IdPreVenda.ToString();
            try
            {
                LeitorPreVendaPagamentos = UteisForms.getDataTable(strSql);

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Maps the configured format code to a radio button and returns at the first match. Since
        /// all format buttons share groupBox1, checking one clears the others. Code "2" checks the
        /// laser option, which InitializeComponent hides. Any unknown code falls through to A4.
        /// </summary>
        void TipoImpressao()
        {
            if (ConfiguracaoSistema.TipoImpressaoOrcamentoPreVenda == "0") //a4
            {
                ctl_A4.Checked = true;
                return;
            }

            if (ConfiguracaoSistema.TipoImpressaoOrcamentoPreVenda == "1")
            {
                ctl_bobina.Checked = true;
                return;
            }
            if (ConfiguracaoSistema.TipoImpressaoOrcamentoPreVenda == "2")
            {
                ctl_papel_razao_laser.Checked = true;
                return;
            }
            if (ConfiguracaoSistema.TipoImpressaoOrcamentoPreVenda == "3")
            {
                ctl_papel_razao_matricial.Checked = true;
                return;
            }
            ctl_A4.Checked = true;
        }

        /// <summary>
        /// Loads the header first, then the items and the payments for the current Tipo, using
        /// separate ifs. Tipo "OS" loads no payment table. The header loaders rethrow errors, so a
        /// failed header stops the click before the item and payment loaders run. The item and
        /// payment loaders only show a message on failure.
        /// </summary>
        void CarregaDados()
        {
            if (Tipo == "O")
            {
                DadosOrcamento(Id);
                DadosOrcamentoItens(Id);
                DadosOrcamentoPagamento(Id);

            }
            if (Tipo == "P" || Tipo == "D")
            {
                DadosPreVenda(Id);
                DadosPreVendaItens(Id);
                DadosPreVendaPagamento(Id);
            }
            if (Tipo == "OS")
            {
                DadosOrdemServico(Id);
                DadosOrdemServicoItens(Id);

            }
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // A new PrintDocument, together with registro_atual and PaginaAtual back at 0, must be
            // in place before any Print call. The PrintPage handlers read these fields to know
            // which row and page they are on.
            oPrintDocument = new PrintDocument();
            registro_atual = 0;
            PaginaAtual = 0;
            CarregaDados();

            // Within each Tipo block every format has its own if. The radio buttons are mutually
            // exclusive, so at most one branch prints. A branch that finds no configured printer
            // returns immediately.
            if (Tipo == "O")
            {
                // A4 and A4 with photo both go to ImpressaoOrcamento, which chooses the report
                // file from the checked radio button.
                if (ctl_A4.Checked || ctl_a4_foto.Checked) { ImpressaoOrcamento(); }
                if (ctl_bobina.Checked)
                {
                    // The quote receipt handler adds to these fields page after page, so they
                    // start at zero here.
                    TotalOrcamento = 0; TotalDesconto = 0;
                    // ConfigFrenteCaixa.ImpressoraPadrao is the printer name given to
                    // PrinterSettings. An empty name stops the print with a message, before any
                    // PrintDocument work.
                    if (ConfigFrenteCaixa.ImpressoraPadrao == "")
                    {
                        MessageBox.Show("Impressora Padrão não definida no Cadastro de Terminal ! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    ImprimeBobinaOrcamento();
                }
                if (ctl_papel_razao_matricial.Checked)
                {
                    TotalPreVenda = 0; TotalDesconto = 0;
                    // The matrix branches need a port from the terminal configuration. An empty
                    // value stops the print before any output is attempted.
                    if (ConfigFrenteCaixa.porta_impressora_matricial == "")
                    {
                        MessageBox.Show("Impressora Matricial não definida no Cadastro de Terminal ! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // ImpressaoMatricial.ImprimeEmArquivo takes a PreVenda, so the quote header is
                    // copied field by field into a new one. The quote number travels in
                    // pre_venda_id, and total_orcamento travels in total_pre_venda.
                    var pv = new PreVenda();
                    pv.pre_venda_id = rmOrcamento.orcamento_id;
                    pv.pessoa_id = rmOrcamento.pessoa_id;
                    pv.nome_cliente = rmOrcamento.Pessoa;
                    pv.entrega_logradouro = rmOrcamento.entrega_logradouro;
                    pv.entrega_numero = rmOrcamento.entrega_numero;
                    pv.entrega_bairro = rmOrcamento.entrega_bairro;
                    pv.Cidade = rmOrcamento.Cidade;
                    pv.vendedor_id = rmOrcamento.vendedor_id;
                    pv.NomeVendedor = rmOrcamento.NomeVendedor;
                    pv.Celular = rmOrcamento.Celular;
                    pv.observacao = rmOrcamento.observacao;
                    pv.subtotal = rmOrcamento.subtotal;
                    pv.descontos = rmOrcamento.descontos;
                    pv.acrescimos = rmOrcamento.acrescimos;
                    pv.total_pre_venda = rmOrcamento.total_orcamento;
                    pv.natureza_operacao_id = 999;

                    try
                    {
                        // The same routine serves pre-sales, which pass 1 as the first argument
                        // and rmPreVenda. The final "P" here and "G" in the folha inteira branch
                        // are the only differences between the two matrix formats for quotes.
                        // Errors from the call are shown, not rethrown.
                        UTEIS.ImpressaoMatricial.ImprimeEmArquivo(2, ConfigFrenteCaixa.porta_impressora_matricial, pv, LeitorOrcamentoItens, LeitorOrcamentoPagamentos, "P");
                    }
                    catch (Exception erro)
                    {
                        MessageBox.Show(erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // Same copy of the quote into a PreVenda as the papel razão branch. Only the last
                // argument of ImprimeEmArquivo, "G", differs.
                if (ctl_folha_inteira.Checked)
                {
                    TotalPreVenda = 0; TotalDesconto = 0;
                    if (ConfigFrenteCaixa.porta_impressora_matricial == "")
                    {
                        MessageBox.Show("Impressora Matricial não definida no Cadastro de Terminal ! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    var pv = new PreVenda();
                    pv.pre_venda_id = rmOrcamento.orcamento_id;
                    pv.pessoa_id = rmOrcamento.pessoa_id;
                    pv.nome_cliente = rmOrcamento.Pessoa;
                    pv.entrega_logradouro = rmOrcamento.entrega_logradouro;
                    pv.entrega_numero = rmOrcamento.entrega_numero;
                    pv.entrega_bairro = rmOrcamento.entrega_bairro;
                    pv.Cidade = rmOrcamento.Cidade;
                    pv.vendedor_id = rmOrcamento.vendedor_id;
                    pv.NomeVendedor = rmOrcamento.NomeVendedor;
                    pv.Celular = rmOrcamento.Celular;
                    pv.observacao = rmOrcamento.observacao;
                    pv.subtotal = rmOrcamento.subtotal;
                    pv.descontos = rmOrcamento.descontos;
                    pv.acrescimos = rmOrcamento.acrescimos;
                    pv.total_pre_venda = rmOrcamento.total_orcamento;
                    pv.natureza_operacao_id = 999;

                    try
                    {
                        UTEIS.ImpressaoMatricial.ImprimeEmArquivo(2, ConfigFrenteCaixa.porta_impressora_matricial, pv, LeitorOrcamentoItens, LeitorOrcamentoPagamentos, "G");
                    }
                    catch (Exception erro)
                    {
                        MessageBox.Show(erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            if (Tipo == "P" || Tipo == "D")
            {
                // A4 and A4 with photo both call ImpressaoPreVenda, which chooses the photo item
                // list and report file from the radio buttons.
                if (ctl_A4.Checked) { ImpressaoPreVenda(); }
                if (ctl_a4_foto.Checked) { ImpressaoPreVenda(); }
                if (ctl_bobina.Checked)
                {
                    // Cleared before the receipt. The pre-sale handler then overwrites both fields
                    // from rmPreVenda when it reaches the totals.
                    TotalPreVenda = 0; TotalDesconto = 0;
                    if (ConfigFrenteCaixa.ImpressoraPadrao == "")
                    {
                        MessageBox.Show("Impressora Padrão não definida no Cadastro de Terminal ! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    ImprimeBobinaPreVenda();

                }
                if (ctl_papel_razao_matricial.Checked)
                {
                    TotalPreVenda = 0; TotalDesconto = 0;
                    if (ConfigFrenteCaixa.porta_impressora_matricial == "")
                    {
                        MessageBox.Show("Impressora Matricial não definida no Cadastro de Terminal ! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    try
                    {
                        // The loaded pre-sale header and its item and payment tables go straight
                        // to the matrix routine, with 1 as the first argument and "P" as the last.
                        UTEIS.ImpressaoMatricial.ImprimeEmArquivo(1, ConfigFrenteCaixa.porta_impressora_matricial, rmPreVenda, LeitorPreVendaItens, LeitorPreVendaPagamentos, "P");
                    }
                    catch (Exception erro)
                    {
                        MessageBox.Show(erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (ctl_folha_inteira.Checked)
                {
                    TotalPreVenda = 0; TotalDesconto = 0;
                    if (ConfigFrenteCaixa.porta_impressora_matricial == "")
                    {
                        MessageBox.Show("Impressora Matricial não definida no Cadastro de Terminal ! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    try
                    {
                        // Identical to the papel razão call except for the final "G".
                        UTEIS.ImpressaoMatricial.ImprimeEmArquivo(1, ConfigFrenteCaixa.porta_impressora_matricial, rmPreVenda, LeitorPreVendaItens, LeitorPreVendaPagamentos, "G");
                    }
                    catch (Exception erro)
                    {
                        MessageBox.Show(erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // Only reachable for Tipo "P", because Load makes ctl_ticket visible only then.
                // The ticket handler reads the totals from rmPreVenda itself, so no reset is
                // needed here.
                if (ctl_ticket.Checked)
                {
                    if (ConfigFrenteCaixa.ImpressoraPadrao == "")
                    {
                        MessageBox.Show("Impressora Padrão não definida no Cadastro de Terminal ! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    ImprimeTicket();

                }

            }
            if (Tipo == "OS")
            {
                // Service orders offer only the plain A4 report. The photo option has no branch
                // here.
                if (ctl_A4.Checked) { ImpressaoOrdemServico(); }
                if (ctl_bobina.Checked)
                {
                    TotalPreVenda = 0; TotalDesconto = 0;
                    if (ConfigFrenteCaixa.ImpressoraPadrao == "")
                    {
                        MessageBox.Show("Impressora Padrão não definida no Cadastro de Terminal ! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    ImprimeBobinaOrdemServico();

                }
                if (ctl_papel_razao_matricial.Checked)
                {
                    TotalPreVenda = 0; TotalDesconto = 0;
                    if (ConfigFrenteCaixa.porta_impressora_matricial == "")
                    {
                        MessageBox.Show("Impressora Matricial não definida no Cadastro de Terminal ! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    try
                    {
                        // Service orders use a separate matrix routine that takes the order header
                        // and item table but no payment table.
                        UTEIS.ImpressaoMatricial.ImprimeEmArquivoOrdemServico(1, ConfigFrenteCaixa.porta_impressora_matricial, rmOrdemServico, LeitorOrdemServicoItens, "P");
                    }
                    catch (Exception erro)
                    {
                        MessageBox.Show(erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (ctl_folha_inteira.Checked)
                {
                    TotalPreVenda = 0; TotalDesconto = 0;
                    if (ConfigFrenteCaixa.porta_impressora_matricial == "")
                    {
                        MessageBox.Show("Impressora Matricial não definida no Cadastro de Terminal ! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    try
                    {
                        UTEIS.ImpressaoMatricial.ImprimeEmArquivoOrdemServico(1, ConfigFrenteCaixa.porta_impressora_matricial, rmOrdemServico, LeitorOrdemServicoItens, "G");
                    }
                    catch (Exception erro)
                    {
                        MessageBox.Show(erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the four lists the pre-sale report needs: header, items, payments and
        /// installments. The report dialog opens only when the header and item lists are non-null.
        /// Each loader shows its own error and returns null, so a failed load produces one message
        /// and no dialog. The payment and installment lists are passed even when null.
        /// </summary>
        void ImpressaoPreVenda()
        {

            try
            {
                ArrayList DadosCabecalho = null;
                ArrayList DadosItens = null;
                ArrayList DadosPagamentos = null;
                ArrayList DadosFaturas = null;

                DadosCabecalho = CarregaDadosPreVenda();
                // The photo layout uses a query that also returns P.foto and is read by
                // PreVendaItensFoto. That item list ignores the Agrupar Kit checkbox.
                if (ctl_a4_foto.Checked)
                {
                    DadosItens = CarregaDadosPreVendaItemFoto();
                }
                else
                {
                    DadosItens = CarregaDadosPreVendaItem();
                }

                DadosPagamentos = CarregaDadosPreVendaPagamentos();
                DadosFaturas = CarregaDadosPreVendaFaturas();

                string RelatorioAImprimir = "";
                if (DadosCabecalho != null && DadosItens != null)
                {
                    string desdobramento = "";
                    // UteisForms.getCodigo formats Id with 7 as its second argument to build the
                    // title printed with the report, for example "PRÉ-VENDA Nº : " followed by
                    // that code.
                    if (Tipo == "P") { desdobramento = "PRÉ-VENDA Nº : " + UteisForms.getCodigo((Int64)Id, 7); }
                    if (Tipo == "D") { desdobramento = "DEVOLUÇÃO Nº : " + UteisForms.getCodigo((Int64)Id, 7); }
                    if (Tipo == "O") { desdobramento = "ORÇAMENTO Nº : " + UteisForms.getCodigo((Int64)Id, 7); }

                    if (ctl_A4.Checked)
                    {
                        // ConfiguracaoSistema.cubagem "S" selects the cubage variant. The item
                        // query always supplies metro_cubico (quantity times the product's
                        // metro_cubico), so both reports receive the same item list.
                        if (ConfiguracaoSistema.cubagem == "S") { RelatorioAImprimir = "rptPreVenda_cubagem.rdlc"; }
                        else { RelatorioAImprimir = "rptPreVenda.rdlc"; }
                        
                    }
                    else if (ctl_a4_foto.Checked)
                    {
                        RelatorioAImprimir = "rptPreVendaFoto.rdlc";

                    }
                    else if (ctl_papel_razao_laser.Checked)
                    {
                        RelatorioAImprimir = "rptPreVendaPapelRazaoLaser.rdlc";
                    }
                    // The report name and the four data source names ("DtsPreVenda",
                    // "DtsPreVendaItens", "DtsPreVendaPagamentos", "DtsFaturaPreVenda") are handed
                    // to RelPadraoMestreDetalhe with the lists in the same order. ShowDialog
                    // blocks until the report window closes.
                    RELATORIOS.RelPadraoMestreDetalhe mR = new RELATORIOS.RelPadraoMestreDetalhe(UTEIS.UteisEmpresa.DadosEmpresa, DadosCabecalho,
                    DadosItens, DadosPagamentos, DadosFaturas, RelatorioAImprimir, "DtsPreVenda", "DtsPreVendaItens", "DtsPreVendaPagamentos", "DtsFaturaPreVenda", desdobramento, "");
                    mR.ShowDialog();

                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Quote reports receive only a header and an item list; there is no payment or installment
        /// overload. The report file and data source names depend on the checked radio button.
        /// </summary>
        void ImpressaoOrcamento()
        {
            try
            {
                string RelatorioAImprimir = "";
                if (ctl_A4.Checked || ctl_papel_razao_laser.Checked || ctl_a4_foto.Checked)
                {
                    ArrayList DadosCabecalho = null;
                    ArrayList DadosItens = null;

                    DadosCabecalho = CarregaDadosOrcamento();

                    // The photo list is built with PreVendaItemDAO, so it holds PreVendaItem
                    // objects. The photo report is therefore given the pre-sale data source names,
                    // while the other quote layouts use the quote names.
                    if (ctl_a4_foto.Checked)
                    {
                        DadosItens = CarregaDadosOrcamentoItemFoto();
                    }
                    else
                    {
                        DadosItens = CarregaDadosOrcamentoItem();
                    }

                    if (DadosCabecalho != null && DadosItens != null)
                    {
                        // A4 and laser quote reports use the bare code as their title. Only the
                        // photo branch adds the "ORÇAMENTO Nº : " prefix.
                        string desdobramento = UteisForms.getCodigo((Int64)Id, 7);

                        if (ctl_A4.Checked)
                        {
                            RelatorioAImprimir = "rptOrcamento.rdlc";
                            RELATORIOS.RelPadraoMestreDetalhe mR = new RELATORIOS.RelPadraoMestreDetalhe(UTEIS.UteisEmpresa.DadosEmpresa, DadosCabecalho,
                            DadosItens, RelatorioAImprimir, "DtsOrcamento", "DtsOrcamentoItens", desdobramento, "");
                            mR.ShowDialog();

                        }
                        else if (ctl_papel_razao_laser.Checked)
                        {
                            RelatorioAImprimir = "rptOrcamentoPapelRazaoLaser.rdlc";
                            RELATORIOS.RelPadraoMestreDetalhe mR = new RELATORIOS.RelPadraoMestreDetalhe(UTEIS.UteisEmpresa.DadosEmpresa, DadosCabecalho,
                            DadosItens, RelatorioAImprimir, "DtsOrcamento", "DtsOrcamentoItens", desdobramento, "");
                            mR.ShowDialog();
                        }
                        else if (ctl_a4_foto.Checked)
                        {
                            desdobramento = "ORÇAMENTO Nº : " + UteisForms.getCodigo((Int64)Id, 7);
                            RelatorioAImprimir = "rptOrcamentoFoto.rdlc";
                            RELATORIOS.RelPadraoMestreDetalhe mR = new RELATORIOS.RelPadraoMestreDetalhe(UTEIS.UteisEmpresa.DadosEmpresa, DadosCabecalho,
                            DadosItens, RelatorioAImprimir, "DtsPreVenda", "DtsPreVendaItens", desdobramento, "");
                            mR.ShowDialog();
                        }

                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the header and item lists for a service order and opens the A4 or laser report.
        /// The desdobramento passed is the code from getCodigo alone.
        /// </summary>
        void ImpressaoOrdemServico()
        {
            try
            {
                string RelatorioAImprimir = "";
                // btnImprimir_Click calls this only with A4 checked, so the laser branch below is
                // taken only if the radio state changes in between.
                if (ctl_A4.Checked || ctl_papel_razao_laser.Checked)
                {
                    ArrayList DadosCabecalho = null;
                    ArrayList DadosItens = null;

                    DadosCabecalho = CarregaDadosOrdemServico();
                    DadosItens = CarregaDadosOrdemServicoItem();
                    
                    if (DadosCabecalho != null && DadosItens != null)
                    {
                        if (ctl_A4.Checked)
                        {
                            RelatorioAImprimir = "rptOrdemServico.rdlc";
                        }
                        else if (ctl_papel_razao_laser.Checked)
                        {
                            RelatorioAImprimir = "rptOrdemServicoPapelRazaoLaser.rdlc";

                        }
                        string desdobramento = UteisForms.getCodigo((Int64)Id, 7);
                        RELATORIOS.RelPadraoMestreDetalhe mR = new RELATORIOS.RelPadraoMestreDetalhe(UTEIS.UteisEmpresa.DadosEmpresa, DadosCabecalho,
                                                DadosItens, RelatorioAImprimir, "DtsOrdemServico", "DtsOrdemServicoItens", desdobramento, "");
                        mR.ShowDialog();

                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads quote items as OrcamentoItem objects for the report. The query text is passed to
        /// OrcamentoItemDAO.OrcamentoItens, which runs it on the connection opened here.
        /// </summary>
        ArrayList CarregaDadosOrcamentoItem()
        {
            string strSql = @" SELECT I.quantidade , U.sigla_saida , P.ean_principal , P.nome_produto , I.preco_vendido , I.total_item, I.acrescimos, I.descontos, I.observacao 
                              FROM orcamento_item I (NOLOCK)  
                              INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)  
                              INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)
                              WHERE I.orcamento_id = " + Id.ToString();
            try
            {
                ConexaoSql banco = new ConexaoSql();
                using (SqlConnection conn = banco.Open())
                {
                    OrcamentoItemDAO orcamentoitemdao = new OrcamentoItemDAO(conn);
                    ArrayList DadosCabecalho = new ArrayList();

                    foreach (POJOS.OrcamentoItem obj in orcamentoitemdao.OrcamentoItens(strSql))
                    {
                        // Appends the item note to the product name so the report shows both in
                        // one field. An empty note leaves a trailing space.
                        obj.NomeProduto = obj.NomeProduto + " " + obj.observacao;
                        DadosCabecalho.Add(obj);
                    }
                    banco.Close();
                    // Returns from inside the using block, after banco.Close. On any exception the
                    // message is shown and null is returned, which stops the report in the caller.
                    return DadosCabecalho;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message); return null;
            }
        }

        ArrayList CarregaDadosOrdemServicoItem()
        {
            
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    OrdemServicoItemDAO ordemservicoitemdao = new OrdemServicoItemDAO(conn);
                    ArrayList DadosCabecalho = new ArrayList();

                    foreach (POJOS.OrdemServicoItem objOrdemservicoitem in ordemservicoitemdao.TodosRegistros(Id, null))
                    {
                        // The note is always appended after a space. For a service line ("S") with
                        // a technician, a second line is added. For example, "Troca" with note
                        // "urgente" and tecnico_id 12 becomes "Troca urgente", a newline, then
                        // "Tecnico: 12-" followed by nome_tecnico.
                        objOrdemservicoitem.nome_produto = objOrdemservicoitem.nome_produto + " " + objOrdemservicoitem.observacao;
                        if (objOrdemservicoitem.tecnico_id != 0 && objOrdemservicoitem.peca_servico == "S")
                        {
                            objOrdemservicoitem.nome_produto = objOrdemservicoitem.nome_produto + "\nTecnico: " + objOrdemservicoitem.tecnico_id.ToString() + "-" + objOrdemservicoitem.nome_tecnico;
                        }
                        DadosCabecalho.Add(objOrdemservicoitem);
                    }
                    return DadosCabecalho;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message); return null;
            }
        }
        /// <summary>
        /// Quote header for the report, with the customer's address, document, contact and city,
        /// plus the seller's name. All joins are inner joins, so a customer lacking any of those
        /// rows yields an empty list, not null, and the report opens with no header. A customer
        /// with several address or contact rows yields one header row per combination.
        /// </summary>
        ArrayList CarregaDadosOrcamento()
        {
            string strSql = @"SELECT  O.nome_pessoa , V.nome_pessoa , C.razao_social ,O.data_emissao , 
                       E.logradouro + ' , ' + E.numero AS logradouro, E.bairro , E.cep ,
	                          CI.nome_cidade , CI.estado , D.cpfcnpj , D.IE , D.rg ,   O.observacao , 
                        PC.telefone_residencial , PC.telefone_celular , PC.email
                               FROM orcamento O (NOLOCK)  
                               INNER JOIN pessoa C(NOLOCK) ON(C.pessoa_id = O.pessoa_id)  
                               INNER JOIN pessoa_endereco E(NOLOCK)  ON(E.pessoa_id = O.pessoa_id)  
                               INNER JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = O.pessoa_id)  
                               INNER JOIN pessoa_contato PC(NOLOCK) ON(PC.pessoa_id = O.pessoa_id)  
                               INNER JOIN cidade CI(NOLOCK) ON(CI.cod_cidade = E.codibge)  
                               INNER JOIN pessoa V(NOLOCK) ON(V.pessoa_id = O.vendedor_id)
                               WHERE o.orcamento_id = " + Id.ToString();

            try
            {
                ConexaoSql banco = new ConexaoSql();
                using (SqlConnection conn = banco.Open())
                {
                    OrcamentoDAO orcamentodao = new OrcamentoDAO(conn);
                    ArrayList DadosCabecalho = new ArrayList();

                    foreach (POJOS.Orcamento obj in orcamentodao.OrcamentoCabecalho(strSql))
                    {
                        // Copies the configured quote footer text onto each header object so the
                        // report can print it.
                        obj.rodape_orcamento = ConfiguracaoSistema.texto_rodape_orcamento;
                        DadosCabecalho.Add(obj);
                    }
                    banco.Close();
                    return DadosCabecalho;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message); 
                return null;

            }
        }
        ArrayList CarregaDadosOrdemServico()
        {
            string strWhere = @" WHERE ordem_servico_id =  " + Id.ToString();

            try
            {
                ConexaoSql banco = new ConexaoSql();
                using (SqlConnection conn = banco.Open())
                {
                    OrdemServicoDAO ordemservicodao = new OrdemServicoDAO(conn);
                    ArrayList DadosCabecalho = new ArrayList();

                    foreach (POJOS.OrdemServico obj in ordemservicodao.TodosRegistros(strWhere))
                    {
                        DadosCabecalho.Add(obj);

                    }
                    banco.Close();
                    return DadosCabecalho;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message); return null;
            }
        }

        /// <summary>
        /// Pre-sale header for the report. Every join except the seller is a LEFT JOIN, so the
        /// header is returned even without a registered customer, document, contact, city or
        /// invoice. A CPF/CNPJ of '00000000000' is printed as empty. The status maps 'F' to Fechado
        /// and 'A' to Aberto; any other code becomes NULL. More than one matching invoice or
        /// address row repeats the header.
        /// </summary>
        ArrayList CarregaDadosPreVenda()
        {
            string strSql = @"  SELECT o.nome_cliente , V.nome_pessoa , c.razao_social ,O.data_emissao , 
          o.entrega_logradouro + ' , ' + o.entrega_numero AS logradouro, 
          o.entrega_bairro , o.entrega_cep , 
	  CI.nome_cidade , CI.estado , 

                                    CASE D.cpfcnpj
                                        WHEN '00000000000' THEN ''
                                          ELSE D.cpfcnpj
                                    END ,
 
          D.IE , D.rg ,   O.observacao ,  PC.telefone_residencial , PC.telefone_celular , PC.email  ,
                                    CASE o.status_pre_venda
                            WHEN 'F' THEN 'Fechado'
                            WHEN 'A' THEN 'Aberto'
                        END , 
                        o.pessoa_id, c.codigo_migracao, o.subtotal, o.descontos, o.total_pre_venda, NS.modelo, NS.numero_nota, O.peso, 
                                    o.entrega_complemento , o.entrega_referencia
                                FROM pre_venda O (NOLOCK)  LEFT 
                                JOIN pessoa C(NOLOCK) ON(C.pessoa_id = O.pessoa_id)  LEFT 
                                JOIN pessoa_endereco E(NOLOCK)  ON(E.pessoa_id = O.pessoa_id)
                                LEFT JOIN pessoa_documento D(NOLOCK) ON(D.pessoa_id = O.pessoa_id)  
                                LEFT JOIN pessoa_contato PC(NOLOCK) ON(PC.pessoa_id = O.pessoa_id)  
                                LEFT JOIN cidade CI(NOLOCK) ON(CI.cod_cidade = o.entrega_codibge) 
                                LEFT JOIN nf_saida NS(NOLOCK) ON(O.pre_venda_id = NS.pre_venda_id) 
                                INNER JOIN pessoa V(NOLOCK) ON(V.pessoa_id = O.vendedor_id)  
                               WHERE o.pre_venda_id = " + Id.ToString();
            try
            {
                ConexaoSql banco = new ConexaoSql();
                using (SqlConnection conn = banco.Open())
                {
                    PreVendaDAO prevendadao = new PreVendaDAO(conn);
                    ArrayList DadosCabecalho = new ArrayList();

                    foreach (POJOS.PreVenda obj in prevendadao.PreVendaCabecalho(strSql))
                    {
                        StatusPreVenda = "";
                        StatusPreVenda = obj.status_pre_venda;
                        // When an invoice exists, its model and number are prefixed to the note.
                        // For example, modelo_nota "A", numero_nota 123 and observacao "X" give
                        // "ModeloNF: A NumeroNF: 123 - X".
                        if(obj.modelo_nota != "") { obj.observacao = "ModeloNF: " + obj.modelo_nota + " NumeroNF: " + obj.numero_nota.ToString() + " - " + obj.observacao; }
                        // The operator name comes from the terminal configuration, not from the
                        // pre-sale record, so it reflects who is printing.
                        obj.nome_operador = ConfigFrenteCaixa.NomeOperador;
                        
                        DadosCabecalho.Add(obj);
                    }
                    banco.Close();
                    return DadosCabecalho;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message); return null;
            }
        }

        /// <summary>
        /// The same payment query as DadosPreVendaPagamento, mapped to PreVendaPagamento objects
        /// for the report instead of a DataTable. The list is created before the try, but on error
        /// null is returned, not the empty list.
        /// </summary>
        ArrayList CarregaDadosPreVendaPagamentos()
        {
            ArrayList DadosCabecalho = new ArrayList();
            string strSql = @" SELECT F.nome_forma_pagamento , (P.valor - P.troco)   as valor 
                               FROM pre_venda S (NOLOCK)  
                               INNER JOIN pre_venda_pagamentos P (NOLOCK)ON(P.pre_venda_id = S.pre_venda_id) 
                               INNER JOIN forma_pagamento F(NOLOCK) ON(F.forma_pagamento_id = P.forma_pagamento_id)    
                               WHERE S.pre_venda_id =  " + Id.ToString();
            try
            {
                ConexaoSql banco = new ConexaoSql();
                using (SqlConnection conn = banco.Open())
                {

                    PreVendaDAO prevendadao = new PreVendaDAO(conn);

                    foreach (POJOS.PreVendaPagamento obj in prevendadao.PreVendaPagamentos(strSql))
                    {
                        DadosCabecalho.Add(obj);
                    }
                    banco.Close();
                    return DadosCabecalho;
                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message); return null;
            }
        }

        
        /// <summary>
        /// Installments of the pre-sale, each with due date and amount, mapped to PreVendaFatura
        /// objects. A pre-sale without installments yields an empty list.
        /// </summary>
        ArrayList CarregaDadosPreVendaFaturas()
        {
            ArrayList DadosCabecalho = new ArrayList();
            string strSql = @" SELECT data_vencimento,  valor 
                               FROM pre_venda_fatura  (NOLOCK)     
                               WHERE pre_venda_id =  " + Id.ToString();
            try
            {
                ConexaoSql banco = new ConexaoSql();
                using (SqlConnection conn = banco.Open())
                {

                    PreVendaDAO prevendadao = new PreVendaDAO(conn);
                    foreach (POJOS.PreVendaFatura obj in prevendadao.PreVendaFatura(strSql))
                    {
                        DadosCabecalho.Add(obj);
                    }
                    banco.Close();
                    return DadosCabecalho;
                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message); return null;
            }

        }

        /// <summary>
        /// Pre-sale item list for the A4 reports. When Agrupar Kit is checked, two queries run.
        /// First, one line per kit, using the averaging explained in DadosPreVendaItens. Then the
        /// lines that do not belong to a kit, newest first. The kit lines therefore appear at the
        /// top of the report.
        /// </summary>
        ArrayList CarregaDadosPreVendaItem()
        {
            string str = @" SELECT I.quantidade , U.sigla_saida , P.ean_principal , P.nome_produto + ' ' + I.observacao , I.preco_vendido ,
                       I.total_item  as subtotal ,  I.descontos , I.total_item - I.descontos as total,  (I.quantidade * p.metro_cubico) as metro_cubico, P.referencia
                       FROM pre_venda_item I (NOLOCK)  
                       INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)  
                       INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)
                       WHERE I.pre_venda_id = " + Id.ToString();

            // Kit lines are grouped on the expression nome_produto + ' ' + observacao, so
            // components with different notes split into separate lines. metro_cubico here is the
            // sum of each component quantity times the kit product's metro_cubico, because P is
            // joined on produto_id_kit.
            string strKit = @" SELECT SUM(I.quantidade_kit) / COUNT(*) as quantidade , U.sigla_saida , P.ean_principal , P.nome_produto + ' ' + I.observacao , SUM(I.total_item) / (SUM(I.quantidade_kit) / COUNT(*))  as preco_vendido  ,
                       SUM(I.total_item) as subtotal ,  SUM(I.descontos) AS descontos, SUM(I.total_item - I.descontos) as total,  SUM(I.quantidade * p.metro_cubico) as metro_cubico, P.referencia
                       FROM pre_venda_item I (NOLOCK)  
                       INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id_kit)  
                       INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)
                       WHERE I.pre_venda_id = " + Id.ToString() + " AND I.produto_id_kit > 0   " +
                       " GROUP BY U.sigla_saida , P.ean_principal , P.nome_produto + ' ' + I.observacao ,   " +
                       " P.referencia  ";

            // The non-kit filter is added before ORDER BY, because the ORDER BY must stay at the
            // end of the statement.
            if (ctl_agrupar_kit.Checked)
            {
                str += " AND (I.produto_id_kit = 0 OR I.produto_id_kit IS NULL) ";
            }
            str += " ORDER BY I.pre_venda_item_id desc";

            try
            {
                ConexaoSql banco = new ConexaoSql();
                using (SqlConnection conn = banco.Open())
                {

                    PreVendaItemDAO prevendaitemdao = new PreVendaItemDAO(conn);
                    ArrayList DadosCabecalho = new ArrayList();

                    // The kit query runs only when grouping, and its rows are added first. The
                    // plain query always runs, filtered or not.
                    if (ctl_agrupar_kit.Checked)
                    {
                        foreach (POJOS.PreVendaItem obj in prevendaitemdao.PreVendaItens(strKit))
                        {
                            DadosCabecalho.Add(obj);
                        }
                    }
                    foreach (POJOS.PreVendaItem obj in prevendaitemdao.PreVendaItens(str))
                    {
                        DadosCabecalho.Add(obj);
                    }
                    banco.Close();
                    return DadosCabecalho;
                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message); return null;
            }
        }

        /// <summary>
        /// Photo item list for the pre-sale. It reads every item line with the product photo and
        /// has no kit grouping and no ORDER BY.
        /// </summary>
        ArrayList CarregaDadosPreVendaItemFoto()
        {
            string str = @" SELECT I.quantidade , U.sigla_saida , P.ean_principal , P.nome_produto + ' ' + I.observacao , I.preco_vendido ,
                       I.total_item  as subtotal ,  I.descontos , I.total_item - I.descontos as total,  (I.quantidade * p.metro_cubico) as metro_cubico, P.foto
                       FROM pre_venda_item I (NOLOCK)  
                       INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)  
                       INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)
                       WHERE I.pre_venda_id = " + Id.ToString();
            try
            {
                ConexaoSql banco = new ConexaoSql();
                using (SqlConnection conn = banco.Open())
                {

                    PreVendaItemDAO prevendaitemdao = new PreVendaItemDAO(conn);
                    ArrayList DadosCabecalho = new ArrayList();

                    foreach (POJOS.PreVendaItem obj in prevendaitemdao.PreVendaItensFoto(str))
                    {
                        DadosCabecalho.Add(obj);
                    }
                    banco.Close();
                    return DadosCabecalho;
                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message); return null;
            }
        }

        /// <summary>
        /// Photo item list for a quote, read with the pre-sale item DAO. The columns match
        /// CarregaDadosPreVendaItemFoto, so the same PreVendaItensFoto mapping applies to
        /// orcamento_item rows.
        /// </summary>
        ArrayList CarregaDadosOrcamentoItemFoto()
        {
            string str = @" SELECT I.quantidade , U.sigla_saida , P.ean_principal , P.nome_produto + ' ' + I.observacao , I.preco_vendido ,
                       I.total_item  as subtotal ,  I.descontos , I.total_item - I.descontos as total,  (I.quantidade * p.metro_cubico) as metro_cubico, P.foto
                       FROM orcamento_item I (NOLOCK)  
                       INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id)  
                       INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id)
                       WHERE I.orcamento_id = " + Id.ToString();
            try
            {
                ConexaoSql banco = new ConexaoSql();
                using (SqlConnection conn = banco.Open())
                {
                    PreVendaItemDAO prevendaitemdao = new PreVendaItemDAO(conn);
                    ArrayList DadosCabecalho = new ArrayList();

                    foreach (POJOS.PreVendaItem obj in prevendaitemdao.PreVendaItensFoto(str))
                    {
                        DadosCabecalho.Add(obj);
                    }
                    banco.Close();
                    return DadosCabecalho;
                }

            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message); return null;
            }
        }

        
        /// <summary>
        /// Print runs synchronously. It calls pdRelatorios_Orcamento_PrintPage once per page until
        /// a call leaves HasMorePages false, and then the document is disposed. Errors during
        /// printing are only shown.
        /// </summary>
        private void ImprimeBobinaOrcamento()
        {
            try
            {
                oPrintDocument.PrintPage += new PrintPageEventHandler(pdRelatorios_Orcamento_PrintPage);
                oPrintDocument.PrinterSettings.PrinterName = ConfigFrenteCaixa.ImpressoraPadrao;
                oPrintDocument.Print();
                oPrintDocument.Dispose();
            }
            catch (Exception erro)
            {
                System.Windows.Forms.MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Draws one page of the quote receipt. yPos is the running vertical position, and count is
        /// the number of lines used, compared against linesPerPage. Only page 1 gets the company
        /// and customer header. Item rows continue from registro_atual, and the totals are drawn
        /// once all rows are consumed and room remains.
        /// </summary>
        private void pdRelatorios_Orcamento_PrintPage(object sender, PrintPageEventArgs e)
        {
            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;

            float leftMargin = 5;
            Pen blackPen = new Pen(Color.Black, 1);

            System.Drawing.Font FontTitulo = null;
            System.Drawing.Font FontReferenciaRocket = null;

            System.Drawing.Font FontItens = null;
            System.Drawing.Font FontItensRodapePagina = null;

            FontTitulo = new System.Drawing.Font("Consolas", 9, FontStyle.Bold);
            FontReferenciaRocket = new System.Drawing.Font("Consolas", 13, FontStyle.Bold);

            FontItens = new System.Drawing.Font("Consolas", 12, FontStyle.Bold);
            FontItensRodapePagina = new System.Drawing.Font("Consolas", 7);

            System.Drawing.Font FontSubtotal = new System.Drawing.Font("Consolas", 9);

            StringFormat DireitaSuperior = new StringFormat();
            DireitaSuperior.Alignment = StringAlignment.Far;
            DireitaSuperior.LineAlignment = StringAlignment.Far;

            StringFormat MeioCentralizado = new StringFormat();
            MeioCentralizado.Alignment = StringAlignment.Center;
            MeioCentralizado.LineAlignment = StringAlignment.Center;

            string quebra1 = "";
            string quebra2 = "";
            string quebra3 = "";
            string quebra4 = "";
            string ObsCompleta = "";
            // Splits the note into pieces for the narrow paper: up to 28 characters on the OBS
            // line, the rest on lines indented 75 units. For example, a 40-character note gives a
            // 28-character first piece and a 12-character second piece. A note of 28 characters or
            // fewer stays whole in quebra1.
            ObsCompleta = UteisForms.removeCaracteresEspeciais(rmOrcamento.observacao);
            if (ObsCompleta.Length > 28 && ObsCompleta.Length < 58)
            {
                quebra1 = ObsCompleta.Substring(0, 28);
                quebra2 = ObsCompleta.Substring(28, (ObsCompleta.Length - 28));
            }
            else if (ObsCompleta.Length > 58 && ObsCompleta.Length < 88)
            {
                quebra1 = ObsCompleta.Substring(0, 28);
                quebra2 = ObsCompleta.Substring(28, 28);
                quebra3 = ObsCompleta.Substring(58, (ObsCompleta.Length - 58));
            }
            else if (ObsCompleta.Length > 88)
            {
                quebra1 = ObsCompleta.Substring(0, 28);
                quebra2 = ObsCompleta.Substring(28, 28);
                quebra3 = ObsCompleta.Substring(58, 28);
                quebra4 = ObsCompleta.Substring(88, (ObsCompleta.Length - 88));
            }
            else { quebra1 = ObsCompleta; }

            count = 0;
            // Incremented before the test, so the first call of each print sees 1 and draws the
            // header. This only works because btnImprimir_Click reset it to 0.
            PaginaAtual++;

            if (PaginaAtual == 1)
            {
                yPos = 15;
                e.Graphics.DrawString(UTEIS.UteisEmpresa.NomeEmpresa, FontItens, Brushes.Black,
                       leftMargin + 4, yPos, new StringFormat());
                // Every header line moves down 15 units and uses one line of the page budget.
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString(UTEIS.UteisEmpresa.Logradouro + " , " + UTEIS.UteisEmpresa.Numero, FontSubtotal, Brushes.Black,
                       leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString(UTEIS.UteisEmpresa.Bairro, FontSubtotal, Brushes.Black,
                       leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString(UTEIS.UteisEmpresa.Cidade + " Tel.:" + UTEIS.UteisEmpresa.Telefone, FontSubtotal, Brushes.Black,
                       leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;
                // Separator of 47 dashes, used throughout the receipts.
                e.Graphics.DrawString(new string('-', 47), FontSubtotal, Brushes.Black,
                       leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString("Vendedor: " + rmOrcamento.NomeVendedor, FontSubtotal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                // The date comes from the quote record, but the time comes from
                // UteisForms.HoraServidor at the moment of printing.
                e.Graphics.DrawString("Emissão.: " + UteisForms.formataData(rmOrcamento.data_emissao.ToString()) + "-"
                + UteisForms.formataHora(UteisForms.HoraServidor().ToString("")), FontSubtotal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString("Nº Orç..: " + Id.ToString(), FontTitulo, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString("Cliente.: " + rmOrcamento.Pessoa, FontSubtotal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString("Endereço: " + rmOrcamento.entrega_logradouro + " , " + rmOrcamento.entrega_numero, FontSubtotal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString("Bairro..: " + rmOrcamento.entrega_bairro, FontSubtotal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;
                // Complement, reference and phone lines are drawn only when non-empty, so the
                // header height varies from one quote to another.
                if (rmOrcamento.entrega_complemento.Trim() != "")
                {
                    e.Graphics.DrawString("Complem. : " + rmOrcamento.entrega_complemento, FontSubtotal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    count++;
                }
                if (rmOrcamento.entrega_referencia.Trim() != "")
                {
                    e.Graphics.DrawString("Referencia : " + rmOrcamento.entrega_referencia, FontSubtotal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    count++;
                }
                e.Graphics.DrawString("Cidade..: " + rmOrcamento.Cidade, FontSubtotal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;
                if (rmOrcamento.entrega_telefone != "")
                {
                    e.Graphics.DrawString("Telefone: " + rmOrcamento.entrega_telefone, FontSubtotal, Brushes.Black,
                      leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    count++;
                }
                if (quebra1 != "")
                {
                    // The first piece follows the "OBS.....: " label. Continuation pieces start at
                    // +75 so they line up under the note text.
                    e.Graphics.DrawString("OBS.....: " + quebra1, FontSubtotal, Brushes.Black,
                         leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    count++;
                    if (quebra2 != "")
                    {
                        e.Graphics.DrawString(quebra2, FontSubtotal, Brushes.Black,
                                              leftMargin + 75, yPos, new StringFormat());
                        yPos = yPos + 15;
                        count++;
                    }
                    if (quebra3 != "")
                    {
                        e.Graphics.DrawString(quebra3, FontSubtotal, Brushes.Black,
                                              leftMargin + 75, yPos, new StringFormat());
                        yPos = yPos + 15;
                        count++;
                    }
                    if (quebra4 != "")
                    {
                        e.Graphics.DrawString(quebra4, FontSubtotal, Brushes.Black,
                                              leftMargin + 75, yPos, new StringFormat());
                        yPos = yPos + 15;
                        count++;
                    }

                }
                e.Graphics.DrawString(new string('-', 47), FontSubtotal, Brushes.Black,
                leftMargin + 4, yPos, new StringFormat()); yPos = yPos + 15; count++;
                // imprimir_ean_bobina "S" prints the EAN with the name at +90. Otherwise the
                // product id is printed with the name at +40. The headings move to 100 or 60 to
                // match.
                if (ConfiguracaoSistema.imprimir_ean_bobina == "S")
                {
                    e.Graphics.DrawString("Codigo", FontTitulo, Brushes.Black,
                    leftMargin + 4, yPos, new StringFormat());
                    e.Graphics.DrawString("Produto", FontTitulo, Brushes.Black,
                    leftMargin + 100, yPos, new StringFormat());
                }
                else
                {
                    e.Graphics.DrawString("Codigo", FontTitulo, Brushes.Black,
                                        leftMargin + 4, yPos, new StringFormat());
                    e.Graphics.DrawString("Produto", FontTitulo, Brushes.Black,
                    leftMargin + 60, yPos, new StringFormat());
                }
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString("Qtde", FontTitulo, Brushes.Black,
                   leftMargin + 50, yPos, new StringFormat());
                e.Graphics.DrawString("Pr.Venda", FontTitulo, Brushes.Black,
                   leftMargin + 140, yPos, new StringFormat());
                e.Graphics.DrawString("Total", FontTitulo, Brushes.Black,
                   leftMargin + 220, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;
                e.Graphics.DrawString(new string('-', 47), FontSubtotal, Brushes.Black,
                leftMargin + 4, yPos, new StringFormat()); yPos = yPos + 15; count++;
            }
            else
            {
                // Later pages have no header. They reserve one line in the budget and, below,
                // start the items 30 units down.
                count++;
            }
            RectangleF MyRectangle = e.MarginBounds;
            // The page budget is the margin height divided by the height of the 9-point font,
            // rounded. For example, 1000 / 14.2 gives 70 lines. Item lines advance yPos only 10
            // units, so count measures lines, not distance.
            linesPerPage = Convert.ToInt32(MyRectangle.Height / FontSubtotal.GetHeight(e.Graphics));

            if (PaginaAtual > 1) { yPos = yPos + 30; }
            // Stops when the page budget is used or every row has been drawn. The budget is
            // checked only here, so a row that has started is drawn completely, adding two to four
            // lines.
            while (count < linesPerPage && LeitorOrcamentoItens.Rows.Count > registro_atual)
            {
                int ProdutoID = Convert.ToInt32(LeitorOrcamentoItens.Rows[registro_atual]["produto_id"].ToString());
                string Produto = LeitorOrcamentoItens.Rows[registro_atual]["nome_produto"].ToString();

                decimal Quantidade = Convert.ToDecimal(LeitorOrcamentoItens.Rows[registro_atual]["quantidade"].ToString());
                decimal PrecoVendido = Convert.ToDecimal(LeitorOrcamentoItens.Rows[registro_atual]["preco_vendido"].ToString());
                decimal Total = Convert.ToDecimal(LeitorOrcamentoItens.Rows[registro_atual]["total_item"].ToString());
                decimal TotalDesconto = Convert.ToDecimal(LeitorOrcamentoItens.Rows[registro_atual]["descontos"].ToString());
                string observacao = LeitorOrcamentoItens.Rows[registro_atual]["observacao"].ToString();

                string EAN = LeitorOrcamentoItens.Rows[registro_atual]["EAN_PRINCIPAL"].ToString();

                string quebra5 = "";
                string quebra6 = "";

                // Names longer than 40 characters continue on the next line at the left margin.
                // For example, a 50-character name prints 40 characters and then 10.
                if (Produto.Length > 40)
                {
                    quebra5 = Produto.Substring(0, 40);
                    quebra6 = Produto.Substring(40, (Produto.Length - 40));
                }
                else { quebra5 = Produto; }

                // The row is counted as consumed as soon as its values are read, so the next page
                // continues with the following row.
                registro_atual++;

                if (ConfiguracaoSistema.imprimir_ean_bobina == "S")
                {
                    e.Graphics.DrawString(EAN.ToString(), FontItensRodapePagina, Brushes.Black,
                                 leftMargin + 4, yPos, new StringFormat());

                    e.Graphics.DrawString(quebra5, FontItensRodapePagina, Brushes.Black,
                                 leftMargin + 90, yPos, new StringFormat());
                    if (quebra6 != "")
                    {
                        yPos = yPos + 10;
                        count++;

                        e.Graphics.DrawString(quebra6, FontItensRodapePagina, Brushes.Black,
                                                     leftMargin + 4, yPos, new StringFormat());

                    }
                }
                else
                {
                    e.Graphics.DrawString(ProdutoID.ToString(), FontItensRodapePagina, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());

                    e.Graphics.DrawString(quebra5, FontItensRodapePagina, Brushes.Black,
                   leftMargin + 40, yPos, new StringFormat());
                    if (quebra6 != "")
                    {
                        yPos = yPos + 10;
                        count++;

                        e.Graphics.DrawString(quebra6, FontItensRodapePagina, Brushes.Black,
                                                     leftMargin + 4, yPos, new StringFormat());

                    }

                }
                yPos = yPos + 10;
                count++;

                if (observacao != "")
                {
                    e.Graphics.DrawString(observacao, FontItensRodapePagina, Brushes.Black,
                                                leftMargin + 50, yPos, new StringFormat());
                    yPos = yPos + 10;
                    count++;
                }
                // Quantity, unit price and line total share one line at x offsets 50, 140 and 220,
                // matching the "Qtde", "Pr.Venda" and "Total" headings.
                e.Graphics.DrawString(Convert.ToDouble(Quantidade).ToString("###,##0.00"), FontItensRodapePagina, Brushes.Black,
                           leftMargin + 50, yPos, new StringFormat());

                e.Graphics.DrawString(Convert.ToDouble(PrecoVendido).ToString("###,##0.00"), FontItensRodapePagina, Brushes.Black,
                       leftMargin + 140, yPos, new StringFormat());

                e.Graphics.DrawString(Convert.ToDouble(Total).ToString("###,##0.00"), FontItensRodapePagina, Brushes.Black,
                        leftMargin + 220, yPos, new StringFormat());
                yPos = yPos + 10;
                count++;
                // The line total is added to the running sum. The row discount, held in the local
                // that hides the field, is added to this.TotalDesconto. Both sums carry across
                // pages until the totals block prints.
                TotalOrcamento = TotalOrcamento + Total; this.TotalDesconto = this.TotalDesconto + TotalDesconto;

            }
            // Every page ends with its page number. If fewer than two lines remain, HasMorePages
            // asks for another page, and this handler runs again. That is also the case whenever
            // rows are left, since the loop stopped only because the budget was used.
            e.Graphics.DrawString("Página :" + PaginaAtual.ToString(), FontSubtotal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
            count++;
            yPos = yPos + 15;
            if (count + 2 > linesPerPage)
            {
                e.HasMorePages = true;
                return;
            }

            // Prints the sums gathered over all pages. For example, lines of 100.00 and 50.00 with
            // discounts of 5.00 and 0.00 print a Sub-Total of 150.00, a Desconto of 5.00 and a
            // Total of 145.00.
            if (NovaImpressao == 0)
            {
                e.Graphics.DrawString(new string('-', 47), FontSubtotal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15; count++;
                e.Graphics.DrawString("Sub-Total: ", FontTitulo, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15; count++;
                // DireitaSuperior aligns the text's right and bottom edges to the point. Drawn
                // after yPos has moved 15, the value ends at x 195 on the same band as its label,
                // giving right-aligned numbers.
                e.Graphics.DrawString(TotalOrcamento.ToString("###,##0.00"), FontTitulo, Brushes.Black, leftMargin + 190, yPos, DireitaSuperior);
                yPos = yPos + 15; count++;
                e.Graphics.DrawString("Desconto: ", FontTitulo, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15; count++;
                e.Graphics.DrawString(TotalDesconto.ToString("###,##0.00"), FontTitulo, Brushes.Black, leftMargin + 190, yPos, DireitaSuperior);
                yPos = yPos + 15; count++;
                decimal Total = TotalOrcamento - TotalDesconto;
                e.Graphics.DrawString("Total : ", FontTitulo, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15; count++;
                e.Graphics.DrawString(Total.ToString("###,##0.00"), FontTitulo, Brushes.Black, leftMargin + 190, yPos, DireitaSuperior);
                yPos = yPos + 15; count++;
                // Any non-null payment table prints the heading. Each row then shows the payment
                // name padded to 25 characters, three spaces and the amount, so the amounts line
                // up.
                if (LeitorOrcamentoPagamentos != null)
                {
                    e.Graphics.DrawString(new string('-', 47), FontSubtotal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15; count++;

                    e.Graphics.DrawString("*****  FORMA DE PAGAMENTO  *****", FontTitulo, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15; count++;

                    for (int x = 0; LeitorOrcamentoPagamentos.Rows.Count > x; x++)
                    {
                        string NomeFormaPagamento = LeitorOrcamentoPagamentos.Rows[x]["nome_forma_pagamento"].ToString();
                        decimal ValorPago = Convert.ToDecimal(LeitorOrcamentoPagamentos.Rows[x]["valor"].ToString());

                        e.Graphics.DrawString(NomeFormaPagamento.PadRight(25, ' ') + "   " + ValorPago.ToString("###,##0.00"), FontTitulo, Brushes.Black,
                        leftMargin + 4, yPos, new StringFormat()); yPos = yPos + 15; count++;
                    }
                }
                e.Graphics.DrawString(new string('-', 47), FontSubtotal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                // A 40-unit gap separates the last rule from the non-fiscal notice.
                yPos = yPos + 40; count++;
                e.Graphics.DrawString("****  NÃO E VALIDO COMO DOC FISCAL  *****", FontSubtotal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

                // The configured footer is cut into lines of up to 50 characters, at most four.
                // For example, 120 characters print as characters 0–49, 50–99 and 100–119. The
                // text is then drawn line by line, each 15 units lower.
                if (POJOS.ConfiguracaoSistema.texto_rodape_orcamento != "")
                {
                    string rodape1 = "";
                    string rodape2 = "";
                    string rodape3 = "";
                    string rodape4 = "";

                    if (POJOS.ConfiguracaoSistema.texto_rodape_orcamento.Length > 50)
                    {
                        rodape1 = POJOS.ConfiguracaoSistema.texto_rodape_orcamento.Substring(0, 50);
                    }
                    else { rodape1 = POJOS.ConfiguracaoSistema.texto_rodape_orcamento; }

                    if (POJOS.ConfiguracaoSistema.texto_rodape_orcamento.Length > 100)
                    {
                        rodape2 = POJOS.ConfiguracaoSistema.texto_rodape_orcamento.Substring(50, 50);
                    }
                    else if (POJOS.ConfiguracaoSistema.texto_rodape_orcamento.Length > 50 && POJOS.ConfiguracaoSistema.texto_rodape_orcamento.Length < 100)
                    {
                        rodape2 = POJOS.ConfiguracaoSistema.texto_rodape_orcamento.Substring(50, POJOS.ConfiguracaoSistema.texto_rodape_orcamento.Length - 50);
                    }

                    if (POJOS.ConfiguracaoSistema.texto_rodape_orcamento.Length > 150)
                    {
                        rodape3 = POJOS.ConfiguracaoSistema.texto_rodape_orcamento.Substring(100, 50);
                    }
                    else if (POJOS.ConfiguracaoSistema.texto_rodape_orcamento.Length > 100 && POJOS.ConfiguracaoSistema.texto_rodape_orcamento.Length < 150)
                    {
                        rodape3 = POJOS.ConfiguracaoSistema.texto_rodape_orcamento.Substring(100, POJOS.ConfiguracaoSistema.texto_rodape_orcamento.Length - 100);
                    }
                    if (POJOS.ConfiguracaoSistema.texto_rodape_orcamento.Length > 200)
                    {
                        rodape4 = POJOS.ConfiguracaoSistema.texto_rodape_orcamento.Substring(150, 50);
                    }
                    else if (POJOS.ConfiguracaoSistema.texto_rodape_orcamento.Length > 150 && POJOS.ConfiguracaoSistema.texto_rodape_orcamento.Length < 200)
                    {
                        rodape4 = POJOS.ConfiguracaoSistema.texto_rodape_orcamento.Substring(150, POJOS.ConfiguracaoSistema.texto_rodape_orcamento.Length - 150);
                    }

                    if (rodape1 != "")
                    {
                        yPos = yPos + 15; count++;
                        e.Graphics.DrawString(rodape1, FontSubtotal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    }
                    if (rodape2 != "")
                    {
                        yPos = yPos + 15; count++;
                        e.Graphics.DrawString(rodape2, FontSubtotal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    }
                    if (rodape3 != "")
                    {
                        yPos = yPos + 15; count++;
                        e.Graphics.DrawString(rodape3, FontSubtotal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    }
                    if (rodape4 != "")
                    {
                        yPos = yPos + 15; count++;
                        e.Graphics.DrawString(rodape4, FontSubtotal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    }
                }
                // Ends the job. The sums are cleared so a later print on this form starts from
                // zero.
                e.HasMorePages = false;
                TotalOrcamento = 0; TotalDesconto = 0; Total = 0;

            }
        }

        /// <summary>
        /// Same pattern as ImprimeBobinaOrcamento, with the pre-sale page handler attached to a
        /// fresh document.
        /// </summary>
        private void ImprimeBobinaPreVenda()
        {
            try
            {
                oPrintDocument.PrintPage += new PrintPageEventHandler(pdRelatorios_pre_venda_PrintPage);
                oPrintDocument.PrinterSettings.PrinterName = ConfigFrenteCaixa.ImpressoraPadrao;
                oPrintDocument.Print();
                oPrintDocument.Dispose();
            }
            catch (Exception erro)
            {
                System.Windows.Forms.MessageBox.Show(erro.Message);
            }
        }
        /// <summary>
        /// Same pattern, with the service order page handler.
        /// </summary>
        private void ImprimeBobinaOrdemServico()
        {
            try
            {
                oPrintDocument.PrintPage += new PrintPageEventHandler(pdRelatorios_ordem_servico_PrintPage);
                oPrintDocument.PrinterSettings.PrinterName = ConfigFrenteCaixa.ImpressoraPadrao;
                oPrintDocument.Print();
                oPrintDocument.Dispose();
            }
            catch (Exception erro)
            {
                System.Windows.Forms.MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Same pattern, with the ticket handler. It prints only the header, total and payments of
        /// the pre-sale.
        /// </summary>
        private void ImprimeTicket()
        {
            try
            {
                oPrintDocument.PrintPage += new PrintPageEventHandler(pdRelatorios_ticket_PrintPage);
                oPrintDocument.PrinterSettings.PrinterName = ConfigFrenteCaixa.ImpressoraPadrao;
                oPrintDocument.Print();
                oPrintDocument.Dispose();
            }
            catch (Exception erro)
            {
                System.Windows.Forms.MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Draws one page of the service order receipt. The layout follows the quote receipt, with
        /// vehicle fields in the header and a technician line per item. Parts and services are
        /// subtotalled separately. The final totals come from rmOrdemServico, not from summing
        /// rows.
        /// </summary>
        private void pdRelatorios_ordem_servico_PrintPage(object sender, PrintPageEventArgs e)
        {
            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;

            float leftMargin = 5;
            Pen blackPen = new Pen(Color.Black, 1);

            System.Drawing.Font FontTitulo = null;
            System.Drawing.Font FontReferenciaRocket = null;

            System.Drawing.Font FontItens = null;
            System.Drawing.Font FontItensRodapePagina = null;
            System.Drawing.Font FontTituloNormal = null;

            FontTitulo = new System.Drawing.Font("Consolas", 9, FontStyle.Bold);
            FontReferenciaRocket = new System.Drawing.Font("Consolas", 13, FontStyle.Bold);

            FontItens = new System.Drawing.Font("Consolas", 12, FontStyle.Bold);
            FontItensRodapePagina = new System.Drawing.Font("Consolas", 8);
            FontTituloNormal = new System.Drawing.Font("Consolas", 9);

            StringFormat DireitaSuperior = new StringFormat();
            DireitaSuperior.Alignment = StringAlignment.Far;
            DireitaSuperior.LineAlignment = StringAlignment.Far;

            StringFormat MeioCentralizado = new StringFormat();
            MeioCentralizado.Alignment = StringAlignment.Center;
            MeioCentralizado.LineAlignment = StringAlignment.Center;

            string quebra1 = "";
            string quebra2 = "";
            string quebra3 = "";
            string quebra4 = "";
            string ObsCompleta = "";
            string desdobramento = "";

            // Same 28-character split of the note as in the quote receipt, applied to the service
            // order's observacao.
            ObsCompleta = UteisForms.removeCaracteresEspeciais(rmOrdemServico.observacao);
            if (ObsCompleta.Length > 28 && ObsCompleta.Length < 58)
            {
                quebra1 = ObsCompleta.Substring(0, 28);
                quebra2 = ObsCompleta.Substring(28, (ObsCompleta.Length - 28));
            }
            else if (ObsCompleta.Length > 58 && ObsCompleta.Length < 88)
            {
                quebra1 = ObsCompleta.Substring(0, 28);
                quebra2 = ObsCompleta.Substring(28, 28);
                quebra3 = ObsCompleta.Substring(58, (ObsCompleta.Length - 58));
            }
            else if (ObsCompleta.Length > 88)
            {
                quebra1 = ObsCompleta.Substring(0, 28);
                quebra2 = ObsCompleta.Substring(28, 28);
                quebra3 = ObsCompleta.Substring(58, 28);
                quebra4 = ObsCompleta.Substring(88, (ObsCompleta.Length - 88));
            }
            else { quebra1 = ObsCompleta; }

            desdobramento = "ORDEM SERVIÇO";

            count = 0;
            PaginaAtual++;

            if (PaginaAtual == 1)
            {
                yPos = 15;

                e.Graphics.DrawString(new string('-', 47), FontTituloNormal, Brushes.Black,
                leftMargin + 4, yPos, new StringFormat()); yPos = yPos + 30; count++;
                // MeioCentralizado centres the title horizontally and vertically on the point at x
                // 130. The title is centred around that point, not started there.
                e.Graphics.DrawString(desdobramento + " Nº " + Id.ToString(), FontReferenciaRocket, Brushes.Black,
                       leftMargin + 125, yPos, MeioCentralizado);
                yPos = yPos + 15;
                count++;
                e.Graphics.DrawString(new string('-', 47), FontTituloNormal, Brushes.Black,
                leftMargin + 4, yPos, new StringFormat()); yPos = yPos + 15; count++;


                e.Graphics.DrawString(UTEIS.UteisEmpresa.NomeEmpresa, FontItens, Brushes.Black,
                       leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString(UTEIS.UteisEmpresa.Logradouro + " , " + UTEIS.UteisEmpresa.Numero, FontTituloNormal, Brushes.Black,
                       leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString(UTEIS.UteisEmpresa.Bairro, FontTituloNormal, Brushes.Black,
                       leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString(UTEIS.UteisEmpresa.Cidade + " Tel.:" + UTEIS.UteisEmpresa.Telefone, FontTituloNormal, Brushes.Black,
                       leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString(new string('-', 47), FontTituloNormal, Brushes.Black,
                leftMargin + 4, yPos, new StringFormat()); yPos = yPos + 15; count++;


                e.Graphics.DrawString("Vendedor: " + rmOrdemServico.nome_vendedor, FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString("Emissão.: " + UteisForms.formataData(rmOrdemServico.data_emissao.ToString()) + "-"
                + UteisForms.formataHora(UteisForms.HoraServidor().ToString("")), FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                // The opening date is formatted alone. The emission line above adds the server
                // time at printing.
                e.Graphics.DrawString("Abertura: " + UteisForms.formataData(rmOrdemServico.data_abertura.ToString()), FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString("Cliente.: " + rmOrdemServico.nome_cliente, FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString("Marca..: " + rmOrdemServico.nome_marca, FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString("Modelo..: " + rmOrdemServico.modelo, FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString("Placa..: " + rmOrdemServico.placa, FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString("Nº Série/Chassi..: " + rmOrdemServico.numero_serie, FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                // kilometragem is printed through ToString without formatting.
                e.Graphics.DrawString("Kilometragem..: " + rmOrdemServico.kilometragem.ToString(), FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString("DEFEITO.....: " + rmOrdemServico.defeito_reclamado, FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                if (quebra1 != "")
                {
                    e.Graphics.DrawString("OBS.....: " + quebra1, FontTituloNormal, Brushes.Black,
                         leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    count++;
                    if (quebra2 != "")
                    {
                        e.Graphics.DrawString(quebra2, FontTituloNormal, Brushes.Black,
                                              leftMargin + 75, yPos, new StringFormat());
                        yPos = yPos + 15;
                        count++;
                    }
                    if (quebra3 != "")
                    {
                        e.Graphics.DrawString(quebra3, FontTituloNormal, Brushes.Black,
                                              leftMargin + 75, yPos, new StringFormat());
                        yPos = yPos + 15;
                        count++;
                    }
                    if (quebra4 != "")
                    {
                        e.Graphics.DrawString(quebra4, FontTituloNormal, Brushes.Black,
                                              leftMargin + 75, yPos, new StringFormat());
                        yPos = yPos + 15;
                        count++;
                    }

                }
                e.Graphics.DrawString(new string('-', 47), FontTituloNormal, Brushes.Black,
                leftMargin + 4, yPos, new StringFormat()); yPos = yPos + 15; count++;

                if (ConfiguracaoSistema.imprimir_ean_bobina == "S")
                {
                    e.Graphics.DrawString("Codigo", FontTitulo, Brushes.Black,
                    leftMargin + 4, yPos, new StringFormat());
                    e.Graphics.DrawString("Produto", FontTitulo, Brushes.Black,
                    leftMargin + 100, yPos, new StringFormat());
                }
                else
                {
                    e.Graphics.DrawString("Codigo", FontTitulo, Brushes.Black,
                                        leftMargin + 4, yPos, new StringFormat());
                    e.Graphics.DrawString("Produto", FontTitulo, Brushes.Black,
                    leftMargin + 60, yPos, new StringFormat());
                }
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString("Qtde", FontTitulo, Brushes.Black,
                   leftMargin + 50, yPos, new StringFormat());
                e.Graphics.DrawString("Pr.Venda", FontTitulo, Brushes.Black,
                   leftMargin + 140, yPos, new StringFormat());
                e.Graphics.DrawString("Total", FontTitulo, Brushes.Black,
                   leftMargin + 220, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;
                e.Graphics.DrawString(new string('-', 47), FontTituloNormal, Brushes.Black,
                leftMargin + 4, yPos, new StringFormat()); yPos = yPos + 15; count++;
            }
            else
            {
                count++;
            }
            RectangleF MyRectangle = e.MarginBounds;
            // The budget uses the height of the 9-point regular font, so this receipt fits fewer
            // lines per page than the pre-sale receipt, which divides by the 7-point font.
            linesPerPage = Convert.ToInt32(MyRectangle.Height / FontTituloNormal.GetHeight(e.Graphics));

            if (PaginaAtual > 1) { yPos = yPos + 30; }

            // These are local, so they restart on every page. TotalPecas sums the line totals
            // drawn on this page. The flag marks that the first "S" row has been seen. pulouLinha
            // records whether any row was drawn.
            Boolean imprimirTotalOrcamento = false;
            int i = 0; decimal TotalPecas = 0;
            Boolean pulouLinha = false;

            while (count < linesPerPage && LeitorOrdemServicoItens.Rows.Count > registro_atual)
            {
                i++;
                int ProdutoID = Convert.ToInt32(LeitorOrdemServicoItens.Rows[registro_atual]["produto_id"].ToString());
                string Produto = LeitorOrdemServicoItens.Rows[registro_atual]["nome_produto"].ToString();

                decimal Quantidade = Convert.ToDecimal(LeitorOrdemServicoItens.Rows[registro_atual]["quantidade"].ToString());
                decimal PrecoVendido = Convert.ToDecimal(LeitorOrdemServicoItens.Rows[registro_atual]["preco_vendido"].ToString());
                decimal Total = Convert.ToDecimal(LeitorOrdemServicoItens.Rows[registro_atual]["total_item"].ToString());

                // The current row is added before the subtotal check below, which is why that
                // check subtracts it again.
                TotalPecas = TotalPecas + Total; 
                
                decimal TotalDesconto = Convert.ToDecimal(LeitorOrdemServicoItens.Rows[registro_atual]["valor_desconto"].ToString());

                string EAN = LeitorOrdemServicoItens.Rows[registro_atual]["EAN_PRINCIPAL"].ToString();
                string observacao = LeitorOrdemServicoItens.Rows[registro_atual]["observacao"].ToString();

                string tecnico_id = LeitorOrdemServicoItens.Rows[registro_atual]["tecnico_id"].ToString();
                string peca_servico = LeitorOrdemServicoItens.Rows[registro_atual]["peca_servico"].ToString();
                string NomeTecnico = LeitorOrdemServicoItens.Rows[registro_atual]["nome_pessoa"].ToString();

                string quebra5 = "";
                string quebra6 = "";

                if (Produto.Length > 40)
                {
                    quebra5 = Produto.Substring(0, 40);
                    quebra6 = Produto.Substring(40, (Produto.Length - 40));
                }
                else { quebra5 = Produto; }

                // At the first row with peca_servico "S", the earlier rows are closed with a
                // "Total Item" line. For example, rows of 30 and 20 then a service of 50 give
                // TotalPecas 100, minus 50 prints 50.00, and TotalPecas restarts at 50 for the
                // service group. This relies on the query ordering rows by peca_servico.
                if(!imprimirTotalOrcamento && peca_servico == "S")
                {
                    if(TotalPecas > 0)
                    {
                        TotalPecas = TotalPecas - Total;
                        e.Graphics.DrawString("Total Item: ", FontTitulo, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                        yPos = yPos + 15; count++;
                        // No yPos advance follows the value, so the dash rule below is drawn on
                        // the same band the right-aligned value ends at.
                        e.Graphics.DrawString(TotalPecas.ToString("###,##0.00"), FontTitulo, Brushes.Black, leftMargin + 190, yPos, DireitaSuperior);

                        TotalPecas = Total;
                    }

                    e.Graphics.DrawString(new string('-', 47), FontTituloNormal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15; count++;                    

                    imprimirTotalOrcamento = true;
                }

                if (ConfiguracaoSistema.imprimir_ean_bobina == "S")
                {
                    e.Graphics.DrawString(EAN.ToString(), FontItensRodapePagina, Brushes.Black,
                                 leftMargin + 4, yPos, new StringFormat());

                    e.Graphics.DrawString(quebra5, FontItensRodapePagina, Brushes.Black,
                                 leftMargin + 90, yPos, new StringFormat());
                    if (quebra6 != "")
                    {
                        yPos = yPos + 10;
                        count++;

                        e.Graphics.DrawString(quebra6, FontItensRodapePagina, Brushes.Black,
                                                     leftMargin + 4, yPos, new StringFormat());                        
                    }        
                }
                else
                {
                    e.Graphics.DrawString(ProdutoID.ToString(), FontItensRodapePagina, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());

                    e.Graphics.DrawString(quebra5, FontItensRodapePagina, Brushes.Black,
                   leftMargin + 40, yPos, new StringFormat());
                    if (quebra6 != "")
                    {
                        yPos = yPos + 10;
                        count++;

                        e.Graphics.DrawString(quebra6, FontItensRodapePagina, Brushes.Black,
                                                     leftMargin + 4, yPos, new StringFormat());                        
                    }

                }
                yPos = yPos + 10;
                count++;

                if (observacao != "")
                {
                    e.Graphics.DrawString(observacao, FontItensRodapePagina, Brushes.Black,
                                                leftMargin + 40, yPos, new StringFormat());
                    yPos = yPos + 10;
                    count++;
                }
                // The technician line appears when tecnico_id is neither "0" nor empty. The name
                // comes from the nome_pessoa column of the item query's join with PESSOA.
                if (tecnico_id != "0" && tecnico_id != "")
                {
                    e.Graphics.DrawString("Tecnico:" + NomeTecnico, FontItensRodapePagina, Brushes.Black,
                                                leftMargin + 40, yPos, new StringFormat());
                    yPos = yPos + 10;
                    count++;
                }

                e.Graphics.DrawString(Convert.ToDouble(Quantidade).ToString("###,##0.00"), FontTitulo, Brushes.Black,
                           leftMargin + 50, yPos, new StringFormat());

                e.Graphics.DrawString(Convert.ToDouble(PrecoVendido).ToString("###,##0.00"), FontTitulo, Brushes.Black,
                       leftMargin + 140, yPos, new StringFormat());

                e.Graphics.DrawString(Convert.ToDouble(Total).ToString("###,##0.00"), FontTitulo, Brushes.Black,
                        leftMargin + 220, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                // Unlike the other handlers, this one advances registro_atual after drawing the
                // row. It also flags that the page printed at least one row.
                registro_atual++;
                pulouLinha = true;
            }
            // A page break also increments PaginaAtual here, and the next call increments it
            // again. Only the tests ==1 and >1 use it, so the header still prints on the first
            // page only.
            if (count + 2 > linesPerPage) { e.HasMorePages = true; PaginaAtual++; return; }
            if (NovaImpressao == 0)
            {
                // Totals print only when this page drew at least one row. The sub-total and
                // discount come from the service order header. For example, subtotal 150.00 and
                // descontos 10.00 print a Total of 140.00.
                if (pulouLinha)
                {
                    TotalOrdemServico = rmOrdemServico.subtotal;
                    TotalDesconto = rmOrdemServico.descontos;

                    // Closes the last group, usually the services, with its own "Total Item" line
                    // before the overall totals.
                    if(TotalPecas > 0)
                    {                        
                        e.Graphics.DrawString("Total Item: ", FontTitulo, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                        yPos = yPos + 15; count++;
                        e.Graphics.DrawString(TotalPecas.ToString("###,##0.00"), FontTitulo, Brushes.Black, leftMargin + 190, yPos, DireitaSuperior);

                        TotalPecas = 0;
                    }
                    e.Graphics.DrawString(new string('-', 47), FontTituloNormal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15; count++;
                    e.Graphics.DrawString("Sub-Total: ", FontTitulo, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15; count++;
                    e.Graphics.DrawString(TotalOrdemServico.ToString("###,##0.00"), FontTitulo, Brushes.Black, leftMargin + 190, yPos, DireitaSuperior);
                    yPos = yPos + 15; count++;
                    e.Graphics.DrawString("Desconto: ", FontTitulo, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15; count++;
                    e.Graphics.DrawString(TotalDesconto.ToString("###,##0.00"), FontTitulo, Brushes.Black, leftMargin + 190, yPos, DireitaSuperior);
                    yPos = yPos + 15; count++;
                    decimal Total = TotalOrdemServico - TotalDesconto;
                    e.Graphics.DrawString("Total : ", FontTitulo, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15; count++;
                    e.Graphics.DrawString(Total.ToString("###,##0.00"), FontTitulo, Brushes.Black, leftMargin + 190, yPos, DireitaSuperior);
                    yPos = yPos + 15; count++;
                    e.Graphics.DrawString(new string('-', 47), FontTituloNormal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 40; count++;
                    e.Graphics.DrawString("****  NÃO E VALIDO COMO DOC FISCAL  *****", FontTituloNormal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

                    e.HasMorePages = false;
                    TotalOrdemServico = 0; TotalDesconto = 0; Total = 0;
                }
                else { e.HasMorePages = false; }

            }
        }


        /// <summary>
        /// Draws one page of the pre-sale or return receipt. It uses the 7-point font for item
        /// lines and for the page budget. For returns it prints a title block, and it adds a
        /// location line when configured. The totals come from rmPreVenda and include surcharges
        /// and weight.
        /// </summary>
        private void pdRelatorios_pre_venda_PrintPage(object sender, PrintPageEventArgs e)
        {
            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;

            float leftMargin = 5;
            Pen blackPen = new Pen(Color.Black, 1);

            System.Drawing.Font FontTitulo = null;
            System.Drawing.Font FontReferenciaRocket = null;

            System.Drawing.Font FontItens = null;
            System.Drawing.Font FontItensRodapePagina = null;
            System.Drawing.Font FontTituloNormal = null;

            FontTitulo = new System.Drawing.Font("Consolas", 9, FontStyle.Bold);
            FontReferenciaRocket = new System.Drawing.Font("Consolas", 13, FontStyle.Bold);

            FontItens = new System.Drawing.Font("Consolas", 12, FontStyle.Bold);
            FontItensRodapePagina = new System.Drawing.Font("Consolas", 7);
            FontTituloNormal = new System.Drawing.Font("Consolas", 9);

            StringFormat DireitaSuperior = new StringFormat();
            DireitaSuperior.Alignment = StringAlignment.Far;
            DireitaSuperior.LineAlignment = StringAlignment.Far;

            StringFormat MeioCentralizado = new StringFormat();
            MeioCentralizado.Alignment = StringAlignment.Center;
            MeioCentralizado.LineAlignment = StringAlignment.Center;

            string quebra1 = "";
            string quebra2 = "";
            string quebra3 = "";
            string quebra4 = "";
            string ObsCompleta = "";
            string desdobramento = "";

            // Same 28-character split of the note as in the other receipts, here for
            // rmPreVenda.observacao.
            ObsCompleta = UteisForms.removeCaracteresEspeciais(rmPreVenda.observacao);
            if (ObsCompleta.Length > 28 && ObsCompleta.Length < 58)
            {
                quebra1 = ObsCompleta.Substring(0, 28);
                quebra2 = ObsCompleta.Substring(28, (ObsCompleta.Length - 28));
            }
            else if (ObsCompleta.Length > 58 && ObsCompleta.Length < 88)
            {
                quebra1 = ObsCompleta.Substring(0, 28);
                quebra2 = ObsCompleta.Substring(28, 28);
                quebra3 = ObsCompleta.Substring(58, (ObsCompleta.Length - 58));
            }
            else if (ObsCompleta.Length > 88)
            {
                quebra1 = ObsCompleta.Substring(0, 28);
                quebra2 = ObsCompleta.Substring(28, 28);
                quebra3 = ObsCompleta.Substring(58, 28);
                quebra4 = ObsCompleta.Substring(88, (ObsCompleta.Length - 88));
            }
            else { quebra1 = ObsCompleta; }
            // The label names the document in the title and in the number and status lines. For
            // Tipo "D" it is DEVOLUÇÃO, for "P" PRÉ-VENDA.
            if (Tipo == "D") { desdobramento = "DEVOLUÇÃO"; }

            if (Tipo == "P") { desdobramento = "PRÉ-VENDA"; }

            count = 0;
            PaginaAtual++;

            if (PaginaAtual == 1)
            {
                yPos = 15;
                // The dashed title block prints only for Tipo other than "P". Pre-sales start
                // directly with the company name, and returns get the DEVOLUÇÃO banner.
                if (Tipo != "P")
                {

                    e.Graphics.DrawString(new string('-', 47), FontTituloNormal, Brushes.Black,
                    leftMargin + 4, yPos, new StringFormat()); yPos = yPos + 30; count++;
                    e.Graphics.DrawString(desdobramento, FontReferenciaRocket, Brushes.Black,
                           leftMargin + 125, yPos, MeioCentralizado);
                    yPos = yPos + 15;
                    count++;
                    e.Graphics.DrawString(new string('-', 47), FontTituloNormal, Brushes.Black,
                    leftMargin + 4, yPos, new StringFormat()); yPos = yPos + 15; count++;
                }

                e.Graphics.DrawString(UTEIS.UteisEmpresa.NomeEmpresa, FontItens, Brushes.Black,
                       leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString(UTEIS.UteisEmpresa.Logradouro + " , " + UTEIS.UteisEmpresa.Numero, FontTituloNormal, Brushes.Black,
                       leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString(UTEIS.UteisEmpresa.Bairro, FontTituloNormal, Brushes.Black,
                       leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString(UTEIS.UteisEmpresa.Cidade + " Tel.:" + UTEIS.UteisEmpresa.Telefone, FontTituloNormal, Brushes.Black,
                       leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString(new string('-', 47), FontTituloNormal, Brushes.Black,
                leftMargin + 4, yPos, new StringFormat()); yPos = yPos + 15; count++;

                e.Graphics.DrawString("Vendedor: " + rmPreVenda.NomeVendedor, FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;



                e.Graphics.DrawString("Emissão.: " + UteisForms.formataData(rmPreVenda.data_emissao.ToString()) + "-"
                + UteisForms.formataHora(UteisForms.HoraServidor().ToString("")), FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;


                e.Graphics.DrawString("Nº " + desdobramento + "..... : " + Id.ToString(), FontTitulo, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                // Prints status_pre_venda as held in rmPreVenda, whichever form DadosPreVenda gave
                // it.
                e.Graphics.DrawString("Status " + desdobramento + "..... : " + rmPreVenda.status_pre_venda, FontTitulo, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                // The customer line starts with pessoa_id and a hyphen, so the id also prints when
                // the name is empty.
                e.Graphics.DrawString("Cliente.: " + rmPreVenda.pessoa_id.ToString() + "-" + rmPreVenda.nome_cliente, FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString("Endereço: " + rmPreVenda.entrega_logradouro + " , " + rmPreVenda.entrega_numero, FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString("Bairro..: " + rmPreVenda.entrega_bairro, FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;
                if (rmPreVenda.entrega_complemento.Trim() != "")
                {
                    e.Graphics.DrawString("Complem. : " + rmPreVenda.entrega_complemento, FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    count++;
                }
                if (rmPreVenda.entrega_referencia.Trim() != "")
                {
                    e.Graphics.DrawString("Referencia : " + rmPreVenda.entrega_referencia, FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    count++;
                }
                e.Graphics.DrawString("Cidade..: " + rmPreVenda.Cidade, FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                if (rmPreVenda.entrega_telefone != "")
                {
                    e.Graphics.DrawString("Telefone: " + rmPreVenda.entrega_telefone, FontTituloNormal, Brushes.Black,
                      leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    count++;
                }
                // An email line is added when entrega_email is non-empty. The ticket and quote
                // receipts have no such line.
                if (rmPreVenda.entrega_email != "")
                {
                    e.Graphics.DrawString("Email..: " + rmPreVenda.entrega_email, FontTituloNormal, Brushes.Black,
                      leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    count++;
                }
                if (quebra1 != "")
                {
                    e.Graphics.DrawString("OBS.....: " + quebra1, FontTituloNormal, Brushes.Black,
                         leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15;
                    count++;
                    if (quebra2 != "")
                    {
                        e.Graphics.DrawString(quebra2, FontTituloNormal, Brushes.Black,
                                              leftMargin + 75, yPos, new StringFormat());
                        yPos = yPos + 15;
                        count++;
                    }
                    if (quebra3 != "")
                    {
                        e.Graphics.DrawString(quebra3, FontTituloNormal, Brushes.Black,
                                              leftMargin + 75, yPos, new StringFormat());
                        yPos = yPos + 15;
                        count++;
                    }
                    if (quebra4 != "")
                    {
                        e.Graphics.DrawString(quebra4, FontTituloNormal, Brushes.Black,
                                              leftMargin + 75, yPos, new StringFormat());
                        yPos = yPos + 15;
                        count++;
                    }

                }
                e.Graphics.DrawString(new string('-', 47), FontTituloNormal, Brushes.Black,
                leftMargin + 4, yPos, new StringFormat()); yPos = yPos + 15; count++;

                if (ConfiguracaoSistema.imprimir_ean_bobina == "S")
                {
                    e.Graphics.DrawString("Codigo", FontTitulo, Brushes.Black,
                    leftMargin + 4, yPos, new StringFormat());
                    e.Graphics.DrawString("Produto", FontTitulo, Brushes.Black,
                    leftMargin + 100, yPos, new StringFormat());
                }
                else
                {
                    e.Graphics.DrawString("Codigo", FontTitulo, Brushes.Black,
                                        leftMargin + 4, yPos, new StringFormat());
                    e.Graphics.DrawString("Produto", FontTitulo, Brushes.Black,
                    leftMargin + 60, yPos, new StringFormat());
                }
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString("Qtde", FontTitulo, Brushes.Black,
                   leftMargin + 50, yPos, new StringFormat());
                e.Graphics.DrawString("Pr.Venda", FontTitulo, Brushes.Black,
                   leftMargin + 140, yPos, new StringFormat());
                e.Graphics.DrawString("Total", FontTitulo, Brushes.Black,
                   leftMargin + 220, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;
                e.Graphics.DrawString(new string('-', 47), FontTituloNormal, Brushes.Black,
                leftMargin + 4, yPos, new StringFormat()); yPos = yPos + 15; count++;
            }
            else
            {
                count++;
            }
            RectangleF MyRectangle = e.MarginBounds;
            // The budget divides by the 7-point font height, a smaller divisor than the 9-point
            // font of the other receipts, so more lines fit on each page.
            linesPerPage = Convert.ToInt32(MyRectangle.Height / FontItensRodapePagina.GetHeight(e.Graphics));

            // Set by any row drawn on this page. Together with the row index, it decides whether
            // the totals print on this page.
            Boolean imprimirTotalOrcamento = false;
            while (count < linesPerPage && LeitorPreVendaItens.Rows.Count > registro_atual)
            {
                int ProdutoID = Convert.ToInt32(LeitorPreVendaItens.Rows[registro_atual]["produto_id"].ToString());
                string EAN = LeitorPreVendaItens.Rows[registro_atual]["EAN_PRINCIPAL"].ToString();
                string Produto = LeitorPreVendaItens.Rows[registro_atual]["nome_produto"].ToString();

                decimal Quantidade = Convert.ToDecimal(LeitorPreVendaItens.Rows[registro_atual]["quantidade"].ToString());
                decimal PrecoVendido = Convert.ToDecimal(LeitorPreVendaItens.Rows[registro_atual]["preco_vendido"].ToString());
                decimal Total = Convert.ToDecimal(LeitorPreVendaItens.Rows[registro_atual]["total_item"].ToString());



                decimal TotalDesconto = Convert.ToDecimal(LeitorPreVendaItens.Rows[registro_atual]["descontos"].ToString());
                string observacao = LeitorPreVendaItens.Rows[registro_atual]["observacao"].ToString();

                string quebra5 = "";
                string quebra6 = "";

                if (Produto.Length > 40)
                {
                    quebra5 = Produto.Substring(0, 40);
                    quebra6 = Produto.Substring(40, (Produto.Length - 40));
                }
                else { quebra5 = Produto; }
                // Location id and name are read before registro_atual moves on, since after the
                // increment the index points at the next row.
                string produto_localizacao_id = LeitorPreVendaItens.Rows[registro_atual]["produto_localizacao_id"].ToString();
                string nome_localizacao = LeitorPreVendaItens.Rows[registro_atual]["nome_localizacao"].ToString();

                registro_atual++;

                if (ConfiguracaoSistema.imprimir_ean_bobina == "S")
                {
                    e.Graphics.DrawString(EAN.ToString(), FontItensRodapePagina, Brushes.Black,
                                 leftMargin + 4, yPos, new StringFormat());

                    e.Graphics.DrawString(quebra5, FontItensRodapePagina, Brushes.Black,
                                 leftMargin + 90, yPos, new StringFormat());
                    if (quebra6 != "")
                    {
                        yPos = yPos + 10;
                        count++;

                        e.Graphics.DrawString(quebra6, FontItensRodapePagina, Brushes.Black,
                                                     leftMargin + 4, yPos, new StringFormat());

                    }
                }
                else
                {
                    e.Graphics.DrawString(ProdutoID.ToString(), FontItensRodapePagina, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());

                    e.Graphics.DrawString(quebra5, FontItensRodapePagina, Brushes.Black,
                   leftMargin + 40, yPos, new StringFormat());
                    if (quebra6 != "")
                    {
                        yPos = yPos + 10;
                        count++;

                        e.Graphics.DrawString(quebra6, FontItensRodapePagina, Brushes.Black,
                                                     leftMargin + 4, yPos, new StringFormat());

                    }

                }
                yPos = yPos + 10;
                count++;

                if (observacao != "")
                {
                    e.Graphics.DrawString(observacao, FontItensRodapePagina, Brushes.Black,
                                                leftMargin + 40, yPos, new StringFormat());
                    yPos = yPos + 10;
                    count++;
                }

                e.Graphics.DrawString(Convert.ToDouble(Quantidade).ToString("###,##0.00"), FontItensRodapePagina, Brushes.Black,
                           leftMargin + 50, yPos, new StringFormat());

                e.Graphics.DrawString(Convert.ToDouble(PrecoVendido).ToString("###,##0.00"), FontItensRodapePagina, Brushes.Black,
                       leftMargin + 140, yPos, new StringFormat());

                e.Graphics.DrawString(Convert.ToDouble(Total).ToString("###,##0.00"), FontItensRodapePagina, Brushes.Black,
                        leftMargin + 220, yPos, new StringFormat());
                yPos = yPos + 10;
                count++;
                // When imprimir_localizacao is "S" and the product has a location id above 0, a
                // "Localização:" line is added under the row.
                if(ConfiguracaoSistema.imprimir_localizacao == "S")
                {
                    if(Convert.ToInt32(produto_localizacao_id) > 0)
                    {
                        e.Graphics.DrawString("Localização:" + nome_localizacao, FontTitulo, Brushes.Black,
                                   leftMargin + 40, yPos, new StringFormat());

                        yPos = yPos + 10;
                        count++;
                    }
                    
                }
                
                imprimirTotalOrcamento = true;
            }

            // Totals print on the page where the last row was drawn, with no separate room check.
            // Both operands are bool, so the non-short-circuit & gives the same result as &&. An
            // empty item table never sets the flag, so no totals print.
            if (LeitorPreVendaItens.Rows.Count == registro_atual & imprimirTotalOrcamento)
            {
                // The totals come from the header, not from the rows drawn.
                TotalPreVenda = rmPreVenda.subtotal;
                TotalDesconto = rmPreVenda.descontos;
                TotalAcrescimo = rmPreVenda.acrescimos;

                e.Graphics.DrawString(new string('-', 47), FontTituloNormal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15; count++;
                e.Graphics.DrawString("Sub-Total: ", FontTitulo, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15; count++;
                e.Graphics.DrawString(TotalPreVenda.ToString("###,##0.00"), FontTitulo, Brushes.Black, leftMargin + 190, yPos, DireitaSuperior);
                e.Graphics.DrawString("Desconto: ", FontTitulo, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15; count++;
                e.Graphics.DrawString(TotalDesconto.ToString("###,##0.00"), FontTitulo, Brushes.Black, leftMargin + 190, yPos, DireitaSuperior);
                // The total adds surcharges to the subtotal and removes discounts. For example,
                // 200.00 - 10.00 + 5.00 prints 195.00. The Acrescimo line itself appears only when
                // the surcharge is above zero.
                decimal Total = TotalPreVenda - TotalDesconto + TotalAcrescimo;
                if(TotalAcrescimo > 0)
                {
                    e.Graphics.DrawString("Acrescimo: ", FontTitulo, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15; count++;
                    e.Graphics.DrawString(TotalAcrescimo.ToString("###,##0.00"), FontTitulo, Brushes.Black, leftMargin + 190, yPos, DireitaSuperior);
                }
                e.Graphics.DrawString("Total : ", FontTitulo, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15; count++;
                e.Graphics.DrawString(Total.ToString("###,##0.00"), FontTitulo, Brushes.Black, leftMargin + 190, yPos, DireitaSuperior);
                yPos = yPos + 10; count++;
                // Weight prints with three decimals only when above zero.
                if(rmPreVenda.peso > 0)
                {
                    e.Graphics.DrawString("Peso (Kg): ", FontTitulo, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15; count++;
                    e.Graphics.DrawString(rmPreVenda.peso.ToString("###,##0.000"), FontTitulo, Brushes.Black, leftMargin + 190, yPos, DireitaSuperior);
                    yPos = yPos + 10; count++;
                }
                

                // Payment lines advance 10 units each on this receipt, instead of the 15 used by
                // the quote and ticket receipts.
                if (LeitorPreVendaPagamentos != null)
                {
                    e.Graphics.DrawString(new string('-', 47), FontTituloNormal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 10; count++;

                    e.Graphics.DrawString("*****  FORMA DE PAGAMENTO  *****", FontTitulo, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 10; count++;

                    for (int x = 0; LeitorPreVendaPagamentos.Rows.Count > x; x++)
                    {
                        string NomeFormaPagamento = LeitorPreVendaPagamentos.Rows[x]["nome_forma_pagamento"].ToString();
                        decimal ValorPago = Convert.ToDecimal(LeitorPreVendaPagamentos.Rows[x]["valor"].ToString());

                        e.Graphics.DrawString(NomeFormaPagamento.PadRight(25, ' ') + "   " + ValorPago.ToString("###,##0.00"), FontTitulo, Brushes.Black,
                        leftMargin + 4, yPos, new StringFormat()); yPos = yPos + 10; count++;
                    }
                }
                e.Graphics.DrawString(new string('-', 47), FontTituloNormal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 40; count++;
                e.Graphics.DrawString("****  NÃO E VALIDO COMO DOC FISCAL  *****", FontTituloNormal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

                // Ends the job and clears the sums. The return skips the page-break check below.
                e.HasMorePages = false;
                TotalPreVenda = 0; TotalDesconto = 0; Total = 0;
                return;
            }


            // Reached only when rows remain or nothing was drawn. A page that stopped on its
            // budget asks for another page. An empty item table ends the job without totals.
            if (count + 2 > linesPerPage) { e.HasMorePages = true; PaginaAtual++; return; }
            
            else { e.HasMorePages = false; }
        }


        /// <summary>
        /// Prints a short ticket for a pre-sale: company, number in 13-point bold, seller, date,
        /// customer and then straight to the total and payments. No item lines are drawn. The total
        /// is subtotal minus discounts, without surcharges.
        /// </summary>
        private void pdRelatorios_ticket_PrintPage(object sender, PrintPageEventArgs e)
        {
            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;

            float leftMargin = 5;
            Pen blackPen = new Pen(Color.Black, 1);

            System.Drawing.Font FontTitulo = null;
            System.Drawing.Font FontReferenciaRocket = null;

            System.Drawing.Font FontItens = null;
            System.Drawing.Font FontItensRodapePagina = null;
            System.Drawing.Font FontTituloNormal = null;

            FontTitulo = new System.Drawing.Font("Consolas", 9, FontStyle.Bold);
            FontReferenciaRocket = new System.Drawing.Font("Consolas", 13, FontStyle.Bold);

            FontItens = new System.Drawing.Font("Consolas", 12, FontStyle.Bold);
            FontItensRodapePagina = new System.Drawing.Font("Consolas", 8);
            FontTituloNormal = new System.Drawing.Font("Consolas", 9);

            StringFormat DireitaSuperior = new StringFormat();
            DireitaSuperior.Alignment = StringAlignment.Far;
            DireitaSuperior.LineAlignment = StringAlignment.Far;

            StringFormat MeioCentralizado = new StringFormat();
            MeioCentralizado.Alignment = StringAlignment.Center;
            MeioCentralizado.LineAlignment = StringAlignment.Center;

            string desdobramento = "";

            if (Tipo == "D") { desdobramento = "DEVOLUÇÃO"; }

            if (Tipo == "P") { desdobramento = "PRÉ-VENDA"; }

            count = 0;
            PaginaAtual++;

            if (PaginaAtual == 1)
            {
                yPos = 15;
                // The first header line of the budget is counted before anything is drawn. Later
                // pages reserve one line in the else branch.
                count++;


                e.Graphics.DrawString(UTEIS.UteisEmpresa.NomeEmpresa, FontItens, Brushes.Black,
                       leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString(new string('-', 47), FontTituloNormal, Brushes.Black,
                leftMargin + 4, yPos, new StringFormat()); yPos = yPos + 15; count++;

                e.Graphics.DrawString("Nº " + desdobramento + "..... : " + Id.ToString(), FontReferenciaRocket, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString("Vendedor: " + rmPreVenda.NomeVendedor, FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString("Emissão.: " + UteisForms.formataData(rmPreVenda.data_emissao.ToString()) + "-"
                + UteisForms.formataHora(UteisForms.HoraServidor().ToString("")), FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;

                e.Graphics.DrawString("Cliente.: " + rmPreVenda.nome_cliente, FontTituloNormal, Brushes.Black,
                  leftMargin + 4, yPos, new StringFormat());
                yPos = yPos + 15;
                count++;


                e.Graphics.DrawString(new string('-', 47), FontTituloNormal, Brushes.Black,
                leftMargin + 4, yPos, new StringFormat()); yPos = yPos + 15; count++;
            }
            else
            {
                count++;
            }
            RectangleF MyRectangle = e.MarginBounds;
            linesPerPage = Convert.ToInt32(MyRectangle.Height / FontTituloNormal.GetHeight(e.Graphics));

            if (PaginaAtual > 1) { yPos = yPos + 30; }

            // Always true, so the totals block below runs once the page has room.
            Boolean imprimirTotalOrcamento = true;

            // Checked before the totals, so a page too short for the header and totals moves them
            // to the next page.
            if (count + 2 > linesPerPage) { e.HasMorePages = true; PaginaAtual++; return; }
            if (NovaImpressao == 0)
            {
                if (imprimirTotalOrcamento)
                {
                    TotalPreVenda = rmPreVenda.subtotal;
                    TotalDesconto = rmPreVenda.descontos;

                    // For example, subtotal 80.00 with descontos 5.00 prints 75.00.
                    decimal Total = TotalPreVenda - TotalDesconto;
                    e.Graphics.DrawString("Total : ", FontTitulo, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 15; count++;
                    e.Graphics.DrawString(Total.ToString("###,##0.00"), FontTitulo, Brushes.Black, leftMargin + 190, yPos, DireitaSuperior);
                    yPos = yPos + 15; count++;

                    if (LeitorPreVendaPagamentos != null)
                    {
                        e.Graphics.DrawString(new string('-', 47), FontTituloNormal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                        yPos = yPos + 15; count++;

                        e.Graphics.DrawString("*****  FORMA DE PAGAMENTO  *****", FontTitulo, Brushes.Black, leftMargin + 4, yPos, new StringFormat());
                        yPos = yPos + 15; count++;

                        for (int x = 0; LeitorPreVendaPagamentos.Rows.Count > x; x++)
                        {
                            string NomeFormaPagamento = LeitorPreVendaPagamentos.Rows[x]["nome_forma_pagamento"].ToString();
                            decimal ValorPago = Convert.ToDecimal(LeitorPreVendaPagamentos.Rows[x]["valor"].ToString());

                            e.Graphics.DrawString(NomeFormaPagamento.PadRight(25, ' ') + "   " + ValorPago.ToString("###,##0.00"), FontTitulo, Brushes.Black,
                            leftMargin + 4, yPos, new StringFormat()); yPos = yPos + 15; count++;
                        }
                    }
                    e.Graphics.DrawString(new string('-', 47), FontTituloNormal, Brushes.Black,
                    leftMargin + 4, yPos, new StringFormat());
                    yPos = yPos + 40; count++;
                    e.Graphics.DrawString("****  NÃO E VALIDO COMO DOC FISCAL  *****", FontTituloNormal, Brushes.Black, leftMargin + 4, yPos, new StringFormat());

                    e.HasMorePages = false;
                    TotalPreVenda = 0; TotalDesconto = 0; Total = 0;
                }
                else { e.HasMorePages = false; }

            }
        }


        private void FrmImpressaoOrcamentoPreVenda_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so the form sees Escape even while a child control has
            // focus. It then disposes the form like the Sair button.
            if (e.KeyCode == Keys.Escape)
            {
                this.Dispose();
            }
        }
    }
}
