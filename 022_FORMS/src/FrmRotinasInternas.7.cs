/*
 * Runs internal maintenance routines for the form. They compare entry notes with their item
 * totals, add missing medication, tax and cost rows for products, rebuild 0205 register rows from
 * audit entries, recompute profit margins, spread sale-note expenses over their items and post
 * production inputs to stock. Most routines loop over a query result and call a small per-row
 * helper that opens its own SqlConnection and logs its own errors, so one bad row does not stop
 * the loop. State passes through form fields: tErros counts rows created or flagged,
 * MensagemProcesando holds progress text, ValorItens carries an item total back to its caller, and
 * pMargemLucro1, pMargemLucro2 and pMarkup carry results out of RecalcularMargens. The 0205
 * routine keeps its transaction in fields (conn_TRAN, tran, rmRegistro0205DAO), and Registro0205
 * needs those fields set before it runs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using UTEIS;
using ERP;
using POJOS;
using DAO;
using BLL;
using System.Linq;
using DB;
using Microsoft.VisualBasic;
using ACBrConfig;
using RELATORIOS;

namespace FORMS
{
    public partial class FrmRotinasInternas : Form
    {
        private void compararNfEntradaNfEntradaItens()
        {
            // The dates come straight from the two text boxes. Doubling single quotes stops a
            // quote in the text from ending the SQL literal. Only notes with status 'F' whose
            // entry date falls in the range are compared.
            string query = " SELECT numero_nota , serie , valor_nf , nf_entrada_id " +
                           " FROM nf_entrada (NOLOCK) " +
                           "  WHERE status_nf_entrada = 'F' " +
                           "  AND  data_entrada BETWEEN '" + ctl_data_inicial.Text.Replace("'", "''") + "' AND " + "'" + ctl_data_final.Text.Replace("'", "''") + "'";
            // regErros counts every note read, and totalErros counts only the notes whose item
            // total differs. somaNota sums all notes, while somaItens and somaTotal sum only the
            // mismatched ones.
            decimal valor_Nota = 0;
            int idNotaEntrada = 0;
            int totalErros = 0;
            int regErros = 0;
            decimal somaNota = 0;
            decimal somaItens = 0;
            decimal somaTotal = 0;
            
            // The old report is deleted first, so each run starts a fresh file before the header
            // line is written.
            if (File.Exists(ArquivoErroNfEntradaNfEntradaItens))
            {
                File.Delete(ArquivoErroNfEntradaNfEntradaItens);
            }
            //   Create a file to write to.
            UteisForms.ArquivoLog(ArquivoErroNfEntradaNfEntradaItens, FormataLinhaArquivoTexto("Nº da Nota ", 10) +
                                                           FormataLinhaArquivoTexto(" Série ", 10) +
                                                           FormataLinhaArquivoTexto(" Valor NfEntrada ", 15) +
                                                           FormataLinhaArquivoTexto(" Valor NfEntradaItens ", 15)
                       );
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    foreach (NfEntrada nfEntrada in new NfEntradaDAO(conn).CompararNfEntradaNfEntradaItens(query))
                    {
                        regErros++;
                        valor_Nota= nfEntrada.valor_nf;
                        idNotaEntrada = nfEntrada.nf_entrada_id;
                        somaNota += valor_Nota;
                        // RetornaValorNfEntradaItens must run before ValorItens is read, because
                        // it stores this note's item total in that field.
                        if (!RetornaValorNfEntradaItens(idNotaEntrada, valor_Nota))
                        {
                            somaItens += ValorItens;
                            // Example: valor_nf 100.00 with items summing to 98.50 gives a
                            // difference of 1.50. That value is written as an extra column and
                            // added to somaTotal. A negative difference means the items exceed the
                            // note.
                            decimal diferenca = valor_Nota - ValorItens;
                            somaTotal += diferenca;
                            UteisForms.ArquivoLog(ArquivoErroNfEntradaNfEntradaItens, FormataLinhaArquivoTexto(nfEntrada.numero_nota.ToString(), 10) +
                                       FormataLinhaArquivoTexto(nfEntrada.serie.ToString(), 10) +
                                       FormataLinhaArquivoTexto(nfEntrada.valor_nf.ToString(),15) +
                                       FormataLinhaArquivoTexto(ValorItens.ToString(),15) +
                                       FormataLinhaArquivoTexto(diferenca.ToString(),15)
                                );
                            totalErros++;
                        }


                    }
                    // The summary lines and the opening of the file happen only when at least one
                    // mismatch was found. With none, the file holds just the header and is not
                    // opened.
                    if (totalErros > 0)
                    {
                        UteisForms.ArquivoLog(ArquivoErroNfEntradaNfEntradaItens, "Total de Registros processados: " + regErros.ToString() + " Total de Erros: " + totalErros.ToString());
                        // The format always shows two decimals with group separators. For example,
                        // 1234.5 prints as 1,234.50 under a culture that groups with commas and
                        // uses a dot for decimals.
                        UteisForms.ArquivoLog(ArquivoErroNfEntradaNfEntradaItens, "Total de Nota : " + somaNota.ToString("#,###,##0.00"));
                        UteisForms.ArquivoLog(ArquivoErroNfEntradaNfEntradaItens, "Total de Itens: " + somaItens.ToString("#,###,##0.00"));
                        UteisForms.ArquivoLog(ArquivoErroNfEntradaNfEntradaItens, "Total da Dif. : " + somaTotal.ToString("#,###,##0.00"));

                        AbreArquivo(ArquivoErroNfEntradaNfEntradaItens);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including opening the connection, ends the whole comparison with a
                // message box. Lines already written stay in the file.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return;
        }
        /// <summary>
        /// Loads the item total of entry note IdNfEntrada into the ValorItens field and returns
        /// true only when it equals Valor exactly. Decimal equality ignores scale, so 100.0 and
        /// 100.00 match, but 100.00 and 100.01 do not. No tolerance is applied.
        /// </summary>
        private bool RetornaValorNfEntradaItens(int IdNfEntrada, decimal Valor)
        {
            bool retorno = true;
            ValorItens = 0;
            ValorItens = NfEntradaDAO.RetornaValorNfItens( IdNfEntrada);
            
            if( Valor != ValorItens )
            {
                retorno = false;
 
            }
            return retorno;
        }
        /// <summary>
        /// Walks every product by id and gives each one a medication row, inserting one wherever
        /// VerificaProdutoMedicamento finds none. tErros is reset here and rises once per inserted
        /// row, so afterwards it holds the number of rows created.
        /// </summary>
        private void CorrigirProdutoMedicamento()
        {
            try
            {
                int reg = 0;

                tErros = 0;
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmProduto = new ProdutoDAO(conn);
                    string                        
                        WHERE = " SELECT produto_id , ean_principal " +
                                "   FROM produto (NOLOCK) "  +
                                " ORDER BY produto_id ";
                    // Each product is checked on its own connection inside
                    // VerificaProdutoMedicamento, which catches its own errors. Only a failure in
                    // the product query or its enumeration reaches the catch below and stops the
                    // loop.
                    foreach (Produto poLista in rmProduto.ProdutosCadastrados(WHERE))
                    {
                        // The counter shows how many products were already checked, so the first
                        // product shows 0.
                        MensagemProcesando="Verificando Produto... " + reg.ToString();
                        VerificaProdutoMedicamento(poLista.produto_id);
                        reg++;

                    }
                }
                    
                 
            
 
            }
            catch (Exception ex)
            {
                // The error is written to the log file with the same fixed labels used by most
                // routines here. It is not shown to the user.
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }
        /// <summary>
        /// Selects products whose tipo_piscofins_id is not 1 and whose cod_natureza_receita is
        /// empty. For each one, VerificaProdutoTributacao either creates a tax row or marks the
        /// existing row for resynchronisation. tErros is reset here and then counts both inserts
        /// and updates.
        /// </summary>
        private void CorrigirProdutoTributacaoFENRETEC()
        {
            try
            {
                int reg = 0;

                tErros = 0;
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmProduto = new ProdutoDAO(conn);
                    string
                        WHERE = " SELECT p.produto_id , p.ean_principal " +
                                "   FROM produto p(NOLOCK) " +
                                "  WHERE p.tipo_piscofins_id <> 1 and p.cod_natureza_receita = '' " + 
                                " ORDER BY p.produto_id ";
                    foreach (Produto poLista in rmProduto.ProdutosCadastrados(WHERE))
                    {
                        MensagemProcesando = "Verificando Produto... " + reg.ToString();
                        VerificaProdutoTributacao(poLista.produto_id, poLista.ean_principal);
                        reg++;

                    }
                }



            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds 0205 register rows from audit entries that record an EAN change in the chosen
        /// date range. The transactional connection, its transaction and the 0205 DAO are stored in
        /// fields because Registro0205 uses them for every insert. Audit rows are read on a second,
        /// separate connection.
        /// </summary>
        private void Registro00205_Auditoria()
        {
            try
            {
                int reg = 0;

                tErros = 0;
                conexaoSQL_TRAN = new ConexaoSql();
                conn_TRAN = conexaoSQL_TRAN.Open();

                try
                {
                    rmRegistro0205DAO = new DAO.Registro0205DAO(conn_TRAN);
                    // tran must exist before the first Registro0205 call, because every insert is
                    // enlisted in it.
                    tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

                    string
                        WHERE = " WHERE LOWER(DESCRICAO) LIKE 'alterou o ean do produto:%' and  cast(data_cadastro as date) BETWEEN " +
                                "'" + ctl_data_inicial.Text.Replace("'", "''") + "' AND '" + ctl_data_final.Text.Replace("'", "''") + "'";

                    using (SqlConnection conn = new ConexaoSql().Open())
                    {

                        foreach (Auditoria poLista in new AuditoriaDAO(conn).TodosRegistros(WHERE))
                        {
                            
                            MensagemProcesando = "Verificando Produto... " + reg.ToString();
                            // The product id is the text between the first ':' and the phrase 'com
                            // descrição'. For 'alterou o ean do produto: 42 com descrição ...' the
                            // slice trims to '42'. If either marker is missing, Substring or
                            // Convert.ToInt32 throws and the run ends without a commit.
                            int start = poLista.descricao.IndexOf(":");
                            int end = poLista.descricao.IndexOf("com descrição");
                            string tIdProduto = poLista.descricao.Substring(start + 1, end - start - 1).Trim();
                            start = poLista.descricao.IndexOf("EAN Atual");

                            // 'EAN Atual' has nine characters, so start + 11 skips the label plus
                            // the two characters after it and then takes exactly 14 characters. A
                            // description that ends sooner makes Substring throw.
                            string EAN = poLista.descricao.Substring(start + 11, 14).Trim();

                            int IdProduto = Convert.ToInt32(tIdProduto);
                            string cod_ant_item = EAN;
                            // Each row gets the server's current date as data_ini and the audit
                            // entry's date as data_fim. The product name is passed empty.
                            DateTime? data_ini = UteisForms.DataServidor();
                            Registro0205(IdProduto, "", cod_ant_item, data_ini, poLista.data_cadastro);
                            reg++;

                        }
                                // The commit happens only after every entry is processed, so the
                                // inserts are kept together or not at all.
                                tran.Commit();

                    }
                }
                finally
                {
                    //Encerra a conexao
                    if (conn_TRAN != null)
                    {
                        // Disposing conn_TRAN also closes any transaction that was not committed,
                        // and SQL Server then rolls back its pending inserts. This runs whether or
                        // not the loop succeeded.
                        conn_TRAN.Dispose();
                    }
                }



            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }
        /// <summary>
        /// Builds one 0205 row and inserts it through rmRegistro0205DAO inside tran, so both fields
        /// must already be set, as Registro00205_Auditoria does. The ean_principal argument becomes
        /// cod_ant_item and nome_produto becomes desc_ant_item.
        /// </summary>
        private void Registro0205(int produto_id,string nome_produto,string ean_principal , DateTime? data_cadastro, DateTime? data_alteracao )
        {
            Registro0205 reg0205 = new Registro0205();
            //Criando um novo objecto 0205
            reg0205.produto_id       = produto_id;            
            reg0205.cod_ant_item     = ean_principal;
            reg0205.desc_ant_item    = nome_produto;            
            reg0205.data_ini         = data_cadastro;
            reg0205.data_fim         = data_alteracao;

            rmRegistro0205DAO.InserirRegistro(reg0205, tran);
                 
        }

        /// <summary>
        /// Recomputes margin1, margin2 and markup for every cost row of the current company and
        /// writes them back. The three result fields are zeroed before each product because
        /// RecalcularMargens leaves them untouched when the sale price or net cost is not positive.
        /// Such products are therefore saved with zeros rather than the previous product's values.
        /// </summary>
        private void ReprocessarMargenLucro()
        {
            try
            {
                

                int reg = 0;

                tErros = 0;
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    string
                         WHERE = " WHERE pc.empresa_id=" + UteisEmpresa.IdEmpresa.ToString();

                        ProdutoDAO rmProdutoCusto = new ProdutoDAO(conn);
                    foreach (ProdutoCusto poLista in rmProdutoCusto.TodosProdutosCusto(WHERE))
                    {
                        
                            MensagemProcesando = "Verificando Produto... " + reg.ToString();
                            pMargemLucro1 = 0;
                            pMargemLucro2 = 0;
                            pMarkup = 0;
                            int produto_id = poLista.produto_id;
                        // All arguments are decimals, so a swap would still compile; the order
                        // must match RecalcularMargens' parameters. Note that iss_debito fills
                        // pInss and simples_nacional fills pSimplesNacional.
                        RecalcularMargens(poLista.preco_venda, poLista.custo_liquido, poLista.despesa_operacional,
                                              poLista.icms_debito, poLista.pis_debito, poLista.cofins_debito, poLista.ir_debito,
                                              poLista.cs_debito, poLista.comissao_debito, poLista.simples_nacional, poLista.iss_debito);


                        AtualizaMargemLucro(poLista.produto_id, pMargemLucro1, pMargemLucro2, pMarkup);

                        
                        reg++;

                    }
                }
                    
                 
            
 
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }
        /// <summary>
        /// Creates a tax row when LocalizarRegistroIdTributacao finds none for the product.
        /// Otherwise it marks the existing row with sync status 'N'. Both paths open their own
        /// connection while this lookup connection is still open.
        /// </summary>
        private void VerificaProdutoTributacao(int IdProduto, string ean)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ProdutoTributacaoDAO rmProduto = new ProdutoTributacaoDAO(conn);
                    ProdutoTributacao poProduto = new ProdutoTributacao();
                    poProduto = rmProduto.LocalizarRegistroIdTributacao(new object[] { IdProduto });
                    if (poProduto == null)
                    {
                        InsereProdutoTributacao(IdProduto, ean);
                    } else
                    {
                        AtualizaProdutoTributacao(IdProduto);
                    }

                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }
        /// <summary>
        /// Inserts a tax row holding only the product id and EAN, with every other field blank or
        /// zero. The inner catch shows the database error and carries on, so the log entry and the
        /// tErros increment below run whether or not the insert succeeded.
        /// </summary>
        private void InsereProdutoTributacao(int IdProduto, string ean)
        {
            try
            {
                ProdutoTributacao poLToI = new ProdutoTributacao();
                poLToI.produto_id = IdProduto;
                poLToI.ean = ean;
                poLToI.ncm = "";
                poLToI.cest = "";
                poLToI.tipo_piscofins_id = 0;
                poLToI.cod_natureza_receita = "" ;
                poLToI.cst_pis_cofins_entrada = 0;
                poLToI.cst_pis_cofins_saida = 0;
                poLToI.aliq_pis_entrada = decimal.Zero;
                poLToI.aliq_pis_saida = decimal.Zero;
                poLToI.aliq_cofins_entrada = decimal.Zero;
                poLToI.aliq_cofins_saida = decimal.Zero;
                poLToI.aliq_icms_saida = decimal.Zero;
                poLToI.cfop_saida = "";
                //Grava o lancamento no banco

                try
                {
                    using (SqlConnection conn = new ConexaoSql().Open())
                    {

                        new ProdutoTributacaoDAO(conn).InserirRegistro(poLToI);

                    }
                    
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                UteisForms.ArquivoLogErros("InsereProdutoTributacao", "Id. Produto : ", IdProduto.ToString() + " cadastrado.");
                tErros++;

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }

            /// <summary>
            /// Sets the product's tax-row sync status to 'N'. As with the insert, the log line,
            /// which reuses the insert's wording, and the tErros increment run even when the update
            /// failed.
            /// </summary>
            private void AtualizaProdutoTributacao(int IdProduto)
        {
            try
            {

                //Grava o lancamento no banco

                try
                {
                    using (SqlConnection conn = new ConexaoSql().Open())
                    {

                        new ProdutoTributacaoDAO(conn).AtualizarStatusSincronizacao(IdProduto, "N");

                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                UteisForms.ArquivoLogErros("InsereProdutoTributacao", "Id. Produto : ", IdProduto.ToString() + " cadastrado.");
                tErros++;

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }
        /// <summary>
        /// Inserts a medication row only when LocalizarProdutoMedicamento returns null; existing
        /// rows are left unchanged.
        /// </summary>
        private void VerificaProdutoMedicamento(int IdProduto)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmProduto = new ProdutoDAO(conn);
                    ProdutoMedicamento poProdutoMedic = new ProdutoMedicamento();
                    poProdutoMedic = rmProduto.LocalizarProdutoMedicamento(IdProduto);
                    if (poProdutoMedic == null)
                    {
                        InsereProdutoMedicamento(IdProduto);
                    }

                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }
        /// <summary>
        /// The lookup is done per company, so a product with cost rows only for other companies
        /// still gets one for UteisEmpresa.IdEmpresa.
        /// </summary>
        private void VerificaProdutoCusto(int IdProduto)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmProduto = new ProdutoDAO(conn);
                    ProdutoCusto poProduto = new ProdutoCusto();
                    poProduto = rmProduto.LocalizarProdutoCusto(IdProduto, UteisEmpresa.IdEmpresa);
                    if (poProduto == null)
                    {
                        InsereProdutoCusto(IdProduto);
                    }

                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }
        /// <summary>
        /// Creates a cost row for the current company with every amount zero and no purchase date.
        /// Here the log line and the tErros increment follow the insert inside the same try, so
        /// they run only when the insert succeeds.
        /// </summary>
        private void InsereProdutoCusto(int IdProduto)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {

                    ProdutoCusto poLToI = new ProdutoCusto();
                    poLToI.produto_id = IdProduto;
                    poLToI.data_compra = null;
                    poLToI.qte_emb = decimal.Zero;
                    poLToI.quantidade = decimal.Zero;
                    poLToI.nf_entrada_id = 0;
                    poLToI.custo_fornecedor1 = decimal.Zero;
                    poLToI.custo_fornecedor2 = decimal.Zero;
                    poLToI.desconto = decimal.Zero;
                    poLToI.icms_credito = decimal.Zero;
                    poLToI.valor_frete = decimal.Zero;
                    poLToI.valor_ipi = decimal.Zero;
                    poLToI.valor_despesas = decimal.Zero;
                    poLToI.valor_seguro = decimal.Zero;
                    poLToI.valor_antecipacaoparcial = decimal.Zero;
                    poLToI.valor_st = decimal.Zero;
                    poLToI.valor_bonificacao = decimal.Zero;
                    poLToI.custo_liquido = decimal.Zero;
                    poLToI.custo_final = decimal.Zero;
                    poLToI.margem_lucro1 = decimal.Zero;
                    poLToI.markup = decimal.Zero;
                    poLToI.mva = decimal.Zero;
                    poLToI.reducao_base_calculo = decimal.Zero;
                    poLToI.Icms_Credito_Mva = decimal.Zero;
                    poLToI.Icms_Debito_Mva = decimal.Zero;
                    poLToI.Valor_St_Mva = decimal.Zero;
                    poLToI.despesa_financeira = decimal.Zero;
                    poLToI.margem_lucro2 = decimal.Zero;
                    poLToI.empresa_id = UteisEmpresa.IdEmpresa;
                    //Grava o lancamento no banco

                    new ProdutoDAO(conn).InserirRegistroProdutoCusto(poLToI);
                    UteisForms.ArquivoLogErros("InsereProdutoCusto", "Id. Produto : ", IdProduto.ToString() + " cadastrado.");
                    tErros++;
                }
                



            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }
        /// <summary>
        /// Passes the location id and name to ProdutoDAO.AtualizaLocalizacao on a fresh connection.
        /// Errors are logged, not raised, as in the other single-update helpers below.
        /// </summary>
        private void AtualizaLocalizacaoProduto(int IdLocalizacao, string nomeLocalizacao)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ProdutoDAO rmProduto = new ProdutoDAO(conn);
                    rmProduto.AtualizaLocalizacao(IdLocalizacao, nomeLocalizacao);
                }
                    
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }
        /// <summary>
        /// Computes the margins for one product and stores them in the pMargemLucro1, pMargemLucro2
        /// and pMarkup fields. Nothing is stored when pVenda or cLiquido is zero or negative, which
        /// also keeps the price out of a divisor.
        /// </summary>
        private void RecalcularMargens(decimal pVenda, decimal cLiquido, decimal pDespOper,
            decimal pIcms, decimal pPis, decimal pCofins, decimal pIr, decimal pCs, decimal pComissao, decimal pSimplesNacional, decimal pInss)
        {
            try
            {
                decimal cCustoVenda = 0;
                if (pVenda > 0 && cLiquido >0)
                {
                    decimal pCustoLiquido = 0;
                    decimal pMarkup = 0;
                    decimal pMargem1 = 0;
                    decimal pMargem2 = 0;
                    
                    
                    // Net cost as a percentage of the sale price: a cost of 6.00 on a price of
                    // 10.00 gives 60.
                    pCustoLiquido = (cLiquido / pVenda) * 100;

                    // This incidence is computed with a zero margin, so it covers only expenses,
                    // taxes and commission. The local pMarkup here hides the field of the same
                    // name.
                    pMarkup = UteisForms.calculaIncidenciaVenda(pDespOper, pIcms, pPis, pCofins, pIr, pCs, pComissao, pSimplesNacional,pInss, decimal.Zero, ConfiguracaoSistema.TipoMargemLucro);

                    // Margin2 is what remains of the price after cost and incidence. With cost 60
                    // and an incidence of 25, margin2 is 15.
                    pMargem2 = 100 - pCustoLiquido - pMarkup;

                    

                    // Incidence is computed again, now including margin2. The result feeds
                    // calculaMarkup and is passed to calculaCustoFinal as the tax rate.
                    cCustoVenda = UteisForms.calculaIncidenciaVenda(pDespOper, pIcms, pPis, pCofins, pIr, pCs, pComissao, pSimplesNacional,pInss, pMargem2, ConfiguracaoSistema.TipoMargemLucro);
                    //Calcula o Markup
                    decimal pMarkupMargem = UteisForms.calculaMarkup(cCustoVenda);
                    //Calcula o Custo Final
                    
                    decimal pCustoFinal = calculaCustoFinal(pMargem1, pMargem2, pMarkupMargem, pVenda, cLiquido, cCustoVenda);

                    // Margin1 is the markup of price over final cost. A price of 10.00 on a final
                    // cost of 8.00 gives 10 / 8 * 100 - 100 = 25.
                    if (ConfiguracaoSistema.TipoMargemLucro=="2")
                    {
                        pMargem1 = pVenda / pCustoFinal * 100 - 100;
                    }
                    else
                    {
                        pMargem1 = pVenda / pCustoFinal * 100 - 100;
                    }
                    // this.pMarkup is needed because the local pMarkup hides the field that
                    // ReprocessarMargenLucro reads.
                    pMargemLucro1 = pMargem1;
                    pMargemLucro2 = pMargem2;
                    this.pMarkup = pMarkupMargem;
                    
                }
            }
            catch (Exception ex)
            {
                // A failure shows a message box and returns, and the calling loop moves on to the
                // next product. The fields keep their zeroed values, since they are assigned only
                // at the end.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Uses margin1 when TipoMargemLucro is '1' and margin2 for any other value. It then
        /// delegates to UteisForms.calculaCustoFinal, passing pCustoVenda as the tax-rate argument.
        /// </summary>
        private decimal calculaCustoFinal(decimal Margem1, decimal Margem2, decimal markup, decimal pVenda, decimal cLiquido, decimal pCustoVenda)
        {
            decimal mMargemCalculo = 0;

            if (ConfiguracaoSistema.TipoMargemLucro == "1")
            {
                mMargemCalculo = Margem1;
            }
            else
            {
                mMargemCalculo = Margem2;
            }
            decimal pAliqTributo = pCustoVenda;
            return UteisForms.calculaCustoFinal(markup, cLiquido, pVenda, pAliqTributo, mMargemCalculo, ConfiguracaoSistema.TipoMargemLucro);
        }

        private void AtualizaCustoLiquido_Final(int IdProduto, decimal CustoLiquido, decimal CustoFinal)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {

                    // Writes net and final cost for the product in the current company only.
                    new ProdutoDAO(conn).AtualizarCustoLiquidoFinal(IdProduto, CustoLiquido, CustoFinal, UteisEmpresa.IdEmpresa);
                }
                    
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }
        private void AtualizaMargemLucro(int IdProduto, decimal Margem1 , decimal Margem2, decimal markup)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    // Stores both margins and the markup for the product in the current company
                    // only.
                    new ProdutoDAO(conn).AtualizarMargeLucro(IdProduto, Margem1, Margem2, markup, UteisEmpresa.IdEmpresa);
                }
                    
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }
        private void AtualizaPrecoCustoMovimentaEstoque(int IdProduto, decimal precoCusto)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    // Sets the cost price on the current company's stock movements for this
                    // product.
                    new MovimentaEstoqueDAO(conn).AtualizaPrecoCusto(UteisEmpresa.IdEmpresa, IdProduto, precoCusto);
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }
        private void AtualizaPrecoVendaPadrao(int IdProduto, decimal precoVendaPadrao, int idNota)
        {
            try
            {

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    // Updates the default sale price of this product on the items of note idNota.
                    new NfSaidaItensDAO(conn).AtualizaPrecoVendaPadrao(IdProduto, precoVendaPadrao, idNota);
                }

            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }
        /// <summary>
        /// Posts stock exits for the production inputs of one sale item. Each input row whose
        /// consolida_estoque is 'S' goes to atualizaEstoque with zero cost, cfop '5102' and the
        /// given movement date, under a description naming the note, the product and the input row.
        /// Rows with any other flag are skipped. The method returns true whenever no exception
        /// occurs, including when no rows match. Exceptions are rethrown to the caller.
        /// </summary>
        private bool ReprocessaNfSaidaItensProducao(int idNota, int idItem, DateTime DataMovimento)
        {
            bool resultado = true;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    foreach (POJOS.NfSaidaItensProducao poLista in new NfSaidaItensProducaoDAO(conn).TodosRegistros(" WHERE nf_saida_itens_id   = " + idItem))
                    {
                                   
                        
                            int produto_id = poLista.produto_id;

                            int local_estoque_id = poLista.local_estoque_Id;
                            decimal Quantidade = poLista.quantidade;
                            decimal PrecoCusto=0;                            
                            string cfop1 = "5102";
                            string ConsolidaEstoque = poLista.consolida_estoque;
                            string descricao_movimento = "RI-Baixa Insumo: IdNota:" + idNota.ToString() + " ProdutoId - " + produto_id.ToString() + " IdItemNota:" + poLista.nf_saida_itens_producao_id.ToString();
                            //Se consolida estoque for = 'S' deduz do estoque o insumo
                            if (ConsolidaEstoque == "S")
                            {
                                atualizaEstoque(produto_id, local_estoque_id, Quantidade, PrecoCusto, descricao_movimento, poLista.nf_saida_itens_producao_id, decimal.Zero, 24, 0, cfop1, 0, idNota, 0, Convert.ToDateTime(DataMovimento));
                            }

                            resultado = true;

                    }
                }
            }
            catch (Exception ex)
            {

                resultado = false;
                throw ex;
            }

            return resultado;
        }
        private void InsereProdutoMedicamento(int IdProduto)
        {
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    new ProdutoDAO(conn).InserirProdutoMedicamento(IdProduto);
                    UteisForms.ArquivoLogErros("InsereProdutoMedicamento", "Id. Produto : ", IdProduto.ToString() + " cadastrado.");
                    tErros++;
                }
                



            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }
        private void ctl_gerar_estoque_retroativo_CheckedChanged(object sender, EventArgs e)
        {
            
        }

       

        private void ctl_reprocessar_margem_lucro_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Maps the margin setting to 2 when it is '2' and to 1 otherwise, then asks the BLL to
        /// adjust prices for the given opcao. A success message appears only when the BLL returns
        /// true; a false result shows nothing.
        /// </summary>
        private void ReajustarPrecos(int opcao)
        {
            try
            {
                int TipoMargemLucroConfig = 1;
                if (ConfiguracaoSistema.TipoMargemLucro == "2")
                {
                    TipoMargemLucroConfig = 2;
                }
                if (bllProduto.ReajustarPrecosGrupoSubGrupoCategoria(opcao, TipoMargemLucroConfig))
                {
                    
                    MessageBox.Show("Preços reajustados com sucesso !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        
        /// <summary>
        /// Clears every RadioButton that is a direct child of ctrl. Radio buttons inside nested
        /// containers are not reached, and any exception is swallowed.
        /// </summary>
        private void DesmarcarCheck(Control ctrl)
        {
            try
            {
                foreach (Control control in ctrl.Controls)
                {

                    if (control is RadioButton)
                    {
                        (control as RadioButton).Checked = false;
                        
                    }

                }
            }
            catch (Exception)
            {
                
                
            }
        }

       
        private void ctl_generators_CheckedChanged(object sender, EventArgs e)
        {
            
        }
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void ctl_marcar_notas_scantech_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void ctl_reprocessa_bandeira_CheckedChanged(object sender, EventArgs e)
        {
           
        }

        private void ctl_reprocessar_venda_cartao_empresa_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void ctl_refazer_permissoes_pdv_CheckedChanged(object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// For each sale note of the current company in the date range, splits the note's expenses
        /// equally across its items and then recomputes the note value from those items. Exceptions
        /// are rethrown, so true is returned only when every note was processed.
        /// </summary>
        private bool ReprocesarValorDespesaItens()
        {
            bool r = true;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {


                    NfSaidaDAO rmNfSaida = new NfSaidaDAO(conn);

                    string query = "SELECT  nf_saida_id , valor_desconto , valor_despesas, valor_nf FROM nf_saida (NOLOCK) " +
                                    " WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                                    " and data_saida between  '" + ctl_data_inicial.Text.Replace("'", "''") + "' and '" + ctl_data_final.Text.Replace("'", "''") + "'";

                    foreach (NfSaida poLista in rmNfSaida.ListaNotasReprocessaDespesa(query))
                    {
                        decimal valorDespesa = poLista.valor_despesas;
                        // The item count is read in a separate query per note and becomes the
                        // divisor for the expense share.
                        int totalItens = UteisForms.RetornaTotalRegistros("SELECT COUNT(*) AS subtotal " +
                                                                          " FROM nf_saida_itens(NOLOCK) " +
                                                                          "WHERE " +
                                                                          " nf_saida_id = " + poLista.nf_saida_id.ToString()
                                                                          );

                        // Example: expenses of 10.00 over 3 items give a share of
                        // 3.3333333333333333333333333333 per item before the database stores it.
                        decimal despesasItem = valorDespesa / totalItens;
                        MensagemProcesando = "Reprecessando NFSAIDA ...Id: " + poLista.nf_saida_id.ToString();
                        //Atualiza os itens da nota
                        UteisDB.ExecutaComandoSQl("  Update nf_saida_itens set valor_despesas =  " +despesasItem.ToString().Replace(",", ".") + " where nf_saida_id = " + poLista.nf_saida_id.ToString());

                        //Atualiza as notas
                        UteisDB.ExecutaComandoSQl("  Update nf_saida set valor_nf =  (select sum((valor_total + valor_despesas) - valor_desconto) from nf_saida_itens (nolock) where nf_saida_id = " + poLista.nf_saida_id.ToString() + ") where nf_saida_id = " + poLista.nf_saida_id.ToString());

                    }
                }
            }
            catch (Exception ex)
            {
                r = false;
                throw ex;
            }
            return r;
        }
        #region Nova rotina para Refazer Permissoes Pdv
        public void ctl_refazer_permissoes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is ignored, so refazerPermissoesFlag keeps its last non-zero choice.
            // Selecting 2 and then 0 leaves the flag at 2.
            if (ctl_refazer_permissoes.SelectedIndex != 0)
            {
                refazerPermissoesFlag = ctl_refazer_permissoes.SelectedIndex;
            }
        }
        #endregion

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, and base.Dispose
            // always runs afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
